using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

//! @brief	The whale world (issue 3): a stage's whales, the photo's ranks and coverage, effects on bones.
//!			Whales are the host's models brought in by the game's WhalePlayer; a default save keeps the Stage's own whales in the tutorial.
public class WorldTests
{
	//! @brief	A whale of the host's model through the game's own start of a whale, standing broadside at a place.
	static WhalePlayer Whale(eWhaleType type, float size, Vector3 pos)
	{
		WhalePlayer p = new WhalePlayer();
		p.InitAction(type, ResourceManage.GetData(ResourceManage.LoadWhale(type)), size);
		p.m_Whale_Transform.position = pos;
		p.m_Whale_Transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		return p;
	}

	//! @brief	Puts a whale at a motion's frame, as its action would.
	static void Act(WhalePlayer p, eWhaleMotion mtn, float frame, float ratio)
	{
		p.m_Action_MtnID = mtn;
		p.m_Action_MtnName = WhaleMotion.GetMotionName(mtn);
		p.m_Whale_Animation.Play(p.m_Action_MtnName);
		p.m_Whale_Animation[p.m_Action_MtnName].time = frame / 30f;
		p.m_Whale_Effect.Play(p.m_Whale_Type, mtn);
		p.m_Whale_ScnRatio = ratio;
	}

	//! @brief	The manager's players (what its lottery would have filled).
	static void SetPlayers(WhaleManage wm, params WhalePlayer[] players)
	{
		BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
		typeof(WhaleManage).GetField("m_Action_Player", f).SetValue(wm, players);
		typeof(WhaleManage).GetField("m_Action_Num", f).SetValue(wm, players.Length);
	}

	[Fact]
	public void EachStageSpawnsOnlyTheSpeciesItLists()
	{
		for (int stage = 0; stage < 9; stage++) {
			using (World w = new World("Stage")) {
				// As the stage select leaves it: the stage chosen and saved, then the Stage scene loaded.
				w.Run("wait 0.1");
				SaveData.SetLastStageNo(stage);
				SaveData.ResetReTutorial();
				SaveData.Save();
				Application.LoadLevel("Stage");
				w.Run("wait 7");
				string[] seen = UnityEngine.Object.FindObjectsOfType<WhaleEffect>().Select(e => e.gameObject.name.Replace("(Clone)", "")).ToArray();
				Assert.NotEmpty(seen);
				foreach (string name in seen) {
					eWhaleType type = (eWhaleType)Enum.Parse(typeof(eWhaleType), name);
					Assert.True(0f < MapDB.GetWhaleAppearRate((eStageID)stage, type), name + " on stage " + (stage + 1));
				}
				Assert.Contains("[world] whale ", w.Log.ToString());
			}
		}
	}

	[Fact]
	public void ResultRanksCoverageActionTimingRarityAndCount()
	{
		using (World w = new World("Stage")) {
			w.Run("wait 0.1");
			WhaleManage wm = UnityEngine.Object.FindObjectOfType<WhaleManage>();
			WhalePlayer hump = Whale(eWhaleType.Humpback, 14f, new Vector3(0f, 0f, 40f));
			WhalePlayer blue = Whale(eWhaleType.Blue, 30f, new Vector3(40f, 0f, 0f));
			WhalePlayer away = Whale(eWhaleType.Sperm, 12f, new Vector3(-40f, 0f, 0f));

			// Nothing in the frame: D, no points.
			SetPlayers(wm, hump);
			Act(hump, eWhaleMotion.Breach_back, 40f, 0f);
			WhaleManage.ResultInfo r = wm.CalcResult();
			Assert.Equal(WhaleManage.eRank.D, r.total_rank);
			Assert.Equal(0, r.total_point);

			// Big in frame (S), a breach (S) at its best frame (S), a common humpback (C): S, 2000.
			Act(hump, eWhaleMotion.Breach_back, 40f, 10f);
			r = wm.CalcResult();
			Assert.Equal(new[] { WhaleManage.eRank.C, WhaleManage.eRank.S, WhaleManage.eRank.S, WhaleManage.eRank.S, WhaleManage.eRank.S },
				new[] { r.rarity_rank, r.size_rank, r.action_rank, r.timing_rank, r.total_rank });
			Assert.Equal(2000, r.total_point);
			Assert.Equal("BREACH", r.action_name);

			// Smaller (B) and early (C): B, 500.
			Act(hump, eWhaleMotion.Breach_back, 20f, 3f);
			r = wm.CalcResult();
			Assert.Equal(WhaleManage.eRank.B, r.size_rank);
			Assert.Equal(WhaleManage.eRank.C, r.timing_rank);
			Assert.Equal(500, r.total_point);

			// Just swimming, small: C, 100.
			Act(hump, eWhaleMotion.Swim, 10f, 1f);
			r = wm.CalcResult();
			Assert.Equal(WhaleManage.eRank.C, r.total_rank);
			Assert.Equal(100, r.total_point);

			// The rarest (S) swimming big: B total, points x3.
			SetPlayers(wm, blue);
			Act(blue, eWhaleMotion.Swim, 10f, 10f);
			r = wm.CalcResult();
			Assert.Equal(WhaleManage.eRank.B, r.total_rank);
			Assert.Equal(1500, r.total_point);

			// Two in frame (one out of it): the best of them, times 2.
			SetPlayers(wm, blue, hump, away);
			Act(hump, eWhaleMotion.Breach_back, 40f, 10f);
			Act(away, eWhaleMotion.Breach_back, 40f, 0f);
			r = wm.CalcResult();
			Assert.Equal(eWhaleType.Humpback, r.whale_type);
			Assert.Equal(2, r.number_bonus);
			Assert.Equal(4000, r.total_point);
		}
	}

	[Fact]
	public void JudgeCountsTheFrameShareOfWhalesBeforeTheCamera()
	{
		using (World w = new World("Stage")) {
			w.Run("wait 0.1");
			WhaleManage wm = UnityEngine.Object.FindObjectOfType<WhaleManage>();
			Camera eye = new GameObject("Eye").AddComponent<Camera>();
			eye.fieldOfView = 45f;
			WhalePlayer near = Whale(eWhaleType.Humpback, 10f, new Vector3(12f, 0f, 30f));
			WhalePlayer behind = Whale(eWhaleType.Humpback, 10f, new Vector3(0f, 0f, -30f));
			WhalePlayer big = Whale(eWhaleType.Humpback, 20f, new Vector3(-10f, 0f, 30f));
			SetPlayers(wm, near, behind, big);

			wm.StartCoroutine(wm.JudgSequence(eye, new Material(Shader.Find("Unlit"))));
			w.Run("wait 0.1");
			Assert.True(wm.IsEndSequence());
			Assert.InRange(near.m_Whale_ScnRatio, 0.5f, 5f);
			Assert.Equal(0f, behind.m_Whale_ScnRatio);
			Assert.InRange(big.m_Whale_ScnRatio, near.m_Whale_ScnRatio * 3f, near.m_Whale_ScnRatio * 5f);
			// The whales are drawn again as before.
			SkinnedMeshRenderer body = near.m_Whale_Instance.GetComponentInChildren<SkinnedMeshRenderer>();
			Assert.Equal(LayerMask.NameToLayer("Default"), body.gameObject.layer);
			Assert.Equal("WhaleSkin", body.sharedMaterial.shader.name);
		}
	}

	[Fact]
	public void AnEffectStartsOnItsBoneAtItsStartFrameAndIsKilledAtItsEndFrame()
	{
		using (World w = new World("Stage")) {
			w.Run("wait 0.1");
			WhalePlayer p = Whale(eWhaleType.Humpback, 12f, new Vector3(20f, 0f, 50f));
			EffectDB.EffectInfo info = EffectDB.GetEffectInfo(eWhaleType.Humpback)
				.First(e => e.mtn_id == eWhaleMotion.Spyhop && e.effect_id == eWhaleEffect.Spayhop);
			Act(p, eWhaleMotion.Spyhop, 0f, 0f);
			Func<EffectSplash> spray = () => UnityEngine.Object.FindObjectsOfType<EffectSplash>().FirstOrDefault(e => e.name.StartsWith("Effect_Spayhop"));

			w.Run(string.Format("wait {0}", (info.start_frame - 3f) / 30f));
			Assert.Null(spray());
			w.Run("wait 0.2");
			EffectSplash made = spray();
			Assert.NotNull(made);
			Vector3 bone = Utility.SearchChild(p.m_Whale_Instance, info.node_name).transform.position;
			Assert.Equal(new Vector3(bone.x, 0f, bone.z), made.transform.position);
			Assert.Equal(p.m_Whale_Transform.lossyScale, made.transform.localScale);
			Assert.True(made.m_Loop);

			w.Run(string.Format("wait {0}", (info.end_frame - info.start_frame - 6f) / 30f));
			Assert.True(made.m_Loop);
			w.Run("wait 0.3");
			Assert.False(made.m_Loop);
			w.Run("wait 3");
			Assert.Null(spray());
		}
	}

	//! @brief	The manager's effect behind a handle, and its particles.
	static T Effect<T>(int handle) where T : EffectBase
	{
		return (T)World.Field<EffectBase[]>(UnityEngine.Object.FindObjectOfType<EffectManage>(), "m_EffectInst")[handle];
	}

	static ParticleInfo[] Particles(EffectBase e)
	{
		return World.Field<ParticleInfo[]>(e, "m_ParticleInst");
	}

	[Fact]
	public void AnEffectIsNotEndedBeforeItStartsAndABlowLoopsUntilKilled()
	{
		using (World w = new World("Stage")) {
			w.Run("wait 0.1");
			// Made between frames and polled before their Start: still to play.
			Assert.False(Effect<EffectSplash>(EffectManage.CreateEffect(eWhaleEffect.Splash)).IsEnd());
			Assert.False(Effect<EffectDripping>(EffectManage.CreateEffect(eWhaleEffect.Tail)).IsEnd());

			// Past every particle's first life (delay and life at most 3 s): the blow still puffs.
			int blow = EffectManage.CreateEffect(eWhaleEffect.Blow);
			w.Run("wait 4");
			Assert.Contains(Particles(Effect<EffectBlow>(blow)), p => 0f < p.m_LifeTimer && !p.IsEnd());
			EffectManage.DeleteEffect(blow);
			w.Run("wait 4");
			Assert.False(EffectManage.CheckAlive(blow));
		}
	}

	//! @brief	The upward speed of a new effect's first particle after half a second in frames of that length.
	static float SpeedAfterHalfASecond(eWhaleEffect id, float frame)
	{
		UnityEngine.Random.seed = 7;
		EffectBase e = Effect<EffectBase>(EffectManage.CreateEffect(id));
		Engine.FixedStep = frame;
		for (int i = 0; i < Math.Round(0.5f / frame); i++) {
			Engine.Step();
		}
		Engine.FixedStep = Host.GameHost.FRAME;
		return Particles(e)[0].m_Velocity.y;
	}

	[Fact]
	public void SplashesAndDropsFallAlikeAtAnyFrameRate()
	{
		using (World w = new World("Stage")) {
			w.Run("wait 0.1");
			foreach (eWhaleEffect id in new[] { eWhaleEffect.Splash, eWhaleEffect.Tail }) {
				float at30 = SpeedAfterHalfASecond(id, 1f / 30f);
				// Within one 30th of a second of gravity (9.8) for when a drop leaves.
				Assert.InRange(SpeedAfterHalfASecond(id, 1f / 60f), at30 - 0.4f, at30 + 0.4f);
			}
		}
	}

	[Fact]
	public void EverySpeciesDrawsARoutineEvenForADrawPastItsRatesTotal()
	{
		// A seed whose first draw lies above every list's total (e.g. 23 x 0.043 = 0.989, 9 x 0.111 = 0.999).
		int seed = 0;
		do {
			UnityEngine.Random.InitState(++seed);
		} while (UnityEngine.Random.value < 0.9995f);
		for (int i = 0; i < (int)eWhaleType.None; i++) {
			UnityEngine.Random.InitState(seed);
			WhaleAction.ActionInfo info = WhaleAction.LotActionInfo((eWhaleType)i);
			Assert.True(info != null, ((eWhaleType)i).ToString());
			Assert.Equal(eCmd.End, info.commands[info.commands.Length - 1]);
		}
	}

	[Fact]
	public void EachRiseOfAWhaleBlows()
	{
		using (World w = new World("Stage")) {
			w.Run("wait 0.1");
			WhalePlayer p = Whale(eWhaleType.Humpback, 12f, new Vector3(20f, 0f, 50f));
			Func<int> blows = () => w.Log.ToString().Split('\n').Count(l => l.StartsWith("[world] effect Effect_Blow"));
			Act(p, eWhaleMotion.Rise, 0f, 0f);
			w.Run("wait 2");
			Assert.Equal(1, blows());
			Act(p, eWhaleMotion.Idle, 0f, 0f);
			w.Run("wait 1");
			Act(p, eWhaleMotion.Rise, 0f, 0f);
			w.Run("wait 2");
			Assert.Equal(2, blows());
		}
	}

	[Fact]
	public void AFocusCheckRightAfterAnActionEndedFindsNoWhale()
	{
		using (World w = new World("Stage")) {
			// The stage's intro and tutorial read: the whales act.
			w.Run("wait 4", "tapat 568 320", "wait 1", "tapat 568 320", "wait 0.3", "tapat 568 320", "wait 0.3", "tapat 568 320", "wait 0.5");
			WhaleManage wm = UnityEngine.Object.FindObjectOfType<WhaleManage>();
			Func<int> state = () => World.Field<int>(wm, "m_Status");
			bool acted = false;
			Ray ray = GlobalDataManage.Camera.ScreenPointToRay(new Vector3(568f, 320f, 0f));
			// Frame by frame until an action has ended and the lottery runs (Action 3, Lottery 2).
			for (int i = 0; i < 30 * 300 && !(acted && state() == 2); i++) {
				acted |= state() == 3;
				w.Run("wait 0.01");
			}
			Assert.Equal(2, state());
			Assert.Equal(-1, wm.CheckFocus(ray));
		}
	}

	[Fact]
	public void AJudgementFreesItsRenderTexture()
	{
		using (World w = new World("Stage")) {
			w.Run("wait 0.1");
			WhaleManage wm = UnityEngine.Object.FindObjectOfType<WhaleManage>();
			SetPlayers(wm, Whale(eWhaleType.Humpback, 10f, new Vector3(0f, 0f, 30f)));
			wm.StartCoroutine(wm.JudgSequence(GlobalDataManage.Camera, new Material(Shader.Find("Unlit"))));
			RenderTexture target = World.Field<RenderTexture>(wm, "m_RenterTex");
			Assert.True(target);
			w.Run("wait 0.1");
			Assert.True(wm.IsEndSequence());
			Assert.False(target);
		}
	}
}
