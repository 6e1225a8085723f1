using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using AppDriver.Android;

/// <summary>
/// プロパの広告のアイコンを表示するクラス
/// プロパの広告のアイコンの表示、アイコンのダウンロード、アイコンのタップ時の入力を行う。
/// </summary>
public class MelletiaIcon : MonoBehaviour
{
    /// <summary>
    /// シングルトン用
    /// </summary>
    private static MelletiaIcon s_Instance;

    /// <summary>
    /// アイコンのリスト
    /// </summary>
	private List< Texture2D >	m_IconList;

    /// <summary>
    /// アイコンの画像名
    /// </summary>
	private List< string >		m_IconListName;

    /// <summary>
    /// バージョンID
    /// </summary>
	static private string		s_version_id = "1";

    /// <summary>
    /// プロパの広告AppIDの格納
    /// </summary>
    private int m_melletia_appli_uid;

    /// <summary>
    /// ロード完了
    /// </summary>
    private bool m_load = false;

    /// <summary>
    /// プロパの広告のアイコンのURLを取得
    /// </summary>
    /// <returns></returns>
	static public string GetMelletiaIconTopURL()
	{
		return "http://icons.example/ad_icon/";
	}

    /// <summary>
    /// 初期化
    /// </summary>
	private void Awake()
	{
		if( null == s_Instance )
		{
			s_Instance = this;
			//--- ゲームオブジェクトのDontDestroyOn.
			DontDestroyOnLoad( s_Instance.gameObject );
		}
		else if( this != s_Instance )
		{
			//--- 既に自身は存在しているので破棄.
			Destroy( gameObject );
		}

		m_melletia_appli_uid = MelletiaBannerViewIni.m_IniMelletiaAppliID;

		StartCoroutine( "IconUpdate" );
	}

    /// <summary>
    /// クラスの更新
    /// </summary>
	private void Update()
	{

	}

    /// <summary>
    /// アイコンのリストを取得
    /// </summary>
    /// <returns>アイコンのリスト</returns>
	public static Texture2D[] GetIconList()
	{
		if( s_Instance == null ) return null;
        if( ! s_Instance.m_load ) return null;
		return s_Instance.m_IconList.ToArray();
	}

    /// <summary>
    /// アイコンのクリック
    /// </summary>
    /// <param name="a_id">アイコンのId</param>
	public void clickIcon( int	a_id )
	{
		try
		{
	        StartCoroutine( "JumpStore", a_id );
		}
		catch {}
	}

    /// <summary>
    /// アイコンのクリック
    /// </summary>
    /// <param name="a_id">アイコンのId</param>
	public static void ClickIcon( int a_id )
	{
		if( s_Instance != null )
		{
			s_Instance.clickIcon( a_id );
		}
	}

    /// <summary>
    /// 端末のIdの取得
    /// </summary>
    /// <returns>端末のID</returns>
	static public string GetDeviceUniqueIdentifier()
	{
		try {
            return SystemInfo.deviceUniqueIdentifier;
		}
		catch {
			return "Error:deviceUniqueIdentifier";
		}
	}

    /// <summary>
    /// ターゲットのモード
    /// AndroidとiPhoneの区別
    /// </summary>
    /// <returns>端末のモード</returns>
	static public string Target()
	{
		#if UNITY_IPHONE
			return "ios";
        #else
			return "android";
		#endif
	}

    /// <summary>
    /// アイコンの更新
    /// </summary>
    /// <returns></returns>
    IEnumerator IconUpdate()
	{
        // ロードの初期化
        m_load = false;

        // URLをまとめる
        int publisherId = m_melletia_appli_uid;
		string device_id = GetDeviceUniqueIdentifier();
		string version = s_version_id;
		string target = Target();
		string appliLang = Application.systemLanguage.ToString();
		string text_url = GetMelletiaIconTopURL() + string.Format( "ad_icon.php?key={0}&version={1}&appliid={2}&target={3}&lange={4}", device_id, version, publisherId, target, appliLang );

        // URLをリクエストする
        WWW www = new WWW( text_url );
		yield return www;

        // エラーがあること
        if( ! string.IsNullOrEmpty( www.error ) )
        {
            yield break;
        }

        // 返ってきたデータからURL群を非サポートに名前で格納する
		m_IconListName = new List< string >();
		string text = www.text;
		StringReader	stringReader = new StringReader( text );
		string s;

        while( ( s = stringReader.ReadLine() ) != null )
		{
			m_IconListName.Add( s );
		}

		stringReader.Close();
		

		string image_url = string.Empty;
        // urlをリストから取り出してそのユールすべてのアイコンのデータを取得する
        m_IconList = new List< Texture2D >();
		Texture2D texture = null;

		for( int ii = 0; ii < m_IconListName.Count; ii++ )
		{
			image_url = ( GetMelletiaIconTopURL() + "image/" + m_IconListName[ ii ] );
            www = new WWW( image_url );
            yield return www;

            // エラーがなく保存できること
            if( string.IsNullOrEmpty( www.error ) )
			{

				if( www.error != null )
				{
					texture = null;
				}else{
					texture = www.texture;
				}
				m_IconList.Add( texture );
			}
			else
			{
				// A failed icon keeps its place as null, so the list stays in step with the names.
				m_IconList.Add( null );
			}
		}

        m_load = true;
    }

    /// <summary>
    /// ファイルの書き出し
    /// </summary>
    /// <param name="filename">ファイル名</param>
    /// <param name="bytes">書き込むバイナリデータ</param>
    public  void write(string filename, byte[] bytes)
    {
        string cachePath = GetCachePath();
        File.WriteAllBytes(cachePath + "/" + filename, bytes);
    }

    /// <summary>
    /// ローカルのキャッシュフォルダの取得
    /// </summary>
    /// <returns>ローカルのキャッシュフォルダ</returns>
    static private string GetCachePath()
    {
        string cachePath = string.Empty;

        cachePath = Application.temporaryCachePath + "/Ad/";
        if (!Directory.Exists(cachePath))
        {
            Directory.CreateDirectory(cachePath);
        }
        return cachePath;
    }

    /// <summary>
    /// ローカルフォルダにアクセスするためのパスを取得
    /// </summary>
    /// <returns>ローカルのフォルダのパス</returns>
    private string GetCachePathWWW()
    {
        string cachePath = string.Empty;

        cachePath = "file://" + GetCachePath();
        return cachePath;
    }

    /// <summary>
    /// タップ時のストアへのジャンプ処理
    /// </summary>
    /// <param name="a_id">アイコンのID</param>
    /// <returns></returns>
	IEnumerator JumpStore( int	a_id )
	{
		int appliId = m_melletia_appli_uid;
		int click_id = a_id;
		
		string key = GetDeviceUniqueIdentifier();
		string version = s_version_id;
		string displayname = string.Empty;
		for( int ii = 0; ii < m_IconListName.Count; ii++ )
		{
			displayname += ( m_IconListName[ ii ] + "," );
		}
		string clickfilename = m_IconListName[ click_id ];
		string appliLang = Application.systemLanguage.ToString();
		string target = Target();
		
		string url_param = GetMelletiaIconTopURL() + string.Format( "ad_icon_rediect.php?key={0}&version={1}&appliid={2}&displayname={3}&lange={4}&target={5}&clickname={6}", key, version, appliId, displayname, appliLang, target, clickfilename );
		
        WWW www = new WWW( url_param );
        yield return www;

        if( string.IsNullOrEmpty( www.error ) )
        {
            Application.OpenURL( www.text );
        }
        else
        {
			if( isJapanese() )
			{
				Application.OpenURL( "http://company.example/index_j.html" );
			}
			else
			{
            	Application.OpenURL( "http://company.example/" );
			}
        }
    }

    /// <summary>
    /// 日本語かどうかを判定
    /// </summary>
    /// <returns>true = 日本語、false = 以外の言語</returns>
    public static bool isJapanese()
    {
		if( Application.systemLanguage.ToString() == "Japanese" )
		{
			return true;
		}
		return false;
    }


}
