/*
 * Shrinks the attached camera's viewport so that a strip at the top of the screen is left for a
 * banner. The banner's pixel height is computed on the first call from the screen size and then
 * cached in static fields.
 */
using UnityEngine;

public class CameraAdjuster : MonoBehaviour
{
    private static Rect m_BannerRect;
    private static bool m_BannerRectInit = false;
    public static Rect GetBannerRect()
    {
        if( ! m_BannerRectInit )
        {
            //-- Iphoneのサイズにする
            float iPhoneBannerSizeW = 320.0f;
            float iPhoneBannerSizeH = 50.0f;

            float screenWidth = Screen.width;    // 幅を得る
    		float screenHeight = Screen.height;  // 高さを得る
            // If the short side is at least 640, the height of 50 doubles to 100. Otherwise a
            // short side of 480 gives scale 1.5 and height 75, and a short side below 320 keeps
            // 50.
            if( iPhoneBannerSizeW * 2 <= Mathf.Min( screenWidth, screenHeight ) )
            {
                //--- Retinaサイズの時
                iPhoneBannerSizeH *= 2;
            }
            else
            {
                float	fAdjustScale = Mathf.Min( screenWidth, screenHeight ) / 320.0f;
                if( fAdjustScale >= 1.0f )
                {
                    iPhoneBannerSizeH *= fAdjustScale;   // 大きくする必要があるだけの時、iphoneのサイズに拡大。
                }
            }

            m_BannerRect	= new Rect( 0, 0, Screen.width, iPhoneBannerSizeH );

            m_BannerRectInit = true;
        }
        
        return m_BannerRect;
    }


    /// <summary>
    /// 初期化
    /// </summary>
    void Awake()
    {
        Adjust();
    }

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
    
    /// <summary>
    /// カメラのビューポートを調整し、カメラの描画サイズを変更する。　
    /// </summary>
    //カメラのビューポートを調整し、カメラの描画サイズを変更する。
    //iPhoneの広告表示サイズに合わせて表示カメラの描画範囲を調整する。
    void Adjust()
    {
    	Camera	camera	= gameObject.GetComponent< Camera >();
		if( SaveData.CheckBannerLock() )
		{
			camera.rect	= new Rect( 0, 0, 1, 1 );
			return;
		}
		
        float   screenHeight    = Screen.height;  // 高さを得る
        
        // This is the viewport fraction left to the camera, starting from the bottom. With a
        // height of 960 and a banner of 100, fRatio is 860/960, about 0.896.
        float	fRatio		= ( screenHeight - GetBannerRect().height ) / screenHeight;
        
        camera.rect = new Rect( 0, 0, 1.0f, fRatio );
    }
}
