/*
 * Holds two static twelve-entry integer tables, gFilmValue and gFilmPrice, whose entries line up
 * index by index.
 */
using UnityEngine;

public class FilmManage
{

    public static int[] gFilmValue =
    {
        8 , 18 , 24 , 30, 36, 42, 48, 54, 60,
        120 , 180, 240,
	};

    public static int[] gFilmPrice =
    {
        0 , 1800, 2400 , 3000, 3600, 4200, 4800, 5400, 6000,
        12000 , 18000, 24000,
    };
}
