/*
 * Draws a full-screen texture whose alpha is driven by static state, so any script can start a
 * fade with SetFadeIn or SetFadeOut and poll IsEnd while one instance in the scene animates and
 * paints it. LateUpdate adds elapsed time toward mEndSec and maps it linearly to alpha. OnGUI
 * draws only on repaint events and only while alpha is above zero.
 */
using UnityEngine;

//************************************************************
//! @brief	フェード
//************************************************************
public class Fader : MonoBehaviour
{
	public Texture2D	faderTexture;

	private enum eState
	{
		In,
		InEnd,
		Out,
		OutEnd,
	}
	/// <summary>
	/// Starting at InEnd makes IsEnd true before any fade has been requested.
	/// </summary>
	static private eState	mStatus = eState.InEnd;
	static private float	mSecond;
	static private float	mAlpha;
	static private float	mEndSec = 1.0f;

	static public void SetFadeIn(float sec=0.8f)
	{
		mStatus = eState.In;
		mEndSec = sec;
		mSecond = 0.0f;
	}
	
	static public void SetFadeOut(float sec=0.7f)
	{
		mStatus = eState.Out;
		mEndSec = sec;
		mSecond = 0.0f;
	}

	//! @brief	終了チェック
	static public bool IsEnd()
	{
		return mStatus == eState.InEnd || eState.OutEnd == mStatus;
	}

	//! @brief	開始時に呼ばれる
	void Start()
	{
	}
	
	//! @brief	毎フレーム呼ばれる
	void Update()
	{
	}

	//! @brief	更新処理
	void LateUpdate()
	{
		switch ( mStatus )
		{
		case eState.In:
			mSecond += GetDeltaTime();
			// A zero or negative duration fails this test on the first frame, so the fade ends at
			// once without dividing.
			if ( mSecond < mEndSec ) {
				// For example, mEndSec 0.8 and mSecond 0.2 give an alpha of 0.75.
				mAlpha = 1.0f - mSecond / mEndSec;
			}
			else {
				mAlpha = 0.0f;
				mStatus = eState.InEnd;
			}
			break;
		case eState.Out:
			mSecond += GetDeltaTime();
			if ( mSecond < mEndSec ) {
				mAlpha = mSecond / mEndSec;
			}
			else {
				mAlpha = 1.0f;
				mStatus = eState.OutEnd;
			}
			break;
		case eState.InEnd:
		case eState.OutEnd:
		default:
			break;
		}
	}
	
	//! @brief	描画処理
	void OnGUI()
	{
		if ( Event.current.type.Equals(EventType.Repaint) )
		{
			if ( 0.0f < mAlpha ) {
				Color color = GUI.color;
				color.a = mAlpha;
				GUI.color = color;
				GUI.depth = -100;
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), faderTexture);
			}
		}
	}

	float GetDeltaTime()
	{
		if ( 0.0f < Time.timeScale ) {
			return Time.deltaTime;
		}
		// A timeScale of zero stops the scaled deltaTime, so the fixed step keeps a fade moving
		// while the game is paused.
		return Time.fixedDeltaTime;
	}
}
