/*
 * Fetches offer-wall reward points and adds them to the saved score, choosing a service by
 * language. For Japanese it sets up AppDriver and can open its offer wall; otherwise it connects
 * to Tapjoy and reacts to its events. The static wrappers reach the instance stored in Start, so
 * they do nothing before Start has run. On the Tapjoy path, points are read, then spent, and the
 * buffered amount is added to the score when the spend succeeds. The AppDriver path instead polls
 * a server for points and clears them there before adding them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MelletiaReward : MonoBehaviour
{
	private bool m_IsOpenView = false;
	/// <summary>
	/// Holds points awaiting credit: the amount being spent on Tapjoy, or the amount read from the
	/// server on the AppDriver path.
	/// </summary>
	private int  m_PointsBuffer = 0;

	private static MelletiaReward s_Instance = null;
	
	// さーバの共通キー
	static int	g_SiteID	=  0;
	static string g_SiteKey = "YOUR_SITE_KEY";
	
	// Appdriverの情報関連
	static int	g_MediaID = 0;
	
	// Tappdriverの情報関連
	static string g_AppID = "YOUR_APP_ID";
	static string g_SecretID = "YOUR_SECRET_KEY";
	static string g_EngagementID = "YOUR_ENGAGEMENT_ID";
	
	/// <summary>
	/// リワードの開始
	/// </summary>
	public static void OpenRewardView()
	{
		// もしも日本語なら
		if( GlobalDataManage.IsLanguageJP() )
		{
			// Passes the device's unique identifier as the user id, the same value used in the
			// point-server requests.
			AppDriverTracker.openOfferWall( g_MediaID, SystemInfo.deviceUniqueIdentifier );
		}
		else
		{
			TapjoyPlugin.ShowOffers();
		}
	}
	
	/// <summary>
	/// ポイントの取得を試みる
	/// </summary>
	public static void GetPoints()
	{
		if( null != s_Instance )
		{
			s_Instance.getPoints();
		}
	}
	
	/// <summary>
	/// テスト用のポイントを挿入する
	/// </summary>
	public static void TestSetPoints()
	{
		if( null != s_Instance )
		{
			s_Instance.testSetPoints();
		}
	}
	
	/// <summary>
	/// Unsubscribes the handlers Start subscribed, under the same language check, so the two checks
	/// must stay in step.
	/// </summary>
	private void OnDisable()
	{
		if( !GlobalDataManage.IsLanguageJP() )
		{
			TapjoyPlugin.viewOpened -= EventViewOpened ;
			TapjoyPlugin.viewClosed -= EventViewClosed;
			TapjoyPlugin.getTapPointsSucceeded -= EventGetTapPointsSucceeded;
			TapjoyPlugin.getTapPointsFailed -= EventGetTapPointsFailed;
			TapjoyPlugin.spendTapPointsSucceeded -= EventSpendTapPointsSucceeded;
			TapjoyPlugin.spendTapPointsFailed -= EventSpendTapPointsFailed;
			TapjoyPlugin.awardTapPointsSucceeded -= EventAwardTapPointsSucceeded;
			TapjoyPlugin.awardTapPointsFailed -= EventAwardTapPointsFailed;
		}
	}
	
	private void Start()
	{
		s_Instance = this;
		
		// もしも日本語なら
		if( GlobalDataManage.IsLanguageJP() )
		{
	        AndroidJavaObject sOption = new AndroidJavaObject( "net.adways.appdriver.sdk.ADAServiceOption" );
	        sOption.Set< int >( "mode", AppDriverTracker.MODE_PROMOTION | AppDriverTracker.MODE_GYRO );
			sOption.Set< int >( "refreshTime", 0 );
			AppDriverTracker.setup( g_SiteID, g_SiteKey, sOption );
		}
		else
		{
			//プラグイン設定の初期化
			m_PointsBuffer = 0;
			
			// イベントリスナーを登録
			TapjoyPlugin.viewOpened += EventViewOpened ;
			TapjoyPlugin.viewClosed += EventViewClosed;
			TapjoyPlugin.getTapPointsSucceeded += EventGetTapPointsSucceeded;
			TapjoyPlugin.getTapPointsFailed += EventGetTapPointsFailed;
			TapjoyPlugin.spendTapPointsSucceeded += EventSpendTapPointsSucceeded;
			TapjoyPlugin.spendTapPointsFailed += EventSpendTapPointsFailed;
			TapjoyPlugin.awardTapPointsSucceeded += EventAwardTapPointsSucceeded;
			TapjoyPlugin.awardTapPointsFailed += EventAwardTapPointsFailed;
			
			AndroidJNI.AttachCurrentThread();
			Dictionary< string, object > flags = new Dictionary< string, object >();
			flags.Add( "enable_logging", true );
			TapjoyPlugin.RequestTapjoyConnect( g_AppID, g_SecretID, flags );
			TapjoyPlugin.ActionComplete( g_EngagementID );
			TapjoyPlugin.GetTapPoints();
		}
	}
	
	private void Update()
	{
	}
	
	public void EventViewOpened( TapjoyViewType viewType )
	{
		WDebug.Log( "MelletiaReward::EventViewOpened()" );
		
		m_IsOpenView = true;
		// Hides the banner while the offer view covers the screen; the close event shows it again
		// and re-reads the point balance.
		MelletiaBannerView.SetVisible( false );
	}
	
	public void EventViewClosed( TapjoyViewType viewType )
	{
		WDebug.Log( "MelletiaReward::EventViewClosed()" );
		
		TapjoyPlugin.GetTapPoints();
		m_IsOpenView = false;
		MelletiaBannerView.SetVisible( true );
	}
	
	public void EventGetTapPointsSucceeded( int points )
	{
		WDebug.Log( "MelletiaReward::EventGetTapPointsSucceeded() = " + points );
		
		// Zero or negative balances are ignored, so no spend is made when nothing has been earned.
		if( 0	>= points )	return;
		
		m_PointsBuffer	= points;
		// Spending removes the points on the Tapjoy side; the score is credited only after the
		// spend-succeeded event arrives.
		TapjoyPlugin.SpendTapPoints( m_PointsBuffer );
	}

	public void EventGetTapPointsFailed()
	{
		WDebug.Log( "MelletiaReward::EventGetTapPointsFailed()" );
	}

	public void EventAwardTapPointsSucceeded()
	{
		WDebug.Log( "MelletiaReward::EventAwardTapPointsSucceeded()" );
		
		TapjoyPlugin.GetTapPoints();
	}

	public void EventAwardTapPointsFailed()
	{
		WDebug.Log( "MelletiaReward::EventAwardTapPointsFailed()" );
	}

	public void EventSpendTapPointsSucceeded( int points )
	{
		WDebug.Log( "MelletiaReward::EventSpendTapPointsSucceeded()" );
		
		// スコアを足しこんで保存
		SaveData.AddScore( m_PointsBuffer );
		SaveData.Save();
		
		// After crediting, the buffer takes the value the success event reports.
		m_PointsBuffer	= points;
	}

	public void EventSpendTapPointsFailed()
	{
		WDebug.Log( "MelletiaReward::EventSpendTapPointsFailed()" );
		
		// A failed spend is retried with the same buffered amount, but only while that amount is
		// positive.
		if( 0 < m_PointsBuffer )
		{
			TapjoyPlugin.SpendTapPoints( m_PointsBuffer );
		}
	}
	
	/// <summary>
	/// リワードデータ取得の処理。
	/// </summary>
	public void getPoints()
	{
		StartCoroutine( transactionGetPoint() );
	}
	
	private IEnumerator transactionGetPoint()
    {
		// download & clear.
		string	get_url_format		= "http://reward.example/appdriver/id{0}/GetPoints.php?identifier={1}";
		string	clear_url_format	= "http://reward.example/appdriver/id{0}/ClearPoints.php?identifier={1}";
		
		string	get_url	= string.Format( get_url_format, g_SiteID, SystemInfo.deviceUniqueIdentifier );
		
		//--- download		
		WDebug.Log( "transactionGetPoint() : " + get_url );
		WWW		www	= new WWW( get_url );
		yield return www;
		
		if( !string.IsNullOrEmpty( www.error ) )
		{
			Debug.Log( "AppDriver GetPoints : " + www.error );
		}
		else
		{
			// int.Parse throws on a non-numeric body, which ends the coroutine before the clear
			// request is sent.
			m_PointsBuffer	= int.Parse( www.text );
			
			string	clear_url	= string.Format( clear_url_format, g_SiteID, SystemInfo.deviceUniqueIdentifier );
			
			//--- clear
			WDebug.Log( "transactionGetPoint() : " + clear_url );
			
			www	= new WWW( clear_url );
			yield return www;
			
			// The score is credited only after both requests succeed; if the clear request fails,
			// nothing is added.
			if( !string.IsNullOrEmpty( www.error ) )
			{
				Debug.Log( "AppDriver ClearPoints : " + www.error );
			}
			else
			{
				// スコアを足しこんで保存
				SaveData.AddScore( m_PointsBuffer );
				SaveData.Save();
			}
		}
    }
	
	/// <summary>
	/// テスト用のポイントを挿入する
	/// </summary>
	public void testSetPoints()
	{
		StartCoroutine( transactionSetPoint() );
	}
	
	private IEnumerator transactionSetPoint()
	{
		string	set_url_format	= "http://reward.example/appdriver/id{0}/?identifier={1}&achieve_id={2}&point={3}";
		
		// create achieve id.
		string action_id	= "TEST-ACTION-" + g_SiteID + "-" + System.DateTime.Now.ToString( "yyyyMMddHHmmss" );
		
		// Sends a test request for 9999 points under an action id built from the site id and the
		// current time to the second.
		string	set_url = string.Format( set_url_format, g_SiteID, SystemInfo.deviceUniqueIdentifier, action_id, 9999 );
		
		//--- set		
		WDebug.Log( "transactionSetPoint() : " + set_url );
		WWW		www	= new WWW( set_url );
		yield return www;
		
		// The response body is only logged; no score is changed here.
		WDebug.Log( "transactionSetPoint() : " + www.text );
	}
}
