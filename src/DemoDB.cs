/*
 * Holds fixed tables that pair whale types with motions, grouped into rows by demo number, plus a
 * fixed list of whale types to keep on hand. All data lives in static arrays that are built once,
 * before the class is first used. The two public getters return those arrays themselves rather
 * than copies, so every caller shares the same instances. A demo number selects one row, and each
 * entry in a row is an AttachSet holding one type and one motion. Nothing here loads, checks or
 * changes the data at run time.
 */
using UnityEngine;

/// <summary>
/// There are five demo rows, indexes 0 to 4, and GetAttachSet indexes the outer array directly, so
/// demo_no must fall in that range or an IndexOutOfRangeException is thrown. Rows 0 and 1 list the
/// same 25 breach pairs in the same order. The //14 marker is the first Gray entry: 4 Humpback + 4
/// Sperm + 1 Mink + 4 Bowhead + 1 Sei = 14. Row 2 has 24 pairs, row 3 has 3 Spyhop pairs and row 4
/// has 12 Porpoise or Leap_s pairs. The kept list has 22 types, each listed once.
/// </summary>
public class DemoDB {
	// デモ用の配置設定
	static AttachSet[][] g_AttachSet = new AttachSet[][]
	{
	new AttachSet[]	// Demo 0
	{
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Breach_back),	//0
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Breach_spin),
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Breach_side),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Breach_back),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Breach_spin),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Breach_side),
	new AttachSet(eWhaleType.Mink, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Breach_back),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Breach_spin),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Breach_side),
	new AttachSet(eWhaleType.Sei, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Breach_back),//14
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Breach_spin),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Breach_side),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Breach_back),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Breach_spin),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Breach_side),
	new AttachSet(eWhaleType.Fin, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Bryde, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Blue, eWhaleMotion.Breach_belly),
	},
	new AttachSet[] // Demo 1
	{
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Breach_back),	//0
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Breach_spin),
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Breach_side),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Breach_back),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Breach_spin),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Breach_side),
	new AttachSet(eWhaleType.Mink, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Breach_back),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Breach_spin),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Breach_side),
	new AttachSet(eWhaleType.Sei, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Breach_back),//14
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Breach_spin),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Breach_side),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Breach_back),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Breach_spin),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Breach_side),
	new AttachSet(eWhaleType.Fin, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Bryde, eWhaleMotion.Breach_belly),
	new AttachSet(eWhaleType.Blue, eWhaleMotion.Breach_belly),
	},
	new AttachSet[] // Demo 2
	{
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Flipper),
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Pecslap),
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Taleslap_down),
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Taleslap_up),
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Peduncle),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Taleslap_down),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Taleslap_up),
	new AttachSet(eWhaleType.Sperm, eWhaleMotion.Peduncle),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Flipper),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Pecslap),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Taleslap_down),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Taleslap_up),
	new AttachSet(eWhaleType.Bowhead, eWhaleMotion.Peduncle),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Flipper),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Pecslap),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Taleslap_down),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Taleslap_up),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Peduncle),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Flipper),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Pecslap),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Taleslap_down),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Taleslap_up),
	new AttachSet(eWhaleType.Southernright, eWhaleMotion.Peduncle),
	new AttachSet(eWhaleType.Blue, eWhaleMotion.Arch_long),
	},
	new AttachSet[] // Demo 3
	{
	new AttachSet(eWhaleType.Humpback, eWhaleMotion.Spyhop),
	new AttachSet(eWhaleType.Mink, eWhaleMotion.Spyhop),
	new AttachSet(eWhaleType.Gray, eWhaleMotion.Spyhop),
	},
	new AttachSet[] // Demo 4
	{
	new AttachSet(eWhaleType.Bottlenose, eWhaleMotion.Porpoise),
	new AttachSet(eWhaleType.Common, eWhaleMotion.Porpoise),
	new AttachSet(eWhaleType.Whitesided, eWhaleMotion.Porpoise),
	new AttachSet(eWhaleType.Spotted, eWhaleMotion.Porpoise),
	new AttachSet(eWhaleType.Risso, eWhaleMotion.Porpoise),
	new AttachSet(eWhaleType.Dusty, eWhaleMotion.Porpoise),
	new AttachSet(eWhaleType.Commerson, eWhaleMotion.Porpoise),
	new AttachSet(eWhaleType.Semi, eWhaleMotion.Porpoise),
	new AttachSet(eWhaleType.Hectors, eWhaleMotion.Porpoise),
	new AttachSet(eWhaleType.Narwhal, eWhaleMotion.Leap_s),
	new AttachSet(eWhaleType.Pilot_s, eWhaleMotion.Leap_s),
	new AttachSet(eWhaleType.Falsekw, eWhaleMotion.Leap_s),
	},
	};

	// DB2スクリーンショット用に常備する物
	static eWhaleType[] g_UsedWhaleList = new eWhaleType[]
	{
		eWhaleType.Bottlenose,
		eWhaleType.Common,
		eWhaleType.Humpback,
		eWhaleType.Whitesided,
		eWhaleType.Spotted,
		eWhaleType.Sperm,
		eWhaleType.Risso,
		eWhaleType.Mink,
		eWhaleType.Narwhal,
		eWhaleType.Dusty,
		eWhaleType.Pilot_s,
		eWhaleType.Bowhead,
		eWhaleType.Falsekw,
		eWhaleType.Sei,
		eWhaleType.Commerson,
		eWhaleType.Gray,
		eWhaleType.Southernright,
		eWhaleType.Semi,
		eWhaleType.Fin,
		eWhaleType.Hectors,
		eWhaleType.Bryde,
		eWhaleType.Blue,
	};

	//! アクセサ
	public static AttachSet[] GetAttachSet(int demo_no){ return g_AttachSet[demo_no]; }

	//! 常備するクジラの取得
	public static eWhaleType[] GetUsedWhale(){ return g_UsedWhaleList; }

	//! クジラとモーションのセット
	public class AttachSet {
		/// <summary>
		/// Public and writable, and GetAttachSet hands out the shared arrays, so a change made
		/// through any caller's reference is seen by every later caller.
		/// </summary>
		public eWhaleType	whale_type;
		/// <summary>
		/// Which motions appear depends on the row; for example, row 3 pairs Humpback, Mink and
		/// Gray only with Spyhop.
		/// </summary>
		public eWhaleMotion	whale_motion;
		/// <summary>
		/// Stores both values as given with no checks, so any type and motion combination can be
		/// built, None included.
		/// </summary>
		public AttachSet(eWhaleType type, eWhaleMotion mtn){ whale_type = type; whale_motion = mtn; }
	}
}
