// Stand-in for the Tapjoy offer-wall SDK (TapjoyPlugin, TapjoyViewType): written from the game's calls.
// The balance starts at 0; only the host or a test gives points (AwardTapPoints, or Points). Answers come as events on the next frame,
// delivered by a hidden object, as the SDK's callbacks do.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum TapjoyViewType { OFFERWALL }

public class TapjoyPlugin : MonoBehaviour
{
	public static event Action<TapjoyViewType> viewOpened, viewClosed;
	public static event Action<int> getTapPointsSucceeded, spendTapPointsSucceeded;
	public static event Action getTapPointsFailed, spendTapPointsFailed, awardTapPointsSucceeded, awardTapPointsFailed;

	//! @brief	host/test: the user's point balance
	public static int Points { get; set; }
	public static bool IsOfferWallOpen { get; private set; }

	private static readonly List<Action> s_Queue = new List<Action>();
	private static TapjoyPlugin s_Receiver;

	public static void RequestTapjoyConnect(string appId, string secretKey, Dictionary<string, object> flags) {}
	public static void ActionComplete(string actionId) {}

	public static void GetTapPoints()
	{
		int points = Points;
		Post(() => { if (null != getTapPointsSucceeded) getTapPointsSucceeded(points); });
	}

	public static void SpendTapPoints(int points)
	{
		Post(() => {
			if (0 < points && points <= Points) {
				Points -= points;
				if (null != spendTapPointsSucceeded) spendTapPointsSucceeded(Points);
			}
			else if (null != spendTapPointsFailed) spendTapPointsFailed();
		});
	}

	//! @brief	host/test: the user earns points (as the SDK's award call)
	public static void AwardTapPoints(int points)
	{
		Points += points;
		Post(() => { if (null != awardTapPointsSucceeded) awardTapPointsSucceeded(); });
	}

	public static void ShowOffers()
	{
		IsOfferWallOpen = true;
		Debug.Log("Tapjoy: offer wall open");
		Post(() => { if (null != viewOpened) viewOpened(TapjoyViewType.OFFERWALL); });
	}

	//! @brief	host: the user closes the offer wall
	public static void CloseOffers()
	{
		if (!IsOfferWallOpen) return;
		IsOfferWallOpen = false;
		Post(() => { if (null != viewClosed) viewClosed(TapjoyViewType.OFFERWALL); });
	}

	private static void Post(Action answer)
	{
		s_Queue.Add(answer);
		if (null == s_Receiver) {
			GameObject go = new GameObject("TapjoyUnity");
			DontDestroyOnLoad(go);
			s_Receiver = go.AddComponent<TapjoyPlugin>();
		}
	}

	void Update()
	{
		Action[] answers = s_Queue.ToArray();
		s_Queue.Clear();
		foreach (Action answer in answers) answer();
	}

	internal static void Reset()
	{
		Points = 0; IsOfferWallOpen = false;
		s_Queue.Clear();
		s_Receiver = null;
		viewOpened = viewClosed = null; getTapPointsSucceeded = spendTapPointsSucceeded = null;
		getTapPointsFailed = spendTapPointsFailed = awardTapPointsSucceeded = awardTapPointsFailed = null;
	}
}
