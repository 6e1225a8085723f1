/*
 * Provides a fixed table that says, for each whale type, which effect goes with which motion,
 * between which two time values, on which named node, and with which two flags. The data is a
 * jagged array: its outer index is the numeric value of eWhaleType, and its rows are EffectInfo
 * records built by one positional constructor. GetEffectInfo hands back the whole row set for one
 * type, and nothing here picks rows by motion or by time. The static field initializer builds the
 * table before GetEffectInfo first reads it, and no code here changes it afterward.
 */
using UnityEngine;

/// <summary>
/// Holds no instance state. Its only data is the static jagged array and its only lookup is the
/// static GetEffectInfo, so an EffectDB instance offers nothing the static call does not. Several
/// types repeat the same row values; tables 0, 1 and 6, for example, open with the same Breach_back
/// rows. Each table is still built from its own new expressions, so editing one type's rows never
/// changes another's. There is no method here to add, remove or reload rows at run time; changes go
/// into the initializer.
/// </summary>
public class EffectDB
{
	//エフェクト情報クラス（構造定義用）
	public class EffectInfo
	{
		/// <summary>
		/// Not a unique key. One motion can own several rows in the same table: in table 2, Flipper
		/// has eight rows, seven Splash rows at different start values on alternating nodes plus
		/// one Spayhop. One motion can also appear in two separate blocks of a table, as Arch does
		/// in table 0, with a Spayhop row near the top and a Blow row at the end. Collecting every
		/// row for a motion therefore means scanning the whole array, not stopping at the first
		/// match.
		/// </summary>
		public eWhaleMotion mtn_id;		//開始終了条件となるモーションID
		/// <summary>
		/// The table uses the effect kinds Splash, Spayhop, JumpBody, Blow, Idle and Tail. The same
		/// effect can be listed more than once for one motion, each time with its own start value.
		/// For example, Taleslap_down in table 2 has three Splash rows at 64, 131 and 196. Each
		/// such row is a separate entry, not a repeat count.
		/// </summary>
		public eWhaleEffect effect_id;	//表示するエフェクトID
		/// <summary>
		/// A float in the same unit as end_frame. In the table these values run from 0 (the Idle,
		/// Rise and Dive rows that start at once) up to 432 (the last Flipper Splash). Rows are not
		/// kept in start order: table 2's Pecslap lists 228 before 120. Code that needs time order
		/// must compare the values itself rather than rely on array position.
		/// </summary>
		public float start_frame;					//モーション開始からのエフェクトを表示する開始までの時間
		/// <summary>
		/// Finite values in the table lie after their start. For example, table 0's Breach_back
		/// JumpBody runs from 22 to 49, a span of 27. Tables 9 and 23 write some ends as int
		/// literals (290); the float parameter accepts these through implicit int-to-float
		/// conversion, so 290 and 290f store the same value.
		/// </summary>
		public float end_frame;						//モーション開始からのエフェクトを自動停止する時間（停止しない場合は-１を設定）
		/// <summary>
		/// Stored exactly as written, with no trimming or case change here. The names differ
		/// between tables. Table 4 uses shippo_01, shippo_03 and L_munabire_02, while tables 2, 7,
		/// 13, 17 and 18 use shippo01, and several of those also use hijiL and hijiR. A row copied
		/// from one type's table into another keeps its original spelling.
		/// </summary>
		public string node_name;				//エフェクトを付けるボーン名
		/// <summary>
		/// Chosen per row, not per effect kind. In table 0, the Blow row under the Blow motion has
		/// true here, while the Blow rows under Idle, Rise and Arch have false. Splash rows in the
		/// table carry true, and JumpBody rows mostly carry false, but table 4's Breach_back
		/// JumpBody carries true.
		/// </summary>
		public bool is_water;						//モデルのルートにつけるか
		/// <summary>
		/// Independent of is_water. Splash rows in the table carry false, and Idle and Tail rows
		/// carry true. Spayhop is mixed: in table 0 it is false under Breach_back but true under
		/// Spyhop. The same motion and effect can also differ between types: Breach_belly Spayhop
		/// is true in tables 9 and 15 but false in tables 20, 22 and 23.
		/// </summary>
		public bool is_follow;						//follow属性

		/// <summary>
		/// The parameters are positional and follow the column order of the table rows: motion,
		/// effect, start, end, node, then the two flags. Since st and ed are both float and w and f
		/// are both bool, swapping either pair still compiles. Writing (5.0f, 44f) as (44f, 5.0f),
		/// for example, would store an end before its start. No argument is checked, so a null
		/// node, an end of -1 or an end below the start are all stored as given.
		/// </summary>
		public EffectInfo(eWhaleMotion mtn, eWhaleEffect eff, float st, float ed, string node, bool w, bool f)
		{
			// Copied as is. Enum parameters are not range-checked, so an undefined numeric value
			// would also be stored.
			mtn_id = mtn;
			// Stored without any lookup. Whether the effect makes sense for this whale type is
			// decided only by which table row passes it.
			effect_id = eff;
			// Zero is a legal start and is used by the Idle, Rise and Dive rows.
			start_frame = st;
			// The -1 sentinel passes through unchanged. It is kept as an ordinary float rather
			// than turned into a flag, so anything reading end_frame has to test for -1 itself.
			end_frame = ed;
			// Keeps the string reference. C# strings are immutable, so nothing done elsewhere can
			// alter the stored name.
			node_name = node;
			// A plain bool with nothing derived from it, so reassigning this field later needs no
			// other update.
			is_water = w;
			// After this assignment every field is set. This is the class's only constructor, so
			// construction never leaves an EffectInfo partly filled.
			is_follow = f;
		}
	}

	//クジラタイプ別データ
	static public EffectInfo[] GetEffectInfo(eWhaleType whale_type)
	{
		// Casts the type to int and uses it directly as the outer index, so the order of the 24
		// inner arrays (0 to 23) must match the numeric values of eWhaleType. For example, value 2
		// returns the table whose first row is a Breach_back Splash starting at 50 on Reference. A
		// value below 0 or above 23 throws IndexOutOfRangeException, and there is no fallback
		// table. The returned array is the stored instance, not a copy, so writing to its elements
		// or to their fields changes what later calls for that type return. Every current table
		// has at least ten rows, so the result is never empty.
		return g_EffectList[(int)whale_type];
	}

	//エフェクト情報
	static EffectInfo[][] g_EffectList = new EffectInfo[][]
	{
		//０：ザトウクジラ
		new EffectInfo[] {
			//Breach_Back
			new EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,			42.0f, -1.0f,			"mune",					true,	false ),
			new EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,			5.0f, -1.0f,			"Reference",			true,	false ),
			new EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,		22.0f, 49.0f,			"mune",					false,	true ),
			
			//Breach_Belly
			new EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		   	5.0f, -1.0f,			"Reference",			true,	false ),
			new EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		   55.0f, -1.0f,			"mune",					true,	false ),
			new EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,		5.0f, 44.0f,			"mune",					false,	true ),
			
			//Breach_Side
			new EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		   	5.0f, -1.0f,			"koshi",			true,	false ),
			new EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		  43.0f, -1.0f,			"koshi",			true,	false ),
			new EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,		5.0f, 40.0f,			"mune",				false,	true ),
			
			//Breach_Spin
			new EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		   	5.0f, -1.0f,			"koshi",			true,	false ),
			new EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		  35.0f, -1.0f,			"koshi",			true,	false ),
			new EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,		7.0f, 25.0f,			"mune",				false,	true ),
			
			//Spyhop
			new EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		   20.0f, 210f,			"mune",				true,	true ),

			//Arch
			new EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Spayhop,			10.0f, 150f,			"koshi",			true,	true ),

			//Blow
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Spayhop,			10.0f, 170f,			"koshi",			true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Blow,				60.0f, -1f,			"atama",			true,	true ),
			
			//Jump_front
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Spayhop,		5.0f, -1.0f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.JumpBody,	10.0f, -1.0f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Splash,	   49.0f, -1.0f,			"atama",			true,	false ),
			
			//Jump_front_spin
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Spayhop,		5.0f, -1.0f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.JumpBody,	8.0f, 30.0f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Splash,	   37.0f, -1.0f,			"atama",			true,	false ),
		
			//Porpoise
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Splash,	   26.0f, -1.0f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Spayhop,		10.0f, -1.0f,			"atama",			true,	false ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,			0.0f, -1.0f,			"atama",			true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,			40.0f, -1.0f,			"atama",			false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,			40.0f, -1.0f,			"atama",			false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1.0f,			"atama",			false,	true ),

		},

		//１：ナガスクジラ
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  42.0f, -1f,			"mune",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  22.0f, 49f,			"mune",					false,	true ),
			
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		55.0f, -1f,			"mune",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,		 5.0f, 44f,			"mune",					false,	true ),
			
			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		43.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	 5.0f, 40f,			"mune",				false,	true ),
			
			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		35.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	 7.0f, 25f,			"mune",				false,	true ),
			
			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 20.0f, 210f,			"mune",				true,	true ),

			//Arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Spayhop,			10.0f, 150f,			"koshi",			true,	true ),

			//Blow
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Spayhop,			10.0f, 170f,			"koshi",			true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Blow,				60.0f, -1f,			"atama",			true,	true ),
			
			//Jump_front
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.JumpBody,	10.0f, -1f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Splash,	   49.0f, -1f,			"atama",			true,	false ),
			
			//Jump_front_spin
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.JumpBody,		8.0f, 30f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Splash,		   37.0f, -1f,			"atama",			true,	false ),

			//Porpoise
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Splash,		  26.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Spayhop,		10.0f, -1f,			"atama",			true,	false ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",			true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

		},
		
		//２：ツノシロワホエゴロッパ
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  50.0f, -1f,			"Reference",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 8.0f, 40f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  10.0f, 63f,			"koshi",					false,	true ),

			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		 46.0f, -1f,			"Reference",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 4.0f, 25f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	   5.0f, 53f,			"koshi",					false,	true ),

			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		  52.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		10.0f, 30f,			"Reference",				true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	10.0f, 58f,			"mune02",					false,	true ),

			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		  57.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 3.0f, 32f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	  3.0f, 70f,			"atama",					false,	true ),
			
			//Flipper
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  131.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  234.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  250.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  324.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  336.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  412.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  432.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Spayhop,		50.0f, 440f,			"mune02",					true,	true ),

			//Pecslap
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 228.0f, -1f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 120.0f, -1f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Spayhop,		23.0f, 230f,			"Reference",				true,	true ),

			//Taleslap_down
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	  64.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 131.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 196.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Spayhop,	  23.0f, 238f,			"koshi02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Tail,		  23.0f, 238f,			"shippo01",					false,	true ),

			//Taleslap_up
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,			46.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  101.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  158.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  215.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Spayhop,		 10.0f, 216f,			"koshi02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Tail,			 10.0f, 216f,			"shippo01",					false,	true ),

			//Peduncle
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		  70.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 127.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 180.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 236.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Spayhop,		17.0f, 234f,			"Reference",				true,	true ),

			//Headslap
			new EffectDB.EffectInfo( eWhaleMotion.Headslap, eWhaleEffect.Splash,		  53.0f, -1f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Headslap, eWhaleEffect.Spayhop,		 7.0f, 50f,			"mune02",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Headslap, eWhaleEffect.JumpBody,	  7.0f, 76f,			"koshi",					false,	true ),

			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		  28.0f, 215f,			"Reference",				true,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Idle,			10.0f, 160f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Tail,		   100.0f, 187f,			"shippo01",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Idle,		   10.0f, 160f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Tail,		  100.0f, 187f,			"shippo01",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 130f,			"Reference",				true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

		},

		//３：ミンククジラ
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  42.0f, -1f,			"mune",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  22.0f, 49f,			"mune",					false,	true ),
			
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		55.0f, -1f,			"mune",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,		 5.0f, 44f,			"mune",					false,	true ),
			
			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		43.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	 5.0f, 40f,			"mune",				false,	true ),
			
			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		35.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	 7.0f, 25f,			"mune",				false,	true ),
			
			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 20.0f, 210f,			"mune",				true,	true ),

			//Arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Spayhop,			10.0f, 150f,			"koshi",			true,	true ),

			//Blow
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Spayhop,			10.0f, 170f,			"koshi",			true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Blow,				60.0f, -1f,			"atama",			true,	true ),
			
			//Jump_front
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.JumpBody,	10.0f, -1f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Splash,	   49.0f, -1f,			"atama",			true,	false ),
			
			//Jump_front_spin
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.JumpBody,		8.0f, 30f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Splash,		   37.0f, -1f,			"atama",			true,	false ),

			//Porpoise
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Splash,		  26.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Spayhop,		10.0f, -1f,			"atama",			true,	false ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",			true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

		},
		
		//４：ナンダンクジラ
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	 17.0f, 40f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  44.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 5.0f, 50f,			"atama",					true,	false ),

			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	 15.0f, 45f,			"mune",						false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		 45.0f, -1f,			"mune",						true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 5.0f, 50f,			"atama",					true,	false ),

			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	 15.0f, -1f,			"atama",					false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		  40.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 4.0f, 50f,			"atama",					true,	false ),

			//Pecslap
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		  54.0f, -1f,			"L_munabire_02",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 137.0f, -1f,			"L_munabire_02",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 202.0f, -1f,			"L_munabire_02",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Idle,		   5.0f, 52f,			"Reference",				true,	true ),

			//Taleslap_down
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Idle,		   1.0f, 261f,			"koshi",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 120.0f, -1f,			"shippo_03",				true,	false ),

			//Taleslap_up
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Idle,		   5.0f, -1f,			"atama",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  90.0f, -1f,			"shippo_01",				true,	false ),
			

			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		  20.0f, 210f,			"mune",						true,	true ),

			//Arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 100f,			"atama",					true,	true ),

			//Blow
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Idle,				10.0f, 100f,			"koshi",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Blow,				60.0f, -1f,			"atama",					true,	true ),


			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Idle,				40.0f, -1f,			"koshi",					true,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

		},
		
		//５：ヒゲクジラ
		new EffectDB.EffectInfo[] {
			//Leap_s
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.Splash,		   32.0f, -1f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.Spayhop,		   2.0f, 20f,			"koshi",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.JumpBody,		2.0f, 38f,			"mune01",				false,	true ),
			
			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 7.0f, 170f,			"Reference",			true,	true ),

			//Swim
			new EffectDB.EffectInfo( eWhaleMotion.Swim, eWhaleEffect.Idle,			 1.0f, -1f,			"koshi",				true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",				true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",				false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
			
			//dive
			new EffectDB.EffectInfo( eWhaleMotion.Dive, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
		},

	
		//６：セミクジラ
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  42.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  22.0f, 49f,			"mune",				false,	true ),
			
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		55.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,		 5.0f, 44f,			"mune",				false,	true ),
			
			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		43.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	 5.0f, 40f,			"mune",				false,	true ),
			
			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		35.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	 7.0f, 25f,			"mune",				false,	true ),
			
			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 20.0f, 210f,			"mune",				true,	true ),

			//Arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Spayhop,			10.0f, 150f,			"koshi",			true,	true ),

			//Blow
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Spayhop,			10.0f, 170f,			"koshi",			true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Blow,				60.0f, -1f,			"atama",			true,	true ),
			
			//Jump_front
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.JumpBody,	10.0f, -1f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Splash,	   49.0f, -1f,			"atama",			true,	false ),
			
			//Jump_front_spin
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.JumpBody,		8.0f, 30f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Splash,		   37.0f, -1f,			"atama",			true,	false ),
		
			//Porpoise
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Splash,		  26.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Spayhop,		10.0f, -1f,			"atama",			true,	false ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",			true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

		},

		//７
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  50.0f, -1f,			"Reference",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 8.0f, 40f,			"mune01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  10.0f, 63f,			"koshi",					false,	true ),

			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		 46.0f, -1f,			"Reference",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 4.0f, 25f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	   5.0f, 53f,			"koshi",					false,	true ),

			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		  52.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		10.0f, 30f,			"Reference",				true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	10.0f, 58f,			"mune02",					false,	true ),

			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		  57.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 3.0f, 32f,			"atama",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	  3.0f, 70f,			"atama",					false,	true ),

			//Taleslap_down
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	  64.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 131.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 196.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Spayhop,	  23.0f, 238f,			"koshi02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Tail,		  23.0f, 238f,			"shippo01",					false,	true ),

			//Taleslap_up
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,			46.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  101.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  158.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  215.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Spayhop,		 10.0f, 216f,			"koshi02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Tail,			 10.0f, 216f,			"shippo01",					false,	true ),

			//Peduncle
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		  70.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 127.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 180.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 236.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Spayhop,		17.0f, 234f,			"Reference",				true,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Idle,			10.0f, 160f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Tail,		   100.0f, 187f,			"shippo01",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Idle,		   10.0f, 160f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Tail,		  100.0f, 187f,			"shippo01",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 130f,			"Reference",				true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

		},

		//８
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  42.0f, -1f,			"mune",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  22.0f, 49f,			"mune",					false,	true ),
			
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		55.0f, -1f,			"mune",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,		 5.0f, 44f,			"mune",					false,	true ),
			
			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		43.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	 5.0f, 40f,			"mune",				false,	true ),
			
			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		35.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	 7.0f, 25f,			"mune",				false,	true ),
			
			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 20.0f, 210f,			"mune",				true,	true ),

			//Arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Spayhop,			10.0f, 150f,			"koshi",			true,	true ),

			//Blow
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Spayhop,			10.0f, 170f,			"koshi",			true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Blow,				60.0f, -1f,			"atama",			true,	true ),
			
			//Jump_front
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.JumpBody,	10.0f, -1f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Splash,	   49.0f, -1f,			"atama",			true,	false ),
			
			//Jump_front_spin
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.JumpBody,		8.0f, 30f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Splash,		   37.0f, -1f,			"atama",			true,	false ),

			//Porpoise
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Splash,		  26.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Spayhop,		10.0f, -1f,			"atama",			true,	false ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",			true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

		},

		//９
		new EffectDB.EffectInfo[] {
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		  60.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		15.0f, 70f,			"mune01",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	   5.0f, 80f,			"mune02",					false,	true ),

			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 28.0f, 215f,			"Reference",					true,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Idle,		   10.0f, 255f,			"Reference",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Tail,		  190.0f, 290,			"shippo01",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 200f,			"Reference",					true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
			
			//dive
			new EffectDB.EffectInfo( eWhaleMotion.Dive, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
		},

		//10
		new EffectDB.EffectInfo[] {
			//Leap_s
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.Splash,		   32.0f, -1f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.Spayhop,		   2.0f, 20f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.JumpBody,		2.0f, 38f,			"mune01",				false,	true ),
			
			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 7.0f, 170f,			"Reference",			true,	true ),

			//Swim
			new EffectDB.EffectInfo( eWhaleMotion.Swim, eWhaleEffect.Idle,			 1.0f, -1f,			"koshi",				true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",				true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",				false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
			
			//dive
			new EffectDB.EffectInfo( eWhaleMotion.Dive, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
		},

		//11
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  42.0f, -1f,			"mune",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  22.0f, 49f,			"mune",					false,	true ),
			
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		55.0f, -1f,			"mune",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,		 5.0f, 44f,			"mune",					false,	true ),
			
			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		43.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	 5.0f, 40f,			"mune",				false,	true ),
			
			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		35.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	 7.0f, 25f,			"mune",				false,	true ),
			
			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 20.0f, 210f,			"mune",				true,	true ),

			//Arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Spayhop,			10.0f, 150f,			"koshi",			true,	true ),

			//Blow
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Spayhop,			10.0f, 170f,			"koshi",			true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Blow,				60.0f, -1f,			"atama",			true,	true ),
			
			//Jump_front
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.JumpBody,	10.0f, -1f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Splash,	   49.0f, -1f,			"atama",			true,	false ),
			
			//Jump_front_spin
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.JumpBody,		8.0f, 30f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Splash,		   37.0f, -1f,			"atama",			true,	false ),

			//Porpoise
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Splash,		  26.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Spayhop,		10.0f, -1f,			"atama",			true,	false ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",			true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

		},

		//12
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  47.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 3.0f, 10f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  3.0f, 56f,			"mune02",					false,	true ),

			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		 46.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		10.0f, 18f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	  10.0f, 51f,			"mune02",					false,	true ),

			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		  40.0f, -1f,			"atama",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 1.0f, 9f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	  3.0f, 50f,			"mune02",					false,	true ),
			
			//Leap_s
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.Splash,			23.0f, -1f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.Spayhop,		   2.0f, 20f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.JumpBody,		2.0f, 38f,			"mune02",				false,	true ),
			
			//Leap_l
			new EffectDB.EffectInfo( eWhaleMotion.Leap_l, eWhaleEffect.Splash,			39.0f, -1f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_l, eWhaleEffect.Spayhop,		 1.0f, 10f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_l, eWhaleEffect.JumpBody,		1.0f, 49f,			"mune02",				false,	true ),

			//Pecslap
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		  73.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 104.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 133.0f, -1f,			"hijiR", 					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Idle,		 	10.0f, 150f,			"mune02",					true,	true ),

			//Taleslap_down			  
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	  52.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 103.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 142.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 183.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Spayhop,	  17.0f, 185f,			"Reference",				true,	true ),

			//Sailing
			new EffectDB.EffectInfo( eWhaleMotion.Sailing, eWhaleEffect.Splash,			 160.0f, -1f,			"mune01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Sailing, eWhaleEffect.Spayhop,		  1.0f, 10f,			"Reference",				true,	true ),

			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		   7.0f, 215f,			"Reference",				true,	true ),

			//Swim
			new EffectDB.EffectInfo( eWhaleMotion.Swim, eWhaleEffect.Idle,				1.0f, -1f,			"Reference",				true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
			
			//dive
			new EffectDB.EffectInfo( eWhaleMotion.Dive, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
		},

		//13
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  50.0f, -1f,			"Reference",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 8.0f, 40f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  10.0f, 63f,			"koshi",					false,	true ),

			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		 46.0f, -1f,			"Reference",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 4.0f, 25f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	   5.0f, 53f,			"koshi",					false,	true ),

			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		  52.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		10.0f, 30f,			"Reference",				true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	10.0f, 58f,			"mune02",					false,	true ),

			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		  57.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 3.0f, 32f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	  3.0f, 70f,			"atama",					false,	true ),
			
			//Flipper
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  131.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  234.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  250.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  324.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  336.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  412.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  432.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Spayhop,		50.0f, 440f,			"mune02",					true,	true ),

			//Pecslap
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 228.0f, -1f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 120.0f, -1f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Spayhop,		23.0f, 230f,			"Reference",				true,	true ),

			//Taleslap_down
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	  64.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 131.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 196.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Spayhop,	  23.0f, 238f,			"koshi02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Tail,		  23.0f, 238f,			"shippo01",					false,	true ),

			//Taleslap_up
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,			46.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  101.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  158.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  215.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Spayhop,		 10.0f, 216f,			"koshi02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Tail,			 10.0f, 216f,			"shippo01",					false,	true ),

			//Peduncle
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		  70.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 127.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 180.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 236.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Spayhop,		17.0f, 234f,			"Reference",				true,	true ),

			//Sailing
			new EffectDB.EffectInfo( eWhaleMotion.Sailing, eWhaleEffect.Spayhop,		 20.0f, 270f,			"Reference",				true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Sailing, eWhaleEffect.Tail,			 50.0f, 200f,			"shippo01",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Idle,			10.0f, 160f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Tail,		   100.0f, 187f,			"shippo01",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Idle,		   10.0f, 160f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Tail,		  100.0f, 187f,			"shippo01",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 130f,			"Reference",				true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

		},

		//14
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  47.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 3.0f, 10f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  3.0f, 56f,			"mune02",					false,	true ),

			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		 46.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		10.0f, 18f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	  10.0f, 51f,			"mune02",					false,	true ),

			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		  40.0f, -1f,			"atama",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 1.0f, 9f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	  3.0f, 50f,			"mune02",					false,	true ),
			
			//Leap_s
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.Splash,			23.0f, -1f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.Spayhop,		   2.0f, 20f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_s, eWhaleEffect.JumpBody,		2.0f, 38f,			"mune02",				false,	true ),
			
			//Leap_l
			new EffectDB.EffectInfo( eWhaleMotion.Leap_l, eWhaleEffect.Splash,			39.0f, -1f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_l, eWhaleEffect.Spayhop,		 1.0f, 10f,			"atama",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Leap_l, eWhaleEffect.JumpBody,		1.0f, 49f,			"mune02",				false,	true ),

			//Pecslap
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		  73.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 104.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 133.0f, -1f,			"hijiR", 					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Idle,		 	10.0f, 150f,			"mune02",					true,	true ),

			//Taleslap_down
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	  52.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 103.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 142.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 183.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Spayhop,	  17.0f, 185f,			"Reference",				true,	true ),

			//Sailing
			new EffectDB.EffectInfo( eWhaleMotion.Sailing, eWhaleEffect.Splash,			 160.0f, -1f,			"mune01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Sailing, eWhaleEffect.Spayhop,		  1.0f, 10f,			"Reference",				true,	true ),

			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		   7.0f, 215f,			"Reference",				true,	true ),

			//Swim
			new EffectDB.EffectInfo( eWhaleMotion.Swim, eWhaleEffect.Idle,				1.0f, -1f,			"Reference",				true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
			
			//dive
			new EffectDB.EffectInfo( eWhaleMotion.Dive, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
		},

		//15
		new EffectDB.EffectInfo[] {
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		  60.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		15.0f, 70f,			"mune01",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	   5.0f, 80f,			"mune02",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Idle,		   10.0f, 255f,			"Reference",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Tail,		  190.0f, 290f,			"shippo01",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Idle,		   10.0f, 255f,			"Reference",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Tail,		  190.0f, 290f,			"shippo01",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 200f,			"Reference",					true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
			
			//dive
			new EffectDB.EffectInfo( eWhaleMotion.Dive, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
		},

		//16
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  42.0f, -1f,			"mune",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  22.0f, 49f,			"mune",					false,	true ),
			
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		55.0f, -1f,			"mune",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,		 5.0f, 44f,			"mune",					false,	true ),
			
			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		43.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	 5.0f, 40f,			"mune",				false,	true ),
			
			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		35.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	 7.0f, 25f,			"mune",				false,	true ),
			
			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 20.0f, 210f,			"mune",				true,	true ),

			//Arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Spayhop,			10.0f, 150f,			"koshi",			true,	true ),

			//Blow
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Spayhop,			10.0f, 170f,			"koshi",			true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Blow,				60.0f, -1f,			"atama",			true,	true ),
			
			//Jump_front
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.JumpBody,	10.0f, -1f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Splash,	   49.0f, -1f,			"atama",			true,	false ),
			
			//Jump_front_spin
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.JumpBody,		8.0f, 30f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Splash,		   37.0f, -1f,			"atama",			true,	false ),

			//Porpoise
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Splash,		  26.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Spayhop,		10.0f, -1f,			"atama",			true,	false ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",			true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

		},

		//17
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  50.0f, -1f,			"Reference",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 8.0f, 40f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  10.0f, 63f,			"koshi",					false,	true ),

			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		 46.0f, -1f,			"Reference",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 4.0f, 25f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	   5.0f, 53f,			"koshi",					false,	true ),

			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		  52.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		10.0f, 30f,			"Reference",				true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	10.0f, 58f,			"mune02",					false,	true ),

			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		  57.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 3.0f, 32f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	  3.0f, 70f,			"atama",					false,	true ),
			
			//Flipper
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  131.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  234.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  250.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  324.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  336.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  412.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  432.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Spayhop,		50.0f, 440f,			"mune02",					true,	true ),

			//Pecslap
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 228.0f, -1f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 120.0f, -1f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Spayhop,		23.0f, 230f,			"Reference",				true,	true ),

			//Taleslap_down
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	  64.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 131.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 196.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Spayhop,	  23.0f, 238f,			"koshi02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Tail,		  23.0f, 238f,			"shippo01",					false,	true ),

			//Taleslap_up
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,			46.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  101.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  158.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  215.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Spayhop,		 10.0f, 216f,			"koshi02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Tail,			 10.0f, 216f,			"shippo01",					false,	true ),

			//Peduncle
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		  70.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 127.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 180.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 236.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Spayhop,		17.0f, 234f,			"Reference",				true,	true ),

			//Headslap
			new EffectDB.EffectInfo( eWhaleMotion.Headslap, eWhaleEffect.Splash,		  53.0f, -1f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Headslap, eWhaleEffect.Spayhop,		 7.0f, 50f,			"mune02",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Headslap, eWhaleEffect.JumpBody,	  7.0f, 76f,			"koshi",					false,	true ),

			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		  28.0f, 215f,			"Reference",				true,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Idle,			10.0f, 160f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Tail,		   100.0f, 187f,			"shippo01",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Idle,		   10.0f, 160f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Tail,		  100.0f, 187f,			"shippo01",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 130f,			"Reference",				true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

		},
		
		//18
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  50.0f, -1f,			"Reference",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 8.0f, 40f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  10.0f, 63f,			"koshi",					false,	true ),

			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		 46.0f, -1f,			"Reference",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 4.0f, 25f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	   5.0f, 53f,			"koshi",					false,	true ),

			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		  52.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		10.0f, 30f,			"Reference",				true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	10.0f, 58f,			"mune02",					false,	true ),

			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		  57.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 3.0f, 32f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	  3.0f, 70f,			"atama",					false,	true ),
			
			//Flipper
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  131.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  234.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  250.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  324.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  336.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  412.0f, -1f,			"hijiR",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Splash,	  432.0f, -1f,			"hijiL",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Flipper, eWhaleEffect.Spayhop,		50.0f, 440f,			"mune02",					true,	true ),

			//Pecslap
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 228.0f, -1f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Splash,		 120.0f, -1f,			"mune02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Pecslap, eWhaleEffect.Spayhop,		23.0f, 230f,			"mune02",					true,	true ),

			//Taleslap_down
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	  64.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 131.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Splash,	 196.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Spayhop,	  23.0f, 238f,			"koshi02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_down, eWhaleEffect.Tail,		  23.0f, 238f,			"shippo01",					false,	true ),

			//Taleslap_up
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,			46.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  101.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  158.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Splash,		  215.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Spayhop,		 10.0f, 216f,			"koshi02",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Taleslap_up, eWhaleEffect.Tail,			 10.0f, 216f,			"shippo01",					false,	true ),

			//Peduncle
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		  70.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 127.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 180.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Splash,		 236.0f, -1f,			"shippo01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Peduncle, eWhaleEffect.Spayhop,		17.0f, 234f,			"Reference",				true,	true ),

			//Sailing
			new EffectDB.EffectInfo( eWhaleMotion.Sailing, eWhaleEffect.Spayhop,		 20.0f, 270f,			"Reference",				true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Sailing, eWhaleEffect.Tail,			 50.0f, 200f,			"shippo01",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Idle,			10.0f, 160f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Tail,		   100.0f, 187f,			"shippo01",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Idle,		   10.0f, 160f,			"atama",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Tail,		  100.0f, 187f,			"shippo01",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 130f,			"Reference",				true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

		},

		//19
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  42.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  22.0f, 49f,			"mune",				false,	true ),
			
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		55.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,		 5.0f, 44f,			"mune",				false,	true ),
			
			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		43.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	 5.0f, 40f,			"mune",				false,	true ),
			
			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		35.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	 7.0f, 25f,			"mune",				false,	true ),
			
			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 20.0f, 210f,			"mune",				true,	true ),

			//Arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Spayhop,			10.0f, 150f,			"koshi",			true,	true ),

			//Blow
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Spayhop,			10.0f, 170f,			"koshi",			true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Blow,				60.0f, -1f,			"atama",			true,	true ),
			
			//Jump_front
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.JumpBody,	10.0f, -1f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Splash,	   49.0f, -1f,			"atama",			true,	false ),
			
			//Jump_front_spin
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.JumpBody,		8.0f, 30f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Splash,		   37.0f, -1f,			"atama",			true,	false ),

			//Porpoise
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Splash,		  26.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Spayhop,		10.0f, -1f,			"atama",			true,	false ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",			true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

		},

		//20
		new EffectDB.EffectInfo[] {
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		  60.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		15.0f, 70f,			"mune01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	   5.0f, 80f,			"mune02",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Idle,		   10.0f, 255f,			"Reference",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Tail,		  190.0f, 290f,			"shippo01",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Idle,		   10.0f, 255f,			"Reference",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Tail,		  190.0f, 290f,			"shippo01",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 200f,			"Reference",					true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
			
			//dive
			new EffectDB.EffectInfo( eWhaleMotion.Dive, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
		},

		//21
		new EffectDB.EffectInfo[] {
			//Breach_Back
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Splash,		  42.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_back, eWhaleEffect.JumpBody,	  22.0f, 49f,			"mune",				false,	true ),
			
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		 5.0f, -1f,			"Reference",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		55.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,		 5.0f, 44f,			"mune",				false,	true ),
			
			//Breach_Side
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.Splash,		43.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_side, eWhaleEffect.JumpBody,	 5.0f, 40f,			"mune",				false,	true ),
			
			//Breach_Spin
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Spayhop,		 5.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.Splash,		35.0f, -1f,			"koshi",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_spin, eWhaleEffect.JumpBody,	 7.0f, 25f,			"mune",				false,	true ),
			
			//Spyhop
			new EffectDB.EffectInfo( eWhaleMotion.Spyhop, eWhaleEffect.Spayhop,		 20.0f, 210f,			"mune",				true,	true ),

			//Arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Spayhop,			10.0f, 150f,			"koshi",			true,	true ),

			//Blow
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Spayhop,			10.0f, 170f,			"koshi",			true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Blow, eWhaleEffect.Blow,				60.0f, -1f,			"atama",			true,	true ),
			
			//Jump_front
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.JumpBody,	10.0f, -1f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front, eWhaleEffect.Splash,	   49.0f, -1f,			"atama",			true,	false ),
			
			//Jump_front_spin
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Spayhop,		5.0f, -1f,			"atama",			true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.JumpBody,		8.0f, 30f,			"mune",				false,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Jump_front_spin, eWhaleEffect.Splash,		   37.0f, -1f,			"atama",			true,	false ),

			//Porpoise
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Splash,		  26.0f, -1f,			"mune",				true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Porpoise, eWhaleEffect.Spayhop,		10.0f, -1f,			"atama",			true,	false ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",			true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",			false,	true ),

		},

		//22
		new EffectDB.EffectInfo[] {
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		  60.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		15.0f, 70f,			"mune01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	   5.0f, 80f,			"mune02",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Idle,		   10.0f, 255f,			"Reference",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Tail,		  190.0f, 290f,			"shippo01",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Idle,		   10.0f, 255f,			"Reference",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Tail,		  190.0f, 290f,			"shippo01",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 200f,			"Reference",					true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
			
			//dive
			new EffectDB.EffectInfo( eWhaleMotion.Dive, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
		},

		//23
		new EffectDB.EffectInfo[] {
			//Breach_Belly
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Splash,		  60.0f, -1f,			"koshi",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.Spayhop,		15.0f, 70f,			"mune01",					true,	false ),
			new EffectDB.EffectInfo( eWhaleMotion.Breach_belly, eWhaleEffect.JumpBody,	   5.0f, 80f,			"mune02",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Idle,		   10.0f, 255f,			"Reference",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Tail,		  190.0f, 290,			"shippo01",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Idle,		   10.0f, 255f,			"Reference",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Tail,		  190.0f, 290,			"shippo01",					false,	true ),

			//Arch_long
			new EffectDB.EffectInfo( eWhaleMotion.Arch_long, eWhaleEffect.Spayhop,		  5.0f, 255f,			"Reference",					true,	true ),
			new EffectDB.EffectInfo( eWhaleMotion.Arch_long, eWhaleEffect.Tail,		  215.0f, 350f,			"shippo01",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Idle,				10.0f, 200f,			"Reference",					true,	true ),

			//Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Idle,				0.0f, -1f,			"atama",					true,	true ),

			//Blow_Idle
			new EffectDB.EffectInfo( eWhaleMotion.Idle, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//arch
			new EffectDB.EffectInfo( eWhaleMotion.Arch, eWhaleEffect.Blow,				40.0f, -1f,			"atama",					false,	true ),

			//Arch_Down
			new EffectDB.EffectInfo( eWhaleMotion.Arch_down, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//Arch_Up
			new EffectDB.EffectInfo( eWhaleMotion.Arch_up, eWhaleEffect.Blow,			40.0f, -1f,			"atama",					false,	true ),

			//rise
			new EffectDB.EffectInfo( eWhaleMotion.Rise, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
			
			//dive
			new EffectDB.EffectInfo( eWhaleMotion.Dive, eWhaleEffect.Idle,				 0.0f, -1f,			"Reference",					true,	true ),
		},
	};
}
