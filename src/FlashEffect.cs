/*
 * Plays one flash through Fader. FlashStart queues it, then Update fades out over FadeOutSec,
 * waits for Fader, fades in over FadeInSec and waits again before IsEnd turns true.
 */
using UnityEngine;

public class FlashEffect : MonoBehaviour
{
	enum EFlashStatus
	{
		None,

		FadeOut,
		FadeOutWait,

		FadeIn,
		FadeInWait,
	}

	/// <summary>
	/// The state is static, so all instances share it. Start resets it, which discards any earlier
	/// FlashStart.
	/// </summary>
	static EFlashStatus mStatus = EFlashStatus.None;

	public float FadeOutSec;
	public float FadeInSec = 0.7f;

	public static void FlashStart()
	{
		mStatus = EFlashStatus.FadeOut;
	}

	public static bool IsEnd(){
		return EFlashStatus.None == mStatus;
	}

	void Start ()
	{
		mStatus = EFlashStatus.None;
	}

	void Update ()
	{
		switch(mStatus)
		{
		case EFlashStatus.FadeOut:
			Fader.SetFadeOut(FadeOutSec);
			mStatus = EFlashStatus.FadeOutWait;
			break;

		case EFlashStatus.FadeOutWait:
			if( Fader.IsEnd())
			{
				mStatus = EFlashStatus.FadeIn;
			}
			break;

		case EFlashStatus.FadeIn:
			Fader.SetFadeIn(FadeInSec);
			mStatus = EFlashStatus.FadeInWait;
			break;

		case EFlashStatus.FadeInWait:
			if( Fader.IsEnd())
			{
				mStatus = EFlashStatus.None;
			}
			break;
		}
	}
}
