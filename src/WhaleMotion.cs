/*
 * Static lookup tables drive whale animation by motion ID: the integer value of an eWhaleMotion is
 * the position in the name list, the column in each whale type's command row, and the row in the
 * speed table. GetMotionName and GetMotionSpeed read a single entry. GetActionCommand maps a whale
 * type and motion to its command. LotActionCommand goes the other way, collecting every motion of
 * that whale type tagged with a given command and picking one at random with UnityEngine.Random.
 * All three tables hold 29 entries per motion list, so adding or reordering a motion means editing
 * each table in the same position.
 */
using UnityEngine;

//		idle	海面でタイマーが切れるまで浮かぶ。（何もしない）
//		dive	海面から潜る。
//		rise	海中から海面に戻る。
//		blow	海面と海中のブローイング。
//		underwater	海中で待機して、アジへの攻撃チャンスを待つ。
//		arch	海面でアーチングする(そのまま潜る)。
//		arch_up	海面でアーチングする(起き上がる)。
//		arch_down	海面でアーチングする(倒れる)。
//		breach	海底から起き上がってジャンプする。
//		flipper	胸ビレの叩き合い。
//		pecslap	片方の胸ビレで平手打ち(軽)。
//		taleslap_down	上から下に尾ビレで叩く。
//		taleslap_up	下から上に尾ビレで叩き上げる。
//		peduncle	尾ビレの付け根で叩き上げる。
//		headslap	頭突きする。
//		spyhop	立ち上がって海面から上に顔を出す。
//		porpoise	水面から出ないジャンプ
//		jump_front	前宙ジャンプ
//		jump_front_spin	前宙回転ジャンプ
//		leap_s	小さいジャンプ
//		leap_l	大きいジャンプ
//		leap_spin	回転ジャンプ
//		sailing	衝突後によろめいて泳ぐ
//		swim	通常通り泳ぐ
//		album	通常ムービー再生中のポーズ

public class WhaleMotion {
	
	/// <summary>
	/// The index of each string is the numeric value of the matching eWhaleMotion, and
	/// GetMotionName returns it by that index. The array length is also the loop bound in
	/// LotActionCommand, so every row of g_CommandList and g_MotionSpeed must have at least this
	/// many entries in the same order. Entries such as arch_long and the four breach_ variants have
	/// no line of their own in the list above.
	/// </summary>
	private static string[] g_MotionName = new string[] {
		"idle",
		"dive","rise","blow",
		"underwater","arch","arch_up","arch_down","arch_long",
		"breach_back","breach_belly","breach_spin","breach_side",
		"flipper",
		"pecslap",
		"taleslap_down",
		"taleslap_up",
		"peduncle",
		"headslap",
		"spyhop",
		"porpoise",
		"jump_front","jump_front_spin","leap_s","leap_l","leap_spin",
		"sailing",
		"swim","album",
	};
	
	// 各行の並びは g_MotionName と同じ
	private static eCmd[][] g_CommandList = new eCmd[][] {
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.Act02,eCmd.Act02,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.Act02,eCmd.Act02,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.Arch,eCmd.Arch,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.Act03,eCmd.Act03,eCmd.Act01,eCmd.Act01,eCmd.Act01,eCmd.Act02,
			eCmd.Act02,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.Act02,eCmd.Act02,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.End,eCmd.Breach,
			eCmd.End,eCmd.Act03,eCmd.Act01,eCmd.Act01,eCmd.End,eCmd.End,
			eCmd.Act02,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act03,
			eCmd.End,eCmd.End,eCmd.End,eCmd.Act01,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.Act02,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.Act02,eCmd.Act02,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.Arch,eCmd.Arch,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.Act01,eCmd.Act01,eCmd.Act01,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.Act02,eCmd.Act02,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.Arch,eCmd.End,
			eCmd.End,eCmd.Breach,eCmd.End,eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act03,
			eCmd.End,eCmd.End,eCmd.End,eCmd.Act01,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.Act02,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.Act02,eCmd.Act02,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.End,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.Act01,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.End,eCmd.End,eCmd.End,eCmd.Act02,eCmd.Act02,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.Arch,eCmd.Arch,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.Act02,eCmd.Act02,eCmd.Act01,eCmd.Act01,eCmd.Act01,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act02,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.End,eCmd.Breach,
			eCmd.End,eCmd.Act01,eCmd.Act01,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.End,eCmd.End,eCmd.End,eCmd.Act02,eCmd.Act02,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.Arch,eCmd.Arch,eCmd.End,
			eCmd.End,eCmd.Breach,eCmd.End,eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.Act02,eCmd.Act02,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.Arch,eCmd.Arch,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.Act03,eCmd.Act03,eCmd.Act01,eCmd.Act01,eCmd.Act01,eCmd.Act02,
			eCmd.Act02,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.Arch,eCmd.Arch,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.Act02,eCmd.Act02,eCmd.Act01,eCmd.Act01,eCmd.Act01,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act02,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.Act02,eCmd.Act02,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.Arch,eCmd.Arch,eCmd.End,
			eCmd.End,eCmd.Breach,eCmd.End,eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Breach,eCmd.Breach,eCmd.Breach,eCmd.Breach,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.Act01,
			eCmd.Act03,eCmd.Act02,eCmd.Act02,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.Arch,eCmd.Arch,eCmd.End,
			eCmd.End,eCmd.Breach,eCmd.End,eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
		new eCmd[] {
			eCmd.Idle,
			eCmd.Dive,eCmd.Rise,eCmd.End,
			eCmd.Under,eCmd.Arch,eCmd.Arch,eCmd.Arch,eCmd.Act01,
			eCmd.End,eCmd.Breach,eCmd.End,eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,eCmd.End,
			eCmd.End,
			eCmd.End,eCmd.End,
		},
	};
	
	// アクションによる速度リスト
	private static float[, ] g_MotionSpeed = new float[, ]{
		// idle
		{0.8f, 0.5f},
		// dive, rise, blow
		{0.8f, 0.5f},{0.8f, 0.5f},{0.8f, 0.5f},
		// underwater, arch
		{0.8f, 0.5f},{0.8f, 0.5f},{0.8f, 0.5f},{0.8f, 0.5f},{0.8f, 0.5f},
		// breach
		{0.8f, 0.5f},{0.8f, 0.5f},{0.8f, 0.5f},{0.8f, 0.5f},
		// flipper	
		{0.8f, 0.5f},
		// pecslap	
		{0.8f, 0.5f},
		// taleslap_down
		{0.8f, 0.5f},
		// taleslap_up	
		{0.8f, 0.5f},
		// peduncle	
		{0.8f, 0.5f},
		// headslap
		{0.8f, 0.5f},
		// spyhop
		{0.8f, 0.5f},
		// porpoise
		{0.8f, 0.5f},
		// jump_front	
		{0.8f, 0.5f},{0.8f, 0.5f},{0.8f, 0.5f},{0.8f, 0.5f},{0.8f, 0.5f},
		// sailing
		{0.8f, 0.5f},
		// swim
		{0.8f, 0.5f},{0.8f, 0.5f},
	};

	/// <summary>
	///  モーション名を取得する
	/// </summary>
	/// <returns>モーション名</returns>
	/// <param name="mtn_id">モーションＩＤ</param>
	public static string GetMotionName(eWhaleMotion mtn_id) {
		// The enum is cast straight to an array index with no range check. A value outside 0 to 28
		// throws IndexOutOfRangeException rather than returning a default name.
		return g_MotionName[(int)mtn_id];
	}

	/// <summary>
	///  アクションコマンドを取得する
	/// </summary>
	/// <returns>アクションコマンド</returns>
	/// <param name="whale_type">クジラタイプ</param>
	/// <param name="mtn_id">モーションＩＤ</param>
	public static eCmd GetActionCommand(eWhaleType whale_type, eWhaleMotion mtn_id) {
		// The first index picks the whale type's row and the second picks the motion column. For
		// example, whale type 5 (the sixth row) gives Act03 for spyhop, Act01 for leap_s and Act02
		// for swim, but End for arch. Both casts are unchecked, so a whale type beyond the last
		// row throws.
		return g_CommandList[(int)whale_type][(int)mtn_id];
	}

	/// <summary>
	///  行動コマンドからランダムでモーションIDを決定する
	/// </summary>
	/// <returns>モーションＩＤ</returns>
	/// <param name="whale_type">クジラタイプ</param>
	/// <param name="cmd">ＯＳコマンド</param>
	public static eWhaleMotion LotActionCommand(eWhaleType whale_type, eCmd cmd) {
		// The buffer is sized to the full motion count because in the extreme every motion in the
		// row could carry the requested command. Only the first idx slots are filled, and the rest
		// keep the enum's default value.
		eWhaleMotion[] lot = new eWhaleMotion[g_MotionName.Length];

		// idx counts the matches and is also the exclusive upper bound for the random pick below.
		int idx = 0;
		// The loop is bounded by the name table rather than the row length. This relies on every
		// command row having exactly one entry per motion, in the same order as g_MotionName.
		for(int i = 0; i < g_MotionName.Length;i++) {
			// A motion becomes a candidate only when its column in this whale type's row equals
			// cmd exactly. As a result, a command shared by several motions gives each of them an
			// equal chance.
			if(cmd == g_CommandList[(int)whale_type][i]) {
				// Post-increment stores the candidate at the current count and then advances it.
				// Candidates therefore end up packed from slot 0 in ascending motion order. For
				// example, row 0 with Act02 yields jump_front then jump_front_spin, and idx
				// becomes 2.
				lot[idx++] = (eWhaleMotion)i;
			}
		}

		// The int overload of Random.Range excludes its maximum, so any of the idx candidates can
		// be drawn. In the row 0 Act02 example, Random.Range(0, 2) returns 0 or 1, giving
		// jump_front or jump_front_spin with equal odds. With Breach in row 0 the four breach_
		// motions each have a one in four chance. When nothing matches, idx is 0, Random.Range(0,
		// 0) returns 0, and the untouched slot holding numeric value 0 is returned.
		return lot[Random.Range(0, idx)];
	}

	/// <summary>
	///  モーションごとの速さを返す
	/// </summary>
	/// <returns>速さ</returns>
	/// <param name="mtn_id">モーションＩＤ</param>
	/// <param name="is_zoom">ズームしているかどうか</param>
	public static float GetMotionSpeed(eWhaleMotion mtn_id, bool is_zoom)
	{
		// Column 1 is used while zoomed and column 0 otherwise. Every row currently holds {0.8f,
		// 0.5f}, so any motion returns 0.8 unzoomed and 0.5 zoomed. The motion ID indexes rows of
		// a rectangular array, so a value past the 29th row throws IndexOutOfRangeException.
		return g_MotionSpeed[(int)mtn_id, (is_zoom) ? 1 : 0];
	}
}
