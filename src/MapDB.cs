using UnityEngine;

//************************************************************
//! @brief	マップ（ステージ）データ
//! For each of the 9 stages: the species seen there with their appear rates, and the points
//! that unlock the stage. The rates of one stage add up to 1, because WhaleManage draws a
//! species by subtracting them in turn from one Random.value. A species a stage does not list
//! has the rate 0, and every species appears on at least one stage.
//! The stages follow the globe of the stage select (SeqSelect.g_IconRoll, three worlds of
//! three); each list keeps to the habitats WhaleDB shows, and rarer species (a lower
//! WhaleDB point) get the smaller shares. The first stage holds only common species.
//************************************************************
public class MapDB
{
	//! @brief	出現するクジラと出現率
	class AppearInfo
	{
		public eWhaleType	whale_type;		//!< クジラタイプ
		public float		appear_rate;	//!< 出現率（ステージ内の合計は１）

		public AppearInfo(eWhaleType type, float rate)
		{
			whale_type = type;
			appear_rate = rate;
		}
	}

	//! @brief	マップ情報
	class MapInfo
	{
		public int				unlock_point;	//!< 解放に必要なポイント（０は最初から解放）
		public AppearInfo[]		appear_info;	//!< 出現するクジラ

		public MapInfo(int point, AppearInfo[] info)
		{
			unlock_point = point;
			appear_info = info;
		}
	}

	/// <summary>
	/// Indexed by eStageID. Unlock points rise with the stage; a tour of 12 photos earns some
	/// thousands of points (100 to 2000 a photo, times the rarity and the count of whales), so
	/// the next stage is a tour or two away at first and a few tours later on.
	/// </summary>
	static MapInfo[] g_MapList =
	{
		// Map01 : 北太平洋の暖かい海（ハワイ近海）
		new MapInfo( 0, new AppearInfo[] {
			new AppearInfo( eWhaleType.Humpback,		0.30f ),
			new AppearInfo( eWhaleType.Bottlenose,		0.30f ),
			new AppearInfo( eWhaleType.Spotted,			0.25f ),
			new AppearInfo( eWhaleType.Falsekw,			0.15f ),
		} ),

		// Map02 : 南太平洋（ニュージーランド近海）
		new MapInfo( 3000, new AppearInfo[] {
			new AppearInfo( eWhaleType.Dusty,			0.25f ),
			new AppearInfo( eWhaleType.Common,			0.25f ),
			new AppearInfo( eWhaleType.Sperm,			0.20f ),
			new AppearInfo( eWhaleType.Orca,			0.15f ),
			new AppearInfo( eWhaleType.Semi,			0.10f ),
			new AppearInfo( eWhaleType.Hectors,			0.05f ),
		} ),

		// Map03 : 北大西洋（ニューイングランド沖）
		new MapInfo( 6000, new AppearInfo[] {
			new AppearInfo( eWhaleType.Humpback,		0.30f ),
			new AppearInfo( eWhaleType.Mink,			0.25f ),
			new AppearInfo( eWhaleType.Pilot_s,			0.20f ),
			new AppearInfo( eWhaleType.Sei,				0.15f ),
			new AppearInfo( eWhaleType.Fin,				0.10f ),
		} ),

		// Map04 : 南大西洋（パタゴニア沿岸）
		new MapInfo( 10000, new AppearInfo[] {
			new AppearInfo( eWhaleType.Southernright,	0.35f ),
			new AppearInfo( eWhaleType.Commerson,		0.25f ),
			new AppearInfo( eWhaleType.Orca,			0.20f ),
			new AppearInfo( eWhaleType.Semi,			0.20f ),
		} ),

		// Map05 : カリブ海
		new MapInfo( 15000, new AppearInfo[] {
			new AppearInfo( eWhaleType.Humpback,		0.30f ),
			new AppearInfo( eWhaleType.Spotted,			0.20f ),
			new AppearInfo( eWhaleType.Bottlenose,		0.20f ),
			new AppearInfo( eWhaleType.Sperm,			0.20f ),
			new AppearInfo( eWhaleType.Risso,			0.10f ),
		} ),

		// Map06 : 東太平洋（カリフォルニア半島）
		new MapInfo( 20000, new AppearInfo[] {
			new AppearInfo( eWhaleType.Gray,			0.30f ),
			new AppearInfo( eWhaleType.Common,			0.25f ),
			new AppearInfo( eWhaleType.Bottlenose,		0.20f ),
			new AppearInfo( eWhaleType.Fin,				0.15f ),
			new AppearInfo( eWhaleType.Blue,			0.10f ),
		} ),

		// Map07 : 東大西洋（カナリア諸島）
		new MapInfo( 30000, new AppearInfo[] {
			new AppearInfo( eWhaleType.Pilot_s,			0.30f ),
			new AppearInfo( eWhaleType.Bottlenose,		0.20f ),
			new AppearInfo( eWhaleType.Risso,			0.20f ),
			new AppearInfo( eWhaleType.Spotted,			0.15f ),
			new AppearInfo( eWhaleType.Bryde,			0.15f ),
		} ),

		// Map08 : 北極海（ロシア側）
		new MapInfo( 40000, new AppearInfo[] {
			new AppearInfo( eWhaleType.Beluga,			0.30f ),
			new AppearInfo( eWhaleType.Mink,			0.20f ),
			new AppearInfo( eWhaleType.Orca,			0.20f ),
			new AppearInfo( eWhaleType.Narwhal,			0.15f ),
			new AppearInfo( eWhaleType.Bowhead,			0.15f ),
		} ),

		// Map09 : 北西太平洋（日本近海）
		new MapInfo( 50000, new AppearInfo[] {
			new AppearInfo( eWhaleType.Humpback,		0.20f ),
			new AppearInfo( eWhaleType.Whitesided,		0.20f ),
			new AppearInfo( eWhaleType.Bottlenose,		0.15f ),
			new AppearInfo( eWhaleType.Sperm,			0.15f ),
			new AppearInfo( eWhaleType.Bryde,			0.15f ),
			new AppearInfo( eWhaleType.Falsekw,			0.10f ),
			new AppearInfo( eWhaleType.Blue,			0.05f ),
		} ),
	};

	//---------------------------------------------------------

	//! @brief	出現率を取得する（出現しないクジラは０）
	public static float GetWhaleAppearRate(eStageID stage_id, eWhaleType whale_type)
	{
		// The stage is used as an index with no range check, like the WhaleDB tables.
		AppearInfo[] list = g_MapList[(int)stage_id].appear_info;
		for (int i = 0; i < list.Length; i++)
		{
			if (whale_type == list[i].whale_type)
			{
				return list[i].appear_rate;
			}
		}

		return 0.0f;
	}

	//! @brief	解放に必要なポイントを取得する
	public static int GetUnlockPoint(eStageID stage_id)
	{
		return g_MapList[(int)stage_id].unlock_point;
	}
}
