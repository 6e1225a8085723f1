/*
 * Plays background music, sound effects, positioned sounds, clock-direction calls and species
 * calls through AudioSources kept under one GameObject that persists across scenes. Every play
 * call goes through Instance(), which builds that object on first use. Its Awake stores the
 * component in s_Instance and creates a listener, three dedicated sources and eight shared
 * channels. Clips load from Resources under "Sound/" on each play, and a missing clip only stops
 * the source it was meant for. StopBGM, StopVoice and IsPlayVoice test s_Instance directly, so
 * they never create the object.
 */
using UnityEngine;

//************************************************************
//! @brief	サウンド管理
//! 	BGM・SE・3D音・方向コール・鳴き声を鳴らす。
//! 	音源は初回の再生で作られ、シーンを跨いで残る。
//! 	Resources に無いクリップは何も鳴らさない。
//************************************************************
public class SoundManage : MonoBehaviour
{
	//! @brief	BGM
	public enum eBGM
	{
		Sea01,
	}

	//! @brief	3D音
	public enum e3D
	{
		Whale_Blow,
		Whale_Splash_L,
		Whale_Splash_S,
		Whale_Splash_SS1,
		Whale_Splash_SS2,
	}

	//! @brief	鳴き声（eWhaleType と同じ並び）
	public enum eVoice
	{
		Bottlenose,
		Common,
		Humpback,
		Whitesided,
		Orca,
		Beluga,
		Spotted,
		Sperm,
		Risso,
		Mink,
		Narwhal,
		Dusty,
		Pilot_s,
		Bowhead,
		Falsekw,
		Sei,
		Commerson,
		Gray,
		Southernright,
		Semi,
		Fin,
		Hectors,
		Bryde,
		Blue,
	}

	//! @brief	クリップのパス
	const string			g_SoundPath		= "Sound/{0}";
	/// <summary>
	/// Indexed by eBGM, so this array must keep the enum's order.
	/// </summary>
	static readonly string[]	g_BGMName	= { "BGM_Sea01" };
	/// <summary>
	/// Indexed by e3D; the order must match that enum.
	/// </summary>
	static readonly string[]	g_3DName	= { "Whale_Blow", "Whale_Splash_L", "Whale_Splash_S", "Whale_Splash_SS1", "Whale_Splash_SS2" };
	const string			g_SE_MenuBack	= "SE_MenuBack";
	const string			g_SE_MenuCancel	= "SE_MenuCancel";
	const string			g_SE_MenuDecide	= "SE_MenuDecide";
	const string			g_SE_Shutter	= "SE_Shutter";
	const string			g_SE_Point		= "SE_Point";
	//! @brief	方向コール：時計の向き 1..12 時
	const string			g_DirName		= "Dir_{0:00}";
	//! @brief	鳴き声：種の名前
	const string			g_VoiceName		= "Voice_{0}";

	//! @brief	SE・3D音の同時発音数
	const int				g_Channel_Max	= 8;

	private AudioSource		m_BGM;			//!< BGM
	private AudioSource		m_Dir;			//!< 方向コール
	private AudioSource		m_Voice;		//!< 鳴き声
	private AudioSource[]	m_Channel;		//!< SE・3D音
	private Transform		m_Listener;		//!< リスナー

	/// <summary>
	/// Set only in Awake, and null until the first call that goes through Instance.
	/// </summary>
	private static SoundManage	s_Instance = null;

	//! @brief	BGM再生（同じ曲が鳴っていればそのまま）
	public static void PlayBGM(eBGM bgm)
	{
		Instance().playBGM(bgm);
	}

	//! @brief	BGM停止
	public static void StopBGM()
	{
		if (null != s_Instance)
		{
			s_Instance.m_BGM.Stop();
		}
	}

	//! @brief	SE：戻る
	public static void SE_MenuBack()
	{
		Instance().play(g_SE_MenuBack, null);
	}

	//! @brief	SE：キャンセル
	public static void SE_MenuCancel()
	{
		Instance().play(g_SE_MenuCancel, null);
	}

	//! @brief	SE：決定
	public static void SE_MenuDecide()
	{
		Instance().play(g_SE_MenuDecide, null);
	}

	//! @brief	SE：シャッター
	public static void SE_Shutter()
	{
		Instance().play(g_SE_Shutter, null);
	}

	//! @brief	SE：ポイント
	public static void SE_Point()
	{
		Instance().play(g_SE_Point, null);
	}

	//! @brief	3D音：オブジェクトの位置で鳴らす
	public static void Play3D(GameObject obj, e3D id)
	{
		Instance().play(g_3DName[(int)id], obj.transform);
	}

	//! @brief	方向コール（0..12、30°毎。0 と 12 は正面）
	//! 	コール中の次のコールは鳴らさない。
	public static void PlayDir(int dir)
	{
		SoundManage inst = Instance();
		// A direction call that is already playing is not cut off; the new request is dropped, not
		// queued.
		if (inst.m_Dir.isPlaying)
		{
			return;
		}
		// Both 0 and 12 become 12. For example, dir 3 loads "Dir_03", and dir -3 gives -3 % 12 =
		// -3, then 9.
		int hour = dir % 12;
		if (0 >= hour)
		{
			hour += 12;
		}
		inst.playSource(inst.m_Dir, string.Format(g_DirName, hour), false);
	}

	//! @brief	鳴き声があるか
	public static bool IsExistVoice(eVoice voice)
	{
		// Formatting an enum writes its member name, so Humpback looks for "Sound/Voice_Humpback".
		return null != LoadClip(string.Format(g_VoiceName, voice));
	}

	//! @brief	鳴き声再生中か
	public static bool IsPlayVoice()
	{
		return null != s_Instance && s_Instance.m_Voice.isPlaying;
	}

	//! @brief	鳴き声再生
	public static void PlayVoice(eVoice voice)
	{
		SoundManage inst = Instance();
		inst.playSource(inst.m_Voice, string.Format(g_VoiceName, voice), false);
	}

	//! @brief	鳴き声停止
	public static void StopVoice()
	{
		if (null != s_Instance)
		{
			s_Instance.m_Voice.Stop();
		}
	}

	//! @brief	リスナーの向き（カメラの向き）
	public static void SetListnerRot(Quaternion rot)
	{
		// The listener is a child of the manager, so only its rotation follows the camera; its
		// position is left as it is.
		Instance().m_Listener.rotation = rot;
	}

	//! @brief	インスタンス取得（無ければ作る）
	static SoundManage Instance()
	{
		if (null == s_Instance)
		{
			// AddComponent runs Awake at once, which sets s_Instance before this method returns
			// it.
			GameObject go = new GameObject("SoundManage");
			// Keeps the listener and all sources alive across scene loads.
			DontDestroyOnLoad(go);
			go.AddComponent<SoundManage>();
		}
		return s_Instance;
	}

	//! @brief	クリップ読み込み
	static AudioClip LoadClip(string name)
	{
		// The "as" cast gives null for a missing path or for an asset that is not an AudioClip.
		return Resources.Load(string.Format(g_SoundPath, name)) as AudioClip;
	}

	//! @brief	初期化：音源を作る（Instance だけが作る）
	void Awake()
	{
		s_Instance = this;

		GameObject listener = new GameObject("Listener");
		listener.transform.parent = transform;
		listener.AddComponent<AudioListener>();
		m_Listener = listener.transform;

		m_BGM	= CreateSource("BGM");
		m_Dir	= CreateSource("Dir");
		m_Voice	= CreateSource("Voice");
		m_Channel = new AudioSource[g_Channel_Max];
		for (int cnt = 0;cnt < g_Channel_Max;++cnt)
		{
			m_Channel[cnt] = CreateSource("Channel" + cnt);
		}
	}

	//! @brief	音源生成
	AudioSource CreateSource(string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = transform;
		return go.AddComponent<AudioSource>();
	}

	//! @brief	BGM再生
	void playBGM(eBGM bgm)
	{
		// A repeated request for the track already playing leaves it running instead of restarting
		// it.
		if (m_BGM.isPlaying && m_BGM.clip == LoadClip(g_BGMName[(int)bgm]))
		{
			return;
		}
		playSource(m_BGM, g_BGMName[(int)bgm], true);
	}

	//! @brief	音源にクリップを載せて鳴らす（クリップが無ければ止めるだけ）
	void playSource(AudioSource source, string name, bool loop)
	{
		// Stopping before the load means a missing clip still silences whatever the source was
		// playing.
		source.Stop();
		AudioClip clip = LoadClip(name);
		if (null == clip)
		{
			return;
		}
		source.clip = clip;
		source.loop = loop;
		source.Play();
	}

	//! @brief	SE・3D音：空きチャンネルで鳴らす（空きが無ければ最初のチャンネルを上書き）
	//! 	位置が無ければリスナーの位置（2D）、あればその位置（3D）。
	void play(string name, Transform at)
	{
		// If all eight channels are busy, channel 0 is cut off and reused.
		AudioSource source = m_Channel[0];
		for (int cnt = 0;cnt < g_Channel_Max;++cnt)
		{
			if (!m_Channel[cnt].isPlaying)
			{
				source = m_Channel[cnt];
				break;
			}
		}

		// Sound effects pass null and play at the listener's position; 3D sounds move the channel
		// to the object's position.
		source.transform.position = (null != at) ? at.position : m_Listener.position;
		playSource(source, name, false);
	}
}
