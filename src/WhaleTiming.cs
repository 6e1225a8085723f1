/*
 * Grades how close a given frame is to the ideal moment of a whale motion, and reports when that
 * motion's timing windows close. Each query first passes the (species, motion) pair through
 * g_AttachMotion, which either names the species whose timing rows to use or gives None to reject
 * the pair. The named type then filters g_TimingTable by type and motion. GetTimingRank grades a
 * frame from 0 (best) to 3 inside a matching window and returns 4 outside every window.
 * GetTimingEnd returns the latest end among the matching rows, divided by 30. Both tables are
 * static, nothing here writes to them after initialization, and the two methods need no particular
 * call order.
 */
using UnityEngine;

/// <summary>
/// Stateless helper: every member is static, so callers use WhaleTiming.GetTimingRank and
/// WhaleTiming.GetTimingEnd directly without creating an instance.
/// </summary>
public class WhaleTiming
{
	/// <summary>
	/// Redirect table read as g_AttachMotion[(int)type, (int)motion]. The row is the species asking
	/// and the column is the motion. Each cell names the species whose rows in g_TimingTable supply
	/// the windows, so many rows point at Bottlenose entries and many put Humpback in the fifth
	/// column. None means the pair has no timing, and both methods then return their not-found
	/// values. A cell may name a type with no rows in g_TimingTable, such as Gray or Pilot_s, which
	/// also ends as not found. C# requires every row of this rectangular initializer to be the same
	/// length, so adding a motion means adding a cell to every row.
	/// </summary>
	private static eWhaleType[,] g_AttachMotion =
	{
		{ eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose },
		{ eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose },
		{ eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback,
		  eWhaleType.Humpback, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback,
		  eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Humpback },
		{ eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose },
		{ eWhaleType.Orca, eWhaleType.Orca, eWhaleType.Orca, eWhaleType.Orca, eWhaleType.Orca, eWhaleType.Orca,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Orca, eWhaleType.Orca, eWhaleType.None, eWhaleType.Orca, eWhaleType.None, eWhaleType.Orca, eWhaleType.Orca, eWhaleType.Orca, eWhaleType.None, eWhaleType.None, eWhaleType.Orca,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.Orca },
		{ eWhaleType.Beluga, eWhaleType.Beluga, eWhaleType.Beluga, eWhaleType.None, eWhaleType.Humpback, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.Beluga, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Beluga, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Beluga,
		  eWhaleType.Beluga },
		{ eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose },
		{ eWhaleType.Sperm, eWhaleType.Sperm, eWhaleType.Sperm, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Sperm, eWhaleType.Sperm, eWhaleType.Sperm,
		  eWhaleType.None, eWhaleType.Sperm, eWhaleType.Sperm, eWhaleType.Sperm, eWhaleType.Sperm, eWhaleType.None, eWhaleType.None, eWhaleType.Sperm, eWhaleType.Sperm,
		  eWhaleType.Sperm, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,	eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.Sperm },
		{ eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose },
		{ eWhaleType.Mink, eWhaleType.Mink, eWhaleType.Mink, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Mink, eWhaleType.None, eWhaleType.Mink, eWhaleType.None, eWhaleType.None,
		  eWhaleType.Mink, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Mink,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Mink },
		{ eWhaleType.Beluga, eWhaleType.Beluga, eWhaleType.Narwhal, eWhaleType.None, eWhaleType.Humpback, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.Narwhal, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Narwhal, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Narwhal,
		  eWhaleType.Narwhal },
		{ eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose },
		{ eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.None, eWhaleType.Humpback, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.None, eWhaleType.Falsekw, eWhaleType.None, eWhaleType.None, eWhaleType.Falsekw, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Falsekw,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.None, eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.Pilot_s },
		{ eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright,
		  eWhaleType.None, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Southernright, eWhaleType.None, eWhaleType.Southernright },
		{ eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.None, eWhaleType.Humpback, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.None, eWhaleType.Falsekw, eWhaleType.None, eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Falsekw,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.None, eWhaleType.Falsekw, eWhaleType.Falsekw, eWhaleType.Falsekw },
		{ eWhaleType.Blue, eWhaleType.Blue, eWhaleType.Blue, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Fin, eWhaleType.Blue, eWhaleType.Fin, eWhaleType.None, eWhaleType.None,
		  eWhaleType.Blue, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Fin },
		{ eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose },
		{ eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback,
		  eWhaleType.Humpback, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback,
		  eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.Humpback, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Gray },
		{ eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Southernright,
		  eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.None, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright,
		  eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright, eWhaleType.Southernright,
		  eWhaleType.Southernright, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.Southernright, eWhaleType.None, eWhaleType.Southernright },
		{ eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.Bottlenose, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose },
		{ eWhaleType.Blue, eWhaleType.Blue, eWhaleType.Blue, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Fin, eWhaleType.Blue, eWhaleType.Fin, eWhaleType.None, eWhaleType.None,
		  eWhaleType.Blue, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Fin },
		{ eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose, eWhaleType.Bottlenose,
		  eWhaleType.Bottlenose, eWhaleType.Bottlenose, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Bottlenose },
		{ eWhaleType.Blue, eWhaleType.Blue, eWhaleType.Blue, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Fin, eWhaleType.Blue, eWhaleType.Fin, eWhaleType.None, eWhaleType.None,
		  eWhaleType.Blue, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Fin },
		{ eWhaleType.Blue, eWhaleType.Blue, eWhaleType.Blue, eWhaleType.None, eWhaleType.Humpback, eWhaleType.Blue, eWhaleType.Blue, eWhaleType.Blue, eWhaleType.Blue,
		  eWhaleType.None, eWhaleType.Blue, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None,
		  eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.None, eWhaleType.Blue },
	};

	/// <summary>
	/// One timing window for one species and motion: an outer window from start to end in which a
	/// frame is graded at all, and an inner best window from best_st to best_ed that always grades
	/// as 0. A type and motion may own several of these for repeated beats of the same motion.
	/// </summary>
	private class TimingInfo
	{
		/// <summary>
		/// Arguments follow the column order of g_TimingTable: type, motion, outer start, best
		/// start, best end, outer end. The grading in GetTimingRank stays between 0 and 1 only when
		/// start &lt;= best_st &lt;= best_ed &lt;= end, so new rows should keep that order.
		/// </summary>
		public TimingInfo(eWhaleType type, eWhaleMotion mtn, float st, float bts, float bte, float ed)
		{
			this.whale_type = type;
			this.whale_motion = mtn;
			this.start = st;
			this.best_st = bts;
			this.best_ed = bte;
			this.end = ed;
		}

		/// <summary>
		/// Compared against the type chosen by g_AttachMotion, not against the caller's original
		/// type.
		/// </summary>
		public eWhaleType whale_type;
		public eWhaleMotion whale_motion;
		/// <summary>
		/// Inclusive lower bound of the window in which a frame is graded at all. It is in the same
		/// units as the now_frame passed to GetTimingRank.
		/// </summary>
		public float start;
		/// <summary>
		/// Inclusive start of the best window. It may equal best_ed to make a single-point best
		/// moment, as in the Humpback Dive row (30 to 30).
		/// </summary>
		public float best_st;
		public float best_ed;
		/// <summary>
		/// Inclusive upper bound of the graded window. GetTimingEnd reports the largest of these
		/// values for a type and motion, divided by 30.
		/// </summary>
		public float end;
	};

	/// <summary>
	/// Searched linearly in declaration order by both methods. Repeated type and motion rows form
	/// separate windows, for example the four Humpback Flipper rows. Frames that fall between
	/// windows match none of them: for Humpback Flipper, 140.5 lies past the first window's end of
	/// 140 and before the second's start of 141, so it grades 4. Where windows overlap, the earlier
	/// row wins. Humpback Peduncle rows three (136 to 187) and four (186 to 235) both contain
	/// frames 186 and 187, so those frames are graded against row three.
	/// </summary>
	private static TimingInfo[] g_TimingTable =
	{ // ザトウクジラ
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Dive            ,  0.0f ,  30.0f ,  30.0f ,  100.0f ) ,  // ダイブ
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Arch            , 30.0f ,  50.0f ,  60.0f ,  133.0f ) ,  // アーチ
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Arch_up         , 38.0f , 200.0f , 205.0f ,  239.0f ) ,  // アーチ上がり
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Arch_down       , 38.0f , 170.0f , 180.0f ,  220.0f ) ,  // アーチ下がり
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Breach_back     , 19.0f ,  35.0f ,  50.0f ,   58.0f ) ,  // 背面ブリーチ
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Breach_belly    , 10.0f ,  25.0f ,  35.0f ,   47.0f ) ,  // 腹面ブリーチ
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Breach_spin     , 10.0f ,  30.0f ,  45.0f ,   60.0f ) ,  // スピンブリーチ
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Breach_side     , 13.0f ,  30.0f ,  45.0f ,   55.0f ) ,  // 側面ブリーチ
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Flipper         , 93.0f , 115.0f , 120.0f ,  140.0f ) ,  // フリッパー１
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Flipper         ,141.0f , 200.0f , 210.0f ,  258.0f ) ,  // フリッパー２
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Flipper         ,259.0f , 290.0f , 300.0f ,  346.0f ) ,  // フリッパー３
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Flipper         ,347.0f , 380.0f , 390.0f ,  437.0f ) ,  // フリッパー４
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Pecslap         , 39.0f ,  80.0f ,  85.0f ,  121.0f ) ,  // ペックスラップ１
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Pecslap         ,167.0f , 200.0f , 205.0f ,  228.0f ) ,  // ペックスラップ２
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Taleslap_down   , 25.0f ,  38.0f ,  42.0f ,   65.0f ) ,  // テールスラップ下種類１
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Taleslap_down   , 86.0f , 106.0f , 110.0f ,  132.0f ) ,  // テールスラップ下種類２
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Taleslap_down   ,146.0f , 167.0f , 171.0f ,  234.0f ) ,  // テールスラップ下種類３
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Taleslap_up     , 13.0f ,  25.0f ,  35.0f ,   46.0f ) ,  // テールスラップ上げ種類１
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Taleslap_up     , 61.0f ,  76.0f ,  86.0f ,  101.0f ) ,  // テールスラップ上げ種類２
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Taleslap_up     ,122.0f , 135.0f , 145.0f ,  158.0f ) ,  // テールスラップ上げ種類３
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Taleslap_up     ,181.0f , 190.0f , 200.0f ,  213.0f ) ,  // テールスラップ上げ種類４
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Peduncle        , 23.0f ,  35.0f ,  47.0f ,   78.0f ) ,  // ペディケンコルブロー１
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Peduncle        , 79.0f , 100.0f , 110.0f ,  135.0f ) ,  // ペディケンコルブロー２
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Peduncle        ,136.0f , 165.0f , 170.0f ,  187.0f ) ,  // ペディケンコルブロー３
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Peduncle        ,186.0f , 225.0f , 230.0f ,  235.0f ) ,  // ペディケンコルブロー４
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Headslap        , 12.0f ,  35.0f ,  45.0f ,   61.0f ) ,  // ヘッドスラップ
		new TimingInfo( eWhaleType.Humpback, eWhaleMotion.Spyhop          , 45.0f ,  80.0f , 160.0f ,  195.0f ) ,  // スパイホップ
		// バンドウイルカ
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Dive  ,  0.0f ,   8.0f ,   16.0f ,   36.0f ) ,  // ダイブ
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Blow  ,  2.0f ,  30.0f ,   48.0f ,  90.0f ) ,  // 水面上の潜る動き
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Underwater, 1.5f ,  15.5f ,   15.5f ,  30.0f ) ,  // 水中状態
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Arch          ,  1.0f ,  56.0f ,  72.0f ,   86.0f ) ,  // アーチ
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Breach_back   ,  7.0f ,  20.0f ,  40.0f ,  75.0f ) ,  // 背面ブリーチ
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Breach_belly  ,  6.0f ,  26.0f ,  45.0f ,   58.0f ) ,  // 腹面ブリーチ
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Breach_spin   ,  4.0f ,  16.0f ,  30.0f ,   46.0f ) ,  // スピンブリーチ
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Breach_side   ,  4.0f ,  30.0f ,  37.0f ,  44.0f ) ,  // 側面ブリーチ
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Spyhop        , 14.0f ,  30.0f ,  80.0f , 104.0f ) ,  // スパイホップ
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Porpoise      ,  0.0f ,  17.0f ,  26.0f ,   60.0f ) ,  // ポーパシング
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Jump_front    , 6.0f ,  27.0f ,  44.0f ,   63.0f ) ,  // ジャンプ（フロントエリア）
		new TimingInfo( eWhaleType.Bottlenose, eWhaleMotion.Jump_front_spin,  5.0f ,  24.0f ,  36.0f ,   45.0f ) ,  // ジャンプ（フロントエリア）
		// シャチ
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Dive             ,  0.0f ,   5.0f ,  20.0f ,  42.0f ) ,  // ダイブ
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Blow             ,  2.0f ,  30.0f ,  50.0f , 128.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Arch             ,  1.0f ,  44.0f ,  72.0f ,  92.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Breach_back      ,  7.0f ,  23.0f ,  39.0f ,  73.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Breach_belly     ,  3.0f ,  26.0f ,  44.0f ,  57.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Breach_side      ,  6.0f ,  29.0f ,  37.0f ,  45.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Pecslap          , 15.0f ,  30.0f ,  52.0f ,  56.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Pecslap          ,106.0f , 116.0f , 132.0f , 137.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Pecslap          ,180.0f , 185.0f , 196.0f , 201.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Taleslap_down    ,  5.0f , 100.0f , 120.0f , 128.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Taleslap_up      , 10.0f ,  20.0f ,  37.0f ,  47.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Taleslap_up      , 49.0f ,  57.0f ,  82.0f ,  92.0f ) ,
		new TimingInfo( eWhaleType.Orca, eWhaleMotion.Spyhop           , 12.0f ,  25.0f ,  70.0f ,  90.0f ) ,
		// シロイルカ（ベルーガ）
		new TimingInfo( eWhaleType.Beluga, eWhaleMotion.Dive          ,  0.0f ,  30.0f ,  30.0f ,  60.0f ) ,  // ダイブ
		new TimingInfo( eWhaleType.Beluga, eWhaleMotion.Spyhop        , 10.0f ,  30.0f , 145.0f , 200.0f ) ,  // スパイホップ
		new TimingInfo( eWhaleType.Beluga, eWhaleMotion.Leap_s        ,  7.0f ,  20.0f ,  26.0f ,  38.0f ) ,  // 通常ジャンプ
		// マッコウクジラ
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Dive            ,  0.0f ,  30.0f ,  30.0f , 100.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Arch            , 30.0f ,  50.0f ,  60.0f , 133.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Arch_up         , 31.0f , 197.0f , 205.0f , 230.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Arch_down       , 38.0f , 170.0f , 180.0f , 220.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Breach_back     , 16.0f ,  40.0f ,  48.0f ,  58.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Breach_belly    ,  8.0f ,  25.0f ,  35.0f ,  51.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Breach_spin     ,  7.0f ,  30.0f ,  45.0f ,  60.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Breach_side     , 13.0f ,  30.0f ,  40.0f ,  55.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Taleslap_down   , 25.0f ,  38.0f ,  42.0f ,  65.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Taleslap_down   , 86.0f , 106.0f , 110.0f , 132.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Taleslap_down   ,146.0f , 167.0f , 171.0f , 234.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Taleslap_up     , 13.0f ,  25.0f ,  35.0f ,  46.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Taleslap_up     , 61.0f ,  76.0f ,  86.0f , 101.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Taleslap_up     ,122.0f , 135.0f , 145.0f , 158.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Taleslap_up     ,181.0f , 190.0f , 200.0f , 213.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Peduncle        , 23.0f ,  35.0f ,  47.0f ,  78.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Peduncle        , 79.0f , 100.0f , 110.0f , 135.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Peduncle        ,136.0f , 165.0f , 170.0f , 187.0f ) ,
		new TimingInfo( eWhaleType.Sperm, eWhaleMotion.Peduncle        ,186.0f , 225.0f , 230.0f , 235.0f ) ,
		new TimingInfo( eWhaleType.Mink,  eWhaleMotion.Dive            , 0.0f  ,  45.0f ,  45.0f ,  100.0f ) ,
		new TimingInfo( eWhaleType.Mink,  eWhaleMotion.Arch            , 39.0f ,  58.0f ,  65.0f ,  142.0f ) ,
		new TimingInfo( eWhaleType.Mink,  eWhaleMotion.Arch_down       , 30.0f , 175.0f , 185.0f ,  230.0f ) ,
		new TimingInfo( eWhaleType.Mink,  eWhaleMotion.Breach_belly    , 14.0f ,  35.0f ,  45.0f ,   66.0f ) ,
		new TimingInfo( eWhaleType.Mink,  eWhaleMotion.Spyhop          ,45.0f  ,  70.0f , 160.0f ,  200.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Dive        , 0.0f ,  30.0f ,  30.0f ,   60.0f ) ,  // ダイブ
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Breach_back , 4.0f ,  20.0f ,  30.0f ,   51.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Breach_belly, 11.0f , 28.0f ,  35.0f ,   48.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Breach_side , 5.0f,  22.0f ,  30.0f ,   44.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Pecslap     , 39.0f , 60.0f ,  67.0f ,   81.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Pecslap     , 82.0f , 93.0f ,  97.0f ,   109.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Pecslap     ,110.0f ,122.0f , 127.0f ,   138.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Taleslap_down,20.0f , 34.0f ,  43.0f ,   56.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Taleslap_down,71.0f , 84.0f ,  95.0f ,   103.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Taleslap_down,118.0f ,127.0f , 134.0f ,  143.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Spyhop      , 10.0f ,  30.0f , 135.0f ,  150.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Leap_s      ,  5.0f ,  16.0f ,  21.0f ,   33.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Leap_l      ,  3.0f ,  16.0f ,  26.0f ,  460.0f ) ,
		new TimingInfo( eWhaleType.Falsekw,  eWhaleMotion.Sailing     , 26.0f ,  45.0f , 145.0f ,  160.0f ) ,
		// ミナミセミクジラ
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Dive            , 0.0f ,  30.0f ,  30.0f , 100.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Arch            , 30.0f ,  55.0f ,  61.0f , 133.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Arch_up         , 35.0f , 195.0f , 205.0f , 235.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Arch_down       , 35.0f , 170.0f , 180.0f , 215.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Breach_back     , 19.0f ,  35.0f ,  48.0f ,  58.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Breach_belly    , 10.0f ,  25.0f ,  35.0f ,  48.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Breach_spin     , 10.0f ,  35.0f ,  50.0f ,  58.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Breach_side     , 13.0f ,  30.0f ,  45.0f ,  55.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Flipper         , 85.0f , 116.0f , 116.0f , 140.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Flipper         ,141.0f , 200.0f , 210.0f , 258.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Flipper         ,259.0f , 290.0f , 300.0f , 346.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Flipper         ,347.0f , 380.0f , 390.0f , 437.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Pecslap         , 35.0f ,  80.0f ,  85.0f , 121.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Pecslap         ,161.0f , 200.0f , 205.0f , 228.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Taleslap_down   , 25.0f ,  38.0f ,  42.0f ,  65.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Taleslap_down   , 86.0f , 106.0f , 110.0f , 132.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Taleslap_down   ,146.0f , 167.0f , 171.0f , 234.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Taleslap_up     , 13.0f ,  25.0f ,  35.0f ,  46.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Taleslap_up     , 61.0f ,  76.0f ,  86.0f , 101.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Taleslap_up     ,122.0f , 135.0f , 145.0f , 158.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Taleslap_up     ,181.0f , 190.0f , 200.0f , 213.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Peduncle        , 23.0f ,  35.0f ,  47.0f ,  78.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Peduncle        , 79.0f , 100.0f , 110.0f , 135.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Peduncle        ,136.0f , 165.0f , 170.0f , 187.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Peduncle        ,186.0f , 225.0f , 230.0f , 235.0f ) ,
		new TimingInfo( eWhaleType.Southernright, eWhaleMotion.Sailing         , 35.0f ,  75.0f , 195.0f , 240.0f ) ,
		// シロナガスクジラ
		new TimingInfo( eWhaleType.Blue, eWhaleMotion.Dive            ,  0.0f ,  60.0f ,  60.0f , 155.0f ) ,
		new TimingInfo( eWhaleType.Blue, eWhaleMotion.Arch            , 40.0f ,  55.0f ,  70.0f , 188.0f ) ,
		new TimingInfo( eWhaleType.Blue, eWhaleMotion.Arch_up         , 40.0f , 230.0f , 237.0f , 275.0f ) ,
		new TimingInfo( eWhaleType.Blue, eWhaleMotion.Arch_down       , 40.0f , 210.0f , 225.0f , 256.0f ) ,
		new TimingInfo( eWhaleType.Blue, eWhaleMotion.Arch_long       , 40.0f , 290.0f , 566.0f , 592.0f ) ,
		new TimingInfo( eWhaleType.Blue, eWhaleMotion.Breach_belly    , 10.0f ,  35.0f ,  55.0f ,  70.0f ) ,
		// ナガスクジラ
		new TimingInfo( eWhaleType.Fin, eWhaleMotion.Arch             , 40.0f ,  60.0f ,  70.0f , 188.0f ) ,
		new TimingInfo( eWhaleType.Fin, eWhaleMotion.Arch_down        , 40.0f , 195.0f , 222.0f , 275.0f ) ,
		// イッカク
		new TimingInfo( eWhaleType.Narwhal, eWhaleMotion.Spyhop       , 30.0f , 100.0f , 190.0f , 230.0f ) ,
		new TimingInfo( eWhaleType.Narwhal, eWhaleMotion.Leap_s       ,  7.0f ,  20.0f ,  28.0f ,  38.0f ) ,
	};

	/// <summary>
	/// Returns 0 to 3 for a frame inside a window of the redirected type and motion, where 0 is
	/// closest to the best window, or 4 when no window contains now_frame. now_frame is compared
	/// directly with the table values, with no division by 30 as in GetTimingEnd.
	/// </summary>
	public static int GetTimingRank( eWhaleType whale_type, eWhaleMotion whale_mtn, float now_frame )
	{
		// The parameter is overwritten with the redirected type, so the caller's original species
		// plays no further part. Enum values outside the array's bounds make this indexing throw
		// IndexOutOfRangeException.
		whale_type = g_AttachMotion[(int)whale_type,(int)whale_mtn];
		// A None cell skips the search entirely and falls through to the final return of 4.
		if( whale_type != eWhaleType.None ){
			// Stops at the first row that contains the frame, because every path inside the
			// matching branch returns.
			foreach( TimingInfo ti in g_TimingTable ){
				// Both bounds are inclusive, so a frame exactly at start or end is still graded,
				// usually as 3.
				if( whale_type == ti.whale_type && whale_mtn == ti.whale_motion && ti.start <= now_frame && now_frame <= ti.end ){
					// Returning here before the division also prevents a zero divisor. That
					// divisor is zero only when start equals best_st and best_ed equals end, and
					// then every frame in the outer window is also in the best window.
					if( ti.best_st <= now_frame && now_frame <= ti.best_ed )	return 0;	// タイミングピッタリ
					// 0=良い, 1=やや良い, 2=ややずれ , 3=大幅にずれ
					float rank =Mathf.Max( ti.best_st - ti.start, ti.end - ti.best_ed );
										  // The divisor on the previous line is the wider of the
										  // two outer margins, and this line measures the distance
										  // to the nearer best edge. Because the wider margin
										  // serves both sides, the narrower side never drops to
										  // the bottom of the scale. Example, Humpback Arch (30,
										  // 50, 60, 133), frame 40: divisor max(20, 73) = 73,
										  // distance 50 - 40 = 10, rank = 1 - 10/73 ≈ 0.863. Even
										  // the early limit at frame 30 gives 1 - 20/73 ≈ 0.726.
										  rank =1.0f - Mathf.Abs((( now_frame < ti.best_st ) ? ti.best_st : ti.best_ed) - now_frame) / rank;
					// Squaring keeps the value between 0 and 1 but pulls it down. The thresholds
					// below therefore match linear values of about 0.866, 0.707 and 0.5: a frame
					// must lie within about 13.4%, 29.3% or 50% of the divisor from the best edge
					// to score 0, 1 or 2.
					rank *= rank;
					// Continuing the Humpback Arch example, frame 40 squares to about 0.745, just
					// under 0.75, so it falls through to the next test and returns 1.
					if( 0.75f <= rank )		return 0;
					if( 0.50f <= rank )		return 1;
					// Example, Humpback Arch at frame 100: distance from best_ed 60 is 40, so rank
					// = 1 - 40/73 ≈ 0.452, which squares to about 0.204. That is under 0.25, so
					// the call returns 3.
					if( 0.25f <= rank )		return 2;
					// A squared value is never negative, so this test always passes once reached
					// and every matched frame outside the best window returns something from 0 to
					// 3.
					if( 0.00f <= rank )		return 3;
				}
			}
		}
		// Reached only when the redirect gave None, when the redirected type has no row for this
		// motion, or when no window of that type and motion contains now_frame.
		return 4;
	}

	/// <summary>
	/// Reports the latest outer end among all windows of the redirected type and motion, divided by
	/// 30. It ignores start and best values and any gaps between windows.
	/// </summary>
	public static float GetTimingEnd( eWhaleType whale_type, eWhaleMotion whale_mtn )
	{
		// Same redirect as in GetTimingRank, so both methods always look up the same set of rows
		// for a given species and motion.
		whale_type = g_AttachMotion[(int)whale_type,(int)whale_mtn];
		if( whale_type != eWhaleType.None ){
			// Starts at the lowest float so the first matching row always replaces it.
			float max = float.MinValue;
			// Counts matches only to tell 'no row found' apart from a real maximum.
			int cnt = 0;
			foreach( TimingInfo ti in g_TimingTable ){
				if( whale_type == ti.whale_type && whale_mtn == ti.whale_motion ){
					// Unlike GetTimingRank, this scales each end by 1/30. Example, Humpback
					// Flipper: the ends are 140, 258, 346 and 437, so the result is 437 / 30 ≈
					// 14.57.
					max = Mathf.Max( max, ti.end / 30.0f );
					cnt ++;
				}
			}
			// With no match, max would still be float.MinValue, so that value is never returned.
			if( 0 < cnt )	return max;
		}
		// Returns the largest float, never a real end, when the redirect gave None or the
		// redirected type has no row for this motion, for example a cell naming Gray or Pilot_s.
		return float.MaxValue;
	}
}
