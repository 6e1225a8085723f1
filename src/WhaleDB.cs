/*
 * Holds a fixed catalogue of 24 whale and dolphin species as parallel static arrays, with one
 * static getter per array. Each getter casts the eWhaleType value to int and uses it directly as
 * the array index, so an enum value's position must match the position of its species in every
 * array. No state changes at run time; the class only answers lookups.
 */
using UnityEngine;

//-------------------------------------------------------------

public class WhaleDB
{
    /// <summary>
    /// Short keys in species order; index n in each of the ten arrays describes the same species,
    /// so a species added or moved here must be added or moved at the same index in all the others.
    /// </summary>
    private static string[] g_WhaleName =
    {
        "Bottlenose", "Common", "Humpback", "Whitesided", "Orca", "Beluga",
        "Spotted", "Sperm", "Risso", "Mink", "Narwhal", "Dusty",
        "Pilot_s", "Bowhead", "Falsekw", "Sei", "Commerson", "Gray",
        "Southernright", "Semi", "Fin", "Hectors", "Bryde", "Blue"
    };

    /// <summary>
    /// Lower bound of each species' size range, paired by index with g_WhaleSize_Max; every entry
    /// here is strictly below its partner, e.g. index 2 (Humpback) spans 12.0 to 18.0.
    /// </summary>
    private static float[] g_WhaleSize_Min =
    {
         2.7f,  1.7f, 12.0f,  2.1f,  5.7f,  4.0f,
         2.0f, 11.0f,  2.3f,  6.0f,  3.8f,  1.7f,
         6.0f, 14.0f,  4.3f, 15.0f,  1.3f, 11.0f,
        14.0f,  1.8f, 21.0f,  1.2f, 11.5f, 28.0f
    };

    private static float[] g_WhaleSize_Max =
    {
        3.2f,  2.4f, 18.0f,  2.2f,  9.8f,  5.5f,
        2.4f, 15.0f,  3.3f, 10.7f,  5.0f,  2.0f,
        7.2f, 18.0f,  5.4f, 17.0f,  1.8f, 15.0f,
       18.0f,  2.9f, 26.0f,  1.5f, 14.5f, 35.0f
    };

    /// <summary>
    /// Speed in km/h, as the getter name states; e.g. index 4 (Orca) gives 20.0.
    /// </summary>
    private static float[] g_WhaleSpeed_Kmph =
    {
        11.0f, 11.0f, 15.0f, 11.0f, 20.0f, 11.0f,
        11.0f, 15.0f, 11.0f, 26.0f,  9.5f, 11.0f,
         9.5f, 11.0f,  9.5f, 35.0f, 11.0f,  9.5f,
        11.0f, 11.0f, 35.0f, 11.0f, 30.0f, 33.0f
    };

    /// <summary>
    /// Integer value per species, from 0 to 3 across the table, returned unchanged by
    /// GetWhalePoint.
    /// </summary>
    private static int[] g_WhalePoint =
    {
         3,   3,   3,   3,   3,   2,
         3,   1,   3,   2,   1,   1,
         2,   1,   3,   2,   2,   2,
         1,   2,   0,   0,   1,   0
    };

    /// <summary>
    /// Full common names in upper case, in the same order as the short keys.
    /// </summary>
    private static string[] g_WhaleName_Result =
    {
        "BOTTLENOSE DOLPHIN", "COMMON DOLPHIN", "HUMPBACK WHALE", "PACIFIC WHITE-SIDED DOLPHIN",
        "ORCA", "BELUGA", "PANTROPICAL SPOTTED DOLPHIN", "SPERM WHALE",
        "RISSO'S DOLPHIN", "MINKE WHALE", "NARWHAL", "DUSTY DOLPHIN",
        "SHORT-FINNED PILOT WHALE", "BOWHEAD WHALE", "FALSE KILLER WHALE", "SEI WHALE",
        "COMMERSON'S DOLPHIN", "GRAY WHALE", "SOUTHERN RIGHT WHALE", "SOUTHERN RIGHT WHALE DOLPHIN",
        "FIN WHALE", "HECTOR'S DOLPHIN", "BRYDE'S WHALE", "BLUE WHALE"
    };

    /// <summary>
    /// Scientific binomial names, index-aligned with the other tables.
    /// </summary>
    private static string[] g_WhaleName_Binomial =
    {
        "Tursiops truncatus", "Delphinus delphis", "Megaptera novaeangliae", "Lagenorhynchus obliquidens",
        "Orcinus orca", "Delphinapterus leucas", "Stenella attenuata", "Physeter macrocephalus",
        "Grampus griseus", "Balaenoptera acutorostrata", "Monodon monoceros", "Lagenorhynchus obscurus",
        "Globicephala macrorhynchus", "Balaena mysticetus", "Pseudorca crassidens", "Balaenoptera borealis",
        "Cephalorhynchus commersonii", "Eschrichtius robustus", "Eubalaena australis", "Lissodelphis peronii",
        "Balaenoptera physalus", "Cephalorhynchus hectori", "Balaenoptera brydei", "Balaenoptera musculus"
    };

    /// <summary>
    /// Japanese common names, index-aligned with the other tables.
    /// </summary>
    private static string[] g_WhaleName_JP =
    {
        "バンドウイルカ", "マイルカ", "ザトウクジラ", "カマイルカ",
        "シャチ", "シロイルカ", "マダライルカ", "マッコウクジラ",
        "ハナゴンドウ", "ミンククジラ", "イッカク", "ハラジロカマイルカ",
        "コビレゴンドウ", "ホッキョククジラ", "オキゴンドウ", "イワシクジラ",
        "イロワケイルカ", "コククジラ", "ミナミセミクジラ", "シロハラセミイルカ",
        "ナガスクジラ", "セッパリイルカ", "ニタリクジラ", "シロナガスクジラ"
    };

    /// <summary>
    /// English habitat phrases, mostly lower-case and ending in a period; the trailing comma after
    /// the last entry adds no element, so the array still has 24 entries.
    /// </summary>
    private static string[] g_WhaleHabitat =
    {
        "warm and temperate seas worldwide.", "warm and tropical oceans, other than the Indian Ocean.",
        "oceans and seas around the world.", "from cool to temperate waters of the North Pacific.",
        "coastal areas of all oceans and most seas.", "Arctic and sub-Arctic waters.",
        "all oceans and seas between 40°N and 40°S.", "oceans and seas around the world.",
        "warm and tropical oceans, other than the Black Sea.", "the North Atlantic and North Pacific Oceans.",
        "the Atlantic and Russian areas of the Arctic Ocean.", "South African coast and the seas around NZ.",
        "all oceans and seas between 50°N and 40°S.", "the Arctic ocean and the circumference.",
        "widespread in temperate and tropical oceans.", "all oceans, but rarely in polar or tropical waters.",
        "southern part of South America and the Indian Ocean.", "The North Pacific and the circumference.",
        "the Antarctic Ocean and the circumference.", "cool waters of the southern hemisphere.",
        "all oceans, but rarely in polar or tropical waters.", "the seas around New Zealand.",
        "warm waters in the Atlantic,Indian, and Pacific oceans.", "from the Arctic ocean to the Southern Ocean.",

    };

    /// <summary>
    /// Japanese habitat texts, index-aligned with g_WhaleHabitat.
    /// </summary>
    private static string[] g_WhaleHabitat_JP =
    {
        "世界中の温帯から熱帯の海域。",
        "インド洋以外の、温帯から熱帯の海域。",
        "世界中の海洋と海。",
        "北太平洋の寒帯から温帯にかけての海域。",
        "全ての海と海洋の沿岸付近。",
        "北極・亜北極の水域。",
        "北緯40度から南緯40度のすべての海域。",
        "世界中の海洋と海。",
        "黒海以外の、温帯から熱帯の海域。",
        "北大西洋および北太平洋。",
        "北極海、大西洋側とロシア側。",
        "南アフリカ沿岸、およびニュージーランドの周辺の海。",
        "北緯50度から南緯40度のすべての海域。",
        "北極海およびその周辺。",
        "温帯から熱帯の海域に広く分布。",
        "世界中に分布。しかし極洋と熱帯海域ではまれ。",
        "南アメリカ南部海岸およびインド洋南部。",
        "北太平洋とその周辺。",
        "南氷洋とその周辺。",
        "南半球の涼しい海域。",
        "世界中に分布。しかし極洋と熱帯海域ではまれ。",
        "ニュージーランド周辺。",
        "大西洋、インド洋および太平洋の暖かい水域。",
        "北極海から南極海にかけて。"
    };

    //---------------------------------------------------------

    public static string GetWhaleName(eWhaleType whale_type)
    {
        // No range check is made here or in any getter below: an eWhaleType whose int value lies
        // outside 0 to 23 raises IndexOutOfRangeException.
        return g_WhaleName[(int)whale_type];
    }

    public static float GetWhaleSize_Min(eWhaleType whale_type)
    {
        // Read together with GetWhaleSize_Max to get a species' size range.
        return g_WhaleSize_Min[(int)whale_type];
    }

    public static float GetWhaleSize_Max(eWhaleType whale_type)
    {
        return g_WhaleSize_Max[(int)whale_type];
    }

    public static float GetWhaleSpeed_Kmph(eWhaleType whale_type)
    {
        return g_WhaleSpeed_Kmph[(int)whale_type];
    }

    public static int GetWhalePoint(eWhaleType whale_type)
    {
        return g_WhalePoint[(int)whale_type];
    }

    public static string GetWhaleName_Result(eWhaleType whale_type)
    {
        return g_WhaleName_Result[(int)whale_type];
    }

    public static string GetWhaleName_Binomial(eWhaleType whale_type)
    {
        return g_WhaleName_Binomial[(int)whale_type];
    }

    public static string GetWhaleName_JP(eWhaleType whale_type)
    {
        return g_WhaleName_JP[(int)whale_type];
    }

    public static string GetWhaleHabitat(eWhaleType whale_type)
    {
        return g_WhaleHabitat[(int)whale_type];
    }

    public static string GetWhaleHabitat_JP(eWhaleType whale_type)
    {
        return g_WhaleHabitat_JP[(int)whale_type];
    }

}

//-------------------------------------------------------------
