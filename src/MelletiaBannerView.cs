using UnityEngine;

/// <summary>
/// モバイル用のバナー広告を表示するメインクラス.
/// </summary>
public class MelletiaBannerView : MonoBehaviour
{
	/// <summary>
	/// バナー表示するポジションタイプ.
	/// </summary>
    public enum ePosType
    {
        TopLeft,
        TopCenter,
        TopRight,
		
        BottomLeft,
        BottomCenter,
        BottomRight,
    }

    /// <summary>
    /// iAd/AdMob/MelletiaAdのバナーサイズタイプ.
    /// </summary>
    public enum eSizeType
    {
        /// <summary>
        /// iAd:ポートレートサイズ.
        /// </summary>
        iAd_Portrait = 0,
        iAd_Landscape,

        /// <summary>
        /// AdMob:320x50サイズ.
        /// </summary>
		AdMob_320x50,
        /// <summary>
        /// AdMob:300x250サイズ.
        /// </summary>
		AdMob_300x250,
        /// <summary>
        /// AdMob:468x60サイズ.
        /// </summary>
		AdMob_468x60,
        /// <summary>
        /// AdMob:728x90サイズ.
        /// </summary>
		AdMob_728x90,
	
        /// <summary>
        /// MelletiaAd:320x50サイズ.
        /// </summary>
		MelletiaAd_320x50,
        /// <summary>
        /// MelletiaAd:728x90サイズ.
        /// </summary>
		MelletiaAd_728x90,
    }

    /// <summary>
    /// AdMobの状態取得用の列挙型。（IOS専用）
    /// </summary>
    private enum eAdmobIosState
    {
        /// <summary>
        /// バナー広告を受信できなかった.
        /// </summary>
		Failed,
        /// <summary>
        /// バナー広告を受信完了.
        /// </summary>
		Success,
        /// <summary>
        /// バナー広告のロード中.
        /// </summary>
        Load,
    }

    /// <summary>
    /// 表示中の広告の種類.
    /// </summary>
    private enum eState
    {
        iAd,
        AdMob,
        Melletia,
        None,
    }

    /// <summary>
    /// AdMob ドキュメントビュー IDを保持するメンバ変数。
    /// </summary>
	string m_AdMobPublisherID = null;
	
    /// <summary>
    /// バナー広告の状態
    /// </summary>
    private eState m_State = eState.None;

    /// <summary>
    /// バナー表示位置
    /// </summary>
    private ePosType m_PosType = ePosType.BottomCenter;
	
    /// <summary>
    /// AdMobのサイズ.
    /// </summary>
    private eSizeType m_SizeType_AdMob = eSizeType.AdMob_320x50;

    /// <summary>
    /// AdMobを作成済みか
    /// </summary>
	bool m_admob_create = false;
	/// <summary>
	/// バナーの高さ
	/// </summary>
	private int m_BannerHeightSize = 0;
	/// <summary>
	/// デバイスの回転情報の確認
	/// </summary>
    private UnityEngine.DeviceOrientation m_MelletiaDeviceOrientation;
    /// <summary>
    /// プロパの広告を表示を管理する。
    /// </summary>
    private MelletiaAd m_MelletiaAd = null;
    /// <summary>
    /// 広告の表示のタイマー
    /// </summary>
    private float m_ad_timer = 0.0f;
    /// <summary>
    /// 広告のリストのインデックス
    /// </summary>
    private int m_ad_idx = 0;

    /// <summary>
    /// バナー表示を出すか
    /// </summary>
	private bool m_visible = true;

    private static MelletiaBannerView s_Instance = null;

    private void Awake()
    {
        if( s_Instance == null )
        {
            s_Instance = this;
            DontDestroyOnLoad( this.gameObject );
        }
        else if( this != s_Instance )
        {
            Destroy( this.gameObject );
        }

        m_MelletiaAd = gameObject.GetComponent( "MelletiaAd" ) as MelletiaAd;
    }

    // Use this for initialization
    void Start ()
    {
        m_AdMobPublisherID = MelletiaBannerViewIni.m_IniAdMobPublisherID_ANDROID;
        m_SizeType_AdMob = MelletiaBannerViewIni.m_IniSizeType_AdMob;
        m_PosType = MelletiaBannerViewIni.m_IniPosType;
		m_BannerHeightSize = MelletiaBannerViewIni.m_IniBannerHeightSize;

        MelletiaAd.SetMelletiaUID( MelletiaBannerViewIni.m_IniMelletiaAppliID );

#if UNITY_IPHONE
        // iAdのバナー表示初期化
        Start_iAd();
#else
        // AdMobのバナー表示初期化
        Start_AdMob();
#endif

        // MelletiaAdのバナー表示初期化
        Start_MelletiaAd();
		
        // 一番最初の表示の初期化
        Disp( this.m_State );
    }

    void OnDestroy()
    {
#if UNITY_IPHONE
        // AdMobのバナー表示削除
        DeleteAdMob_IOS();
#else
        // AdMobのバナー表示を非表示
        AndroidAdMob.InVisible();

        // MelletiaAdのバナー表示を非表示
        m_MelletiaAd.Hide();
#endif
    }
	
    // Update is called once per frame
    void Update ()
    {
		if( !this.m_visible ) return;

        if( m_State == eState.None )
        {
            NextAd();
        }
		
        switch( m_State )
        {
            case eState.iAd:
            {
                if( !Update_iAd() )
                {
                    m_ad_timer = 0.0f;
                }
                break;
            }
            case eState.AdMob:
            {
                eAdmobIosState state = Update_AdMob();
                if( state == eAdmobIosState.Failed )
                {
                    m_ad_timer = 0.0f;
                }
				
                if( state == eAdmobIosState.Success )
                {
                    m_MelletiaAd.Hide();
                }
                if( state == eAdmobIosState.Load )
                {
                    m_MelletiaAd.Show();
                }
                break;
            }
            case eState.Melletia:
            {
                break;
            }
        }

        if( !IsBannerClick() )
        {
            m_ad_timer -= Time.deltaTime;
        }
		
        if( m_MelletiaDeviceOrientation != Input.deviceOrientation )
        {
            m_MelletiaDeviceOrientation = Input.deviceOrientation;
            bool bLandscape = false;
            if( !bLandscape )
            {
                m_MelletiaAd.CalcRect( -1 );
            }
        }
		
        if( !m_MelletiaAd.Exec() )
        {
            NextAd();
        }
        else
        {
            if( m_ad_timer < 0 )
            {
                NextAd();
            }
        }
    }
	
    void OnGUI()
    {
        GUI.depth = -1000;

        m_MelletiaAd.Draw();
    }

	private void Start_iAd()
	{
	}
	
	private bool Update_iAd()
	{
		return false;
	}
	
    private void Start_AdMob()
    {
        if( m_admob_create ) return;
		
        int banner_size = 0;
        switch( m_SizeType_AdMob )
        {
        case MelletiaBannerView.eSizeType.AdMob_320x50:
            banner_size = 0;
            break;
        case MelletiaBannerView.eSizeType.AdMob_300x250:
            banner_size = 1;
            break;
        case MelletiaBannerView.eSizeType.AdMob_468x60:
            banner_size = 2;
            break;
        case MelletiaBannerView.eSizeType.AdMob_728x90:
            banner_size = 3;
            break;
        }

        int banner_pos = 0;
        switch( m_PosType )
        {
        case ePosType.TopLeft:
           banner_pos = AndroidAdMob.TOP| AndroidAdMob.LEFT;
           break;
        case ePosType.TopCenter:
            banner_pos = AndroidAdMob.TOP | AndroidAdMob.CENTER;
            break;
        case ePosType.TopRight:
            banner_pos = AndroidAdMob.TOP | AndroidAdMob.RIGHT;
            break;
        case ePosType.BottomLeft:
            banner_pos = AndroidAdMob.BOTTOM | AndroidAdMob.LEFT;
            break;
        case ePosType.BottomCenter:
            banner_pos = AndroidAdMob.BOTTOM | AndroidAdMob.CENTER;
            break;
        case ePosType.BottomRight:
            banner_pos = AndroidAdMob.BOTTOM | AndroidAdMob.RIGHT;
            break;
        }

		var admob = gameObject.GetComponent< AndroidAdMob >();
		if( admob == null )
		{
			admob = gameObject.AddComponent< AndroidAdMob >();
		}
		
		AndroidAdMob.Create( banner_pos, banner_size, this.m_AdMobPublisherID );
		AndroidAdMob.Visible();
		
		this.m_admob_create = true;
    }

    private eAdmobIosState Update_AdMob()
    {
        //--- ドキュメントビューの受信成功
        if( AndroidAdMob.Recieve() == 1 )
        {
            return eAdmobIosState.Success;
        }
		
        if( AndroidAdMob.Failed() == 0 )
        {
            return eAdmobIosState.Load;
        }
		
        AndroidAdMob.InVisible();
        return eAdmobIosState.Failed;
    }
	
	/// <summary>
	/// MelletiaAdの広告表示の初期化
	/// </summary>
	private void Start_MelletiaAd()
	{
	    m_MelletiaAd.Create( m_AdMobPublisherID, (int)m_PosType, m_BannerHeightSize, MelletiaBannerViewIni.m_IniMelletiaAdParentGate );
	}
	
    private void NextAd()
    {
        MelletiaAdConf.AdType ad_type = null;
		
        if( m_State == eState.None )
        {
            ad_type = m_MelletiaAd.GetAdTypeFirst();
        }
        else
        {
            ad_type = m_MelletiaAd.GetAdTypeNext( ref m_ad_idx );
        }

        if( ad_type != null )
        {
            if( ad_type.ad_type == MelletiaAdConf.eAdType.iAd ) m_State = eState.iAd;
            if( ad_type.ad_type == MelletiaAdConf.eAdType.AdMob ) m_State = eState.AdMob;
            if( ad_type.ad_type == MelletiaAdConf.eAdType.MelletiaAd ) m_State = eState.Melletia;
			
            Disp( m_State );
            m_ad_timer = ad_type.time_sec;
        }
    }
	
    private void Disp( eState	a_state )
    {
        if( a_state == eState.iAd )
        {
            //--- admob非表示
            AndroidAdMob.InVisible();
			
            //--- melletiaAd非表示
            m_MelletiaAd.Hide();
        }

        if( a_state == eState.AdMob )
        {
            //--- admob表示
            AndroidAdMob.Visible();
			
            //--- melletiaAd非表示
            m_MelletiaAd.Hide();
        }
		
        if( a_state == eState.Melletia )
        {
            //--- admob非表示
            AndroidAdMob.InVisible();
			
            //--- melletiaAd表示
            m_MelletiaAd.Show();
        }
    }

    private void DeleteAdMob_IOS()
    {
        if( !m_admob_create ) return;
        m_admob_create = false;
    }

    private float	GetRetinaScale()
    {
        float	fScale = 2.0f;
        int	width = Screen.width;
        int	height = Screen.height;
        if( width > height )
        {
            int	tmp = width;
            width = height;
            height = tmp;
        }
        if( width == 320 && height == 480 ) fScale = 1.0f;
        else if( width == 640 && height == 960 ) fScale = 2.0f;
        else if( width == 640 && height == 1136 ) fScale = 2.0f;
        else if( width == 768 && height == 1024 ) fScale = 1.0f;
		
        return fScale;
    }

    public static bool IsBannerClick()
    {
        if( s_Instance == null ) return false;
        if( s_Instance.m_MelletiaAd != null )
        {
            return s_Instance.m_MelletiaAd.IsBannerClick();
        }
        return false;
    }
    public static void BannerJump( bool a_jump )
    {
        if( s_Instance == null ) return;

        if( s_Instance.m_MelletiaAd != null )
        {
            s_Instance.m_MelletiaAd.BannerJump( a_jump );
        }
    }

    void iAdVisible( bool a_sw )
    {
    }
	
    void setVisible( bool a_sw )
    {
		m_visible = a_sw;
		
		if( !a_sw )
		{
            AndroidAdMob.InVisible();
			
            m_MelletiaAd.Hide();
		}
		else
		{
			m_State = eState.None;
		}
    }
	
	public static void SetVisible( bool a_sw )
	{
        if( s_Instance == null ) return;
		s_Instance.setVisible( a_sw );
	}

	public static bool IsVisible()
	{
        if( s_Instance == null ) return false;
		return s_Instance.m_visible;
	}
}
