using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	What every scene holds beside its sequence: the fader and the effect manager with its prefabs.
		static void Common()
		{
			GameObject fader = Build.Obj("Fader");
			fader.AddComponent<Fader>().faderTexture = Build.Texture("fader");
			GameObject effect = Build.Obj("EffectManage");
			effect.AddComponent<EffectManage>().m_Effect = EffectPrefabs();
			Build.Obj("WorldLog").AddComponent<WorldLog>();
		}

		//! @brief	A yes/no confirm box of a UI: its text, Btn_Yes and Btn_No; z puts it over the rest of the UI.
		static GameObject Confirm(GameObject root, float z = 0f)
		{
			GameObject confirm = Build.Obj("Confirm", root, 0f, 0f, z);
			Build.Text(confirm, "Text", 0f, 0.3f);
			Build.Button(confirm, "Btn_Yes", -0.5f, -0.3f);
			Build.Button(confirm, "Btn_No", 0.5f, -0.3f);
			return confirm;
		}

		//! @brief	The effect prefabs in eWhaleEffect order, each root carrying the effect its name implies, with water-like settings
		//!			(the effect classes' own defaults leave their curves empty, which draws every particle at size 0):
		//!			splashes burst and fall (gravity 9.8 per second) within 1.5-2.5 s (the surface spray Spayhop loops until killed); blow and idle ripples loop until killed; dripping fades in 1.5-2.5 s.
		//!			JumpBodyA (EffectManage starts JumpBody through it) is the first stage with the second stage as its child.
		static GameObject[] EffectPrefabs()
		{
			string[] names = Enum.GetNames(typeof(eWhaleEffect));
			GameObject[] list = new GameObject[names.Length];
			for (int i = 0; i < names.Length; i++) {
				string name = names[i];
				list[i] = Build.Prefab(() => {
					GameObject root = Build.Obj("Effect_" + name);
					if (name == "Blow") {
						EffectBlow blow = root.AddComponent<EffectBlow>();
						blow.m_BaseMaterial = Build.Material("Effect_Blow", Color.white);
						blow.m_MaxParticleNum = 12;
						blow.m_BaseScale = Vector3.one * 0.1f;
						blow.m_LifeTimeMin = 1.5f;
						blow.m_LifeTimeMax = 2.5f;
						blow.m_DelayTimeMax = 0.5f;
						blow.m_ScaleAnimeY = new AnimationCurve(new Keyframe(0f, 0.3f), new Keyframe(1f, 1f));
						blow.m_ScaleAnimeXZ = new AnimationCurve(new Keyframe(0f, 0.2f), new Keyframe(1f, 0.6f));
						blow.m_ColorAnime = Fade(0.8f);
					}
					else if (name == "Idle") {
						EffectIdle idle = root.AddComponent<EffectIdle>();
						idle.m_BaseMaterial = Build.Material("Effect_Idle", Color.white);
						idle.m_MaxParticleNum = 8;
						idle.m_BaseScale = Vector3.one * 0.1f;
						idle.m_LifeTimeMin = 2.5f;
						idle.m_LifeTimeMax = 3.5f;
						idle.m_ScaleAnime = new AnimationCurve(new Keyframe(0f, 0.5f), new Keyframe(1f, 1.5f));
						idle.m_ColorAnime = Fade(0.6f);
					}
					else if (name.StartsWith("JumpBody") || name == "Tail") {
						Dripping(root, name == "JumpBodyA" ? 8 : 16);
						if (name == "JumpBodyA") {
							Dripping(Build.Obj("Effect_JumpBody", root), 16);
						}
					}
					else {
						EffectSplash splash = root.AddComponent<EffectSplash>();
						splash.m_BaseMaterial = Build.Material("Effect_" + name, Color.white);
						splash.m_MaxParticleNum = name == "Splash_w00" ? 8 : name == "Splash_w01" || name == "SplashE" ? 12 : 16;
						splash.m_LifeTimeMin = 1.5f;
						splash.m_LifeTimeMax = 2.5f;
						splash.m_DelayTimeMax = 0.3f;
						splash.m_Gravity = 9.8f;
						// The spray while a whale breaks the surface lasts until its end frame (EffectDB gives it one, e.g. spyhop 20-210).
						splash.m_Loop = name == "Spayhop";
					}
					return root;
				});
			}
			return list;
		}

		//! @brief	Drops falling off the body, fading out.
		static void Dripping(GameObject obj, int count)
		{
			EffectDripping drip = obj.AddComponent<EffectDripping>();
			drip.m_BaseMaterial = Build.Material(obj.name, Color.white);
			drip.m_MaxParticleNum = count;
			drip.m_BaseScale = 0.05f;
			drip.m_LifeTimeMin = 1.5f;
			drip.m_LifeTimeMax = 2.5f;
			drip.m_Gravity = 9.8f;
			drip.m_ScaleAnime = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 0.3f));
			drip.m_ColorAnime = Fade(1f);
		}

		//! @brief	White from an alpha down to clear.
		static Gradient Fade(float alpha)
		{
			Gradient g = new Gradient();
			g.SetKeys(new GradientColorKey[] { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) },
				new GradientAlphaKey[] { new GradientAlphaKey(alpha, 0f), new GradientAlphaKey(0f, 1f) });
			return g;
		}
	}

	//! @brief	The host's window on the 3D world (the `screen` shows the UI only): logs whales coming and going, each motion they
	//!			start and each effect made and removed, as "[world] ..." lines.
	public class WorldLog : MonoBehaviour
	{
		Dictionary<int, string> m_Motion = new Dictionary<int, string>();
		Dictionary<int, string> m_Effect = new Dictionary<int, string>();

		void LateUpdate()
		{
			HashSet<int> seen = new HashSet<int>();
			foreach (WhaleEffect whale in FindObjectsOfType<WhaleEffect>()) {
				int id = whale.GetInstanceID();
				seen.Add(id);
				string name = whale.gameObject.name.Replace("(Clone)", "");
				string motion = Playing(whale.GetComponentInChildren<Animation>());
				string last;
				if (!m_Motion.TryGetValue(id, out last)) {
					Vector3 p = whale.transform.position;
					Debug.Log(string.Format("[world] whale {0} appears at ({1:0},{2:0}) size {3:0.0}", name, p.x, p.z, whale.transform.lossyScale.y));
				}
				if (last != motion && motion != null) {
					Debug.Log("[world] " + name + " " + motion);
				}
				m_Motion[id] = motion ?? last;
			}
			Forget(m_Motion, seen, "whale leaves");

			seen.Clear();
			foreach (EffectBase eff in FindObjectsOfType<EffectBase>()) {
				if (eff.transform.parent != null) continue;
				int id = eff.GetInstanceID();
				seen.Add(id);
				if (!m_Effect.ContainsKey(id)) {
					Vector3 p = eff.transform.position;
					m_Effect[id] = eff.gameObject.name.Replace("(Clone)", "");
					Debug.Log(string.Format("[world] effect {0} at ({1:0.0},{2:0.0},{3:0.0})", m_Effect[id], p.x, p.y, p.z));
				}
			}
			Forget(m_Effect, seen, "effect ends");
		}

		static string Playing(Animation anim)
		{
			if (anim == null) return null;
			for (int m = 0; m < (int)eWhaleMotion.None; m++) {
				string name = WhaleMotion.GetMotionName((eWhaleMotion)m);
				if (anim.IsPlaying(name)) return name;
			}
			return null;
		}

		static void Forget(Dictionary<int, string> list, HashSet<int> seen, string what)
		{
			foreach (int id in new List<int>(list.Keys)) {
				if (!seen.Contains(id)) {
					Debug.Log("[world] " + what + " (" + list[id] + ")");
					list.Remove(id);
				}
			}
		}
	}
}
