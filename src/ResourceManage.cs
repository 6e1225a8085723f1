using UnityEngine;
using System.Collections.Generic;

//************************************************************
//! @brief	リソース管理
//! Loads prefabs from Resources and hands out an id for each load. Callers keep the id, poll
//! GetData until it is not null, instantiate from it and give it back with Unload. Loading is
//! synchronous here, so the data is there as soon as Load returns an id; -1 means the path
//! holds nothing. Loads of the same path share one entry and count their users.
//************************************************************
public class ResourceManage
{
	//! @brief	読み込み情報
	class LoadInfo
	{
		public string		path;			//!< リソースのパス（null は空き）
		public GameObject	data;			//!< 読み込んだデータ
		public int			ref_count;		//!< 使用数
	}

	//! @brief	読み込み情報の一覧（添字が ID）
	private static List<LoadInfo>	g_LoadList = new List<LoadInfo>();

	//---------------------------------------------------------

	//! @brief	リソース読み込み
	//! @return	ID（読み込めない時は -1）
	public static int Load(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return -1;
		}

		// 同じパスが読み込み済みなら共有する
		for (int id = 0; id < g_LoadList.Count; id++)
		{
			LoadInfo info = g_LoadList[id];
			if (path == info.path && null != GetData(id))
			{
				info.ref_count++;
				return id;
			}
		}

		GameObject data = Resources.Load(path) as GameObject;
		if (null == data)
		{
			WDebug.LogWarning("ResourceManage : not found " + path);
			return -1;
		}

		// 空きを探す
		int new_id = -1;
		for (int id = 0; id < g_LoadList.Count && -1 == new_id; id++)
		{
			if (null == g_LoadList[id].path)
			{
				new_id = id;
			}
		}
		if (-1 == new_id)
		{
			new_id = g_LoadList.Count;
			g_LoadList.Add(new LoadInfo());
		}

		LoadInfo new_info = g_LoadList[new_id];
		new_info.path = path;
		new_info.data = data;
		new_info.ref_count = 1;

		return new_id;
	}

	//! @brief	クジラの読み込み（"Whale/" + WhaleDB の名前）
	public static int LoadWhale(eWhaleType whale_type)
	{
		if (whale_type < eWhaleType.Bottlenose || eWhaleType.None <= whale_type)
		{
			return -1;
		}

		return Load("Whale/" + WhaleDB.GetWhaleName(whale_type));
	}

	//! @brief	読み込んだデータの取得（読み込み前と無効な ID は null）
	public static GameObject GetData(int id)
	{
		if (id < 0 || g_LoadList.Count <= id || null == g_LoadList[id].path)
		{
			return null;
		}

		LoadInfo info = g_LoadList[id];
		// The engine may have dropped the asset (a fresh world); the path loads it again.
		if (null == info.data)
		{
			info.data = Resources.Load(info.path) as GameObject;
		}

		return info.data;
	}

	//! @brief	リソース解放
	public static void Unload(int id)
	{
		if (id < 0 || g_LoadList.Count <= id || null == g_LoadList[id].path)
		{
			return;
		}

		LoadInfo info = g_LoadList[id];
		info.ref_count--;
		if (0 >= info.ref_count)
		{
			info.path = null;
			info.data = null;
		}
	}
}
