/*
 * Keeps one map instance in the scene and animates its sea. LoadMap creates the manager on first
 * use, and Awake sets s_Instance during AddComponent, so load runs on it at once. load destroys
 * the previous map and instantiates the stage's prefab. If the map has a child named "Sea" with a
 * renderer, load also builds a WaveSpectrum and binds its two textures to the sea material. Update
 * then steps that simulation with Time.time every frame.
 */
using UnityEngine;

//************************************************************
//! @brief	ステージ管理
//! 	マップを Resources から読み込み、前のマップと入れ替える。
//! 	マップの海（子 "Sea"）では WaveSpectrum を毎フレーム回し、
//! 	その法線・ハイライトマップを海のマテリアルに渡す。
//************************************************************
public class StageManage : MonoBehaviour
{
	//! @brief	マップのパス（Map01..Map09）
	const string			g_MapPath		= "Map/Map{0:00}";
	//! @brief	海オブジェクト名
	const string			g_SeaName		= "Sea";
	//! @brief	海マテリアルのテクスチャ名
	const string			g_FresnelName	= "_FresnelMap";
	const string			g_HighlightName	= "_HighlightMap";

	private GameObject		m_Map;			//!< 読み込んだマップ
	private WaveSpectrum	m_Wave;			//!< 海の波

	private static StageManage	s_Instance = null;

	//! @brief	マップ読み込み（前のマップは消す）
	public static void LoadMap(eStageID stage_id)
	{
		if (null == s_Instance)
		{
			new GameObject("StageManage").AddComponent<StageManage>();
		}
		s_Instance.load(stage_id);
	}

	//! @brief	初期化（LoadMap だけが作る）
	void Awake()
	{
		s_Instance = this;
	}

	//! @brief	更新：波
	void Update()
	{
		if (null != m_Wave)
		{
			m_Wave.UpdateSimulate(Time.time);
		}
	}

	//! @brief	マップ読み込み
	void load(eStageID stage_id)
	{
		if (null != m_Map)
		{
			Destroy(m_Map);
		}
		// Cleared before the load, so a missing prefab leaves no map and no wave, and Update stops
		// stepping.
		m_Map = null;
		m_Wave = null;

		// The "00" format with stage_id + 1 turns stage 0 into "Map/Map01" and stage 8 into
		// "Map/Map09".
		GameObject res = Resources.Load(string.Format(g_MapPath, (int)stage_id + 1)) as GameObject;
		if (null == res)
		{
			return;
		}
		m_Map = Instantiate(res) as GameObject;

		// 海の波
		GameObject sea = Utility.SearchChild(m_Map, g_SeaName);
		if (null != sea && null != sea.renderer)
		{
			m_Wave = new WaveSpectrum(64, 8.0f, 1.0f, 0.84f, 1);
			m_Wave.InitSimulate(Time.time);
			// renderer.material returns this renderer's own material instance, so the textures
			// apply to this sea only.
			sea.renderer.material.SetTexture(g_FresnelName, m_Wave.FresnelMap);
			sea.renderer.material.SetTexture(g_HighlightName, m_Wave.HighlightMap);
		}
	}
}
