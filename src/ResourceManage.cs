using UnityEngine;
using System.Collections.Generic;

//************************************************************
//! @brief	リソース管理
//! Loads prefabs from Resources and hands out an id for each path. Callers keep the id, poll
//! GetData until it is not null, instantiate from it and give it back with Unload. Loading is
//! synchronous here, so the data is there as soon as Load returns an id; -1 means the path
//! holds nothing. Resources keeps what it loaded, so the data is fetched from it by path;
//! an unloaded id gives null, and loading the path again gives a new id.
//************************************************************
public class ResourceManage
{
	//! @brief	読み込んだリソースのパス（添字が ID）
	private static List<string>	g_PathList = new List<string>();

	//---------------------------------------------------------

	//! @brief	リソース読み込み
	//! @return	ID（読み込めない時は -1）
	public static int Load(string path)
	{
		if (null == Resources.Load(path))
		{
			WDebug.LogWarning("ResourceManage : not found " + path);
			return -1;
		}

		// 同じパスは同じ ID
		int id = g_PathList.IndexOf(path);
		if (-1 == id)
		{
			id = g_PathList.Count;
			g_PathList.Add(path);
		}
		return id;
	}

	//! @brief	クジラの読み込み（"Whale/" + WhaleDB の名前）
	public static int LoadWhale(eWhaleType whale_type)
	{
		return Load("Whale/" + WhaleDB.GetWhaleName(whale_type));
	}

	//! @brief	読み込んだデータの取得（無効な ID は null）
	public static GameObject GetData(int id)
	{
		if (id < 0 || null == g_PathList[id])
		{
			return null;
		}
		return Resources.Load(g_PathList[id]) as GameObject;
	}

	//! @brief	リソース解放（その ID は以後 null）
	public static void Unload(int id)
	{
		if (0 <= id)
		{
			g_PathList[id] = null;
		}
	}
}
