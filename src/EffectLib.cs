/*
 * Holds two scene components. AnimUV scrolls texture offsets on named materials of its renderer.
 * RenderSetting copies its inspector fog and ambient values into the global render settings.
 * AnimUV resolves material names to indices in Start, and only after that does its Update drive
 * the offsets.
 */
using UnityEngine;

// ------------------------------------------------------------
/// <summary>
/// UV表面アニメーション
/// </summary>
// ------------------------------------------------------------
public class AnimUV : MonoBehaviour 
{
	public float[]		scrollSpeedX;		//!< X速度
	public float[]		scrollSpeedY;		//!< Y速度
	public string[]		materialName;		//!< マテリアル名
	public string[]		propertyName;		//!< プロパティ名

	private int[]		materialID;			//!< マテリアルインデックス
	private bool		initialized;		//!< 初期化済みフラグ

	void Start()
	{
		// An empty name list leaves the component inactive. scrollSpeedX, scrollSpeedY and
		// propertyName are read at the same index as materialName, so each must be at least as
		// long.
		if( 0 >= materialName.Length )
		{
			initialized = false;
			return;
		}

		materialID = new int[materialName.Length];

		// マテリアルインデックスを保存しておく
		for( int i=0; i<materialName.Length; ++i )
		{
			materialID[i] = -1;

			for( int j=0; j<renderer.materials.Length; ++j )
			{
				// Split with no arguments cuts on whitespace, so only the first word is compared:
				// a name "Water (Instance)" matches "Water". Unmatched entries keep -1 and are
				// skipped.
				string[] name = renderer.materials[j].name.Split();
				if( name[0] == materialName[i] )
				{
					materialID[i] = j;
					break;
				}
			}
		}

		initialized = true;
	}

	void Update()
	{
		if( initialized == false )
			return;

		// マテリアル・プロパティ操作
		for( int i=0; i<materialID.Length; ++i )
		{
			if( 0 <= materialID[i] )
			{
				// The offset is scene time times speed, not a running sum: a speed of 0.5 at 4
				// seconds gives an offset of 2.
				float offsetX = Time.time * scrollSpeedX[i];
				float offsetY = Time.time * scrollSpeedY[i];
				renderer.materials[materialID[i]].SetTextureOffset( propertyName[i], new Vector2( offsetX, offsetY ) );
			}
		}
	}
}

// ------------------------------------------------------------
/// <summary>
/// レンダリング環境設定
/// </summary>
// ------------------------------------------------------------
public class RenderSetting : MonoBehaviour 
{
	public bool			m_Fog = false;					//!< フォグを使用するかのフラグ
	public Color		m_FogColor = Color.gray;		//!< フォグの色
	public FogMode		m_FogMode = FogMode.ExponentialSquared;	//!< フォグのタイプ
	public float		m_FogDensity = 0.01f;			//!< フォグの密度
	public float		m_LinearFogStart = 0.0f;		//!< リニアフォグの開始地点
	public float		m_LinearFogEnd = 300.0f;		//!< リニアフォグの終了地点

	public Color		m_AmbientLight = Color.grey;	//!< 環境光

	/// <summary>
	/// The values are written once at start. Changing the fields later has no effect, because
	/// Update does nothing.
	/// </summary>
	void Start()
	{
		// フォグの設定
		RenderSettings.fog              = m_Fog;				// フォグ使用のオン/オフ
		RenderSettings.fogColor         = m_FogColor;			// フォグの色
		RenderSettings.fogMode          = m_FogMode;			// フォグタイプ
		RenderSettings.fogDensity       = m_FogDensity;			// 指数フォグ・密度
		RenderSettings.fogStartDistance = m_LinearFogStart;		// リニアフォグの開始地点
		RenderSettings.fogEndDistance   = m_LinearFogEnd;		// リニアフォグの終了地点

		// 環境光の設定
		RenderSettings.ambientLight     = m_AmbientLight;		// 環境光の色
	}

	void Update()
	{
	}
}
