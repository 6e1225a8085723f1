using System;
using UnityEngine;

namespace Host
{
	public static partial class Assets
	{
		//! @brief	Bones of a whale model: name, parent, place along a model 1 unit long (nose +z). The names are those the code finds
		//!			(WhalePlayer: koshi, sebire_01; EffectDB/WhaleEffect: the effect nodes; FirstDemo: ago).
		static readonly string[] g_BoneName = { "Reference", "koshi", "sebire_01", "koshi02", "shippo01", "shippo_01", "shippo_03",
			"mune", "mune01", "mune02", "atama", "ago", "hijiL", "hijiR", "L_munabire_02" };
		static readonly string[] g_BoneParent = { null, "Reference", "koshi", "koshi", "koshi02", "shippo01", "shippo_01",
			"koshi", "mune", "mune01", "mune02", "atama", "mune01", "mune01", "mune01" };
		static readonly Vector3[] g_BonePos = {
			new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0.08f, -0.05f), new Vector3(0f, 0f, -0.15f),
			new Vector3(0f, 0f, -0.3f), new Vector3(0f, 0f, -0.35f), new Vector3(0f, 0f, -0.45f),
			new Vector3(0f, 0f, 0.15f), new Vector3(0f, 0f, 0.2f), new Vector3(0f, 0f, 0.25f), new Vector3(0f, 0.02f, 0.4f),
			new Vector3(0f, -0.03f, 0.45f), new Vector3(-0.09f, -0.05f, 0.2f), new Vector3(0.09f, -0.05f, 0.2f), new Vector3(-0.1f, -0.06f, 0.18f) };

		//! @brief	Clip length (s) of a motion without a timing window or effect frames.
		const float g_PlainClipSec = 3f;

		//! @brief	Voices: some species only (SoundManage.IsExistVoice is false for the others).
		static readonly eWhaleType[] g_VoiceWhale = { eWhaleType.Bottlenose, eWhaleType.Common, eWhaleType.Humpback, eWhaleType.Orca,
			eWhaleType.Beluga, eWhaleType.Sperm, eWhaleType.Mink, eWhaleType.Narwhal, eWhaleType.Pilot_s, eWhaleType.Bowhead,
			eWhaleType.Falsekw, eWhaleType.Gray, eWhaleType.Fin, eWhaleType.Blue };

		//! @brief	Whale models, maps, sounds.
		static partial void RegisterWorld()
		{
			for (int i = 0; i < (int)eWhaleType.None; i++) {
				eWhaleType type = (eWhaleType)i;
				string path = "Whale/" + WhaleDB.GetWhaleName(type);
				Engine.ResourceTable[path] = () => WhaleModel(type, path);
			}
			// The intro demo's finer humpback (FirstDemo).
			string hd = "Whale/" + WhaleDB.GetWhaleName(eWhaleType.Humpback) + "HD";
			Engine.ResourceTable[hd] = () => WhaleModel(eWhaleType.Humpback, hd);

			for (int i = 0; i < Enum.GetValues(typeof(eStageID)).Length; i++) {
				int no = i + 1;
				string path = string.Format("Map/Map{0:00}", no);
				Engine.ResourceTable[path] = () => Map(no);
			}

			// Sounds: SoundManage's clip names.
			Sound("BGM_Sea01", 120f);
			foreach (string name in Enum.GetNames(typeof(SoundManage.e3D))) Sound(name, 2f);
			foreach (string name in new string[] { "SE_MenuBack", "SE_MenuCancel", "SE_MenuDecide", "SE_Shutter", "SE_Point" }) Sound(name, 0.5f);
			for (int hour = 1; hour <= 12; hour++) Sound(string.Format("Dir_{0:00}", hour), 1.5f);
			foreach (eWhaleType type in g_VoiceWhale) Sound("Voice_" + (SoundManage.eVoice)type, 3f);
		}

		//! @brief	A clip of a name and length under Sound/.
		static void Sound(string name, float length)
		{
			Engine.ResourceTable["Sound/" + name] = () => new AudioClip { name = name, length = length };
		}

		//! @brief	A placeholder whale, 1 unit long at scale 1 (the game scales it to metres: WhalePlayer, TitleDemo, ScreenShot set
		//!			localScale to the length drawn from WhaleDB; the book's 1 m marker is 1 / max length): the bones, an Animation with
		//!			every motion, a skinned renderer boxing the body in a grey of its own (shader WhaleSkin, as the low-spec swap expects).
		static GameObject WhaleModel(eWhaleType type, string path)
		{
			GameObject root = Build.Obj(path.Substring(path.IndexOf('/') + 1));
			GameObject[] bones = new GameObject[g_BoneName.Length];
			for (int i = 0; i < g_BoneName.Length; i++) {
				int parent = Array.IndexOf(g_BoneName, g_BoneParent[i]);
				bones[i] = Build.Obj(g_BoneName[i], parent < 0 ? root : bones[parent]);
				bones[i].transform.position = g_BonePos[i];
			}

			GameObject body = Build.Obj("body", root);
			SkinnedMeshRenderer smr = body.AddComponent<SkinnedMeshRenderer>();
			// Stouter bodies for the bigger species: the box's girth grows a little with the length.
			float girth = 0.14f + 0.004f * WhaleDB.GetWhaleSize_Max(type);
			smr.localBounds = new Bounds(Vector3.zero, new Vector3(girth, girth, 1f));
			Material mat = new Material(Shader.Find("WhaleSkin"));
			mat.name = "WhaleSkin_" + WhaleDB.GetWhaleName(type);
			float grey = 0.25f + 0.02f * (int)type;
			mat.color = new Color(grey, grey, grey + 0.05f);
			smr.sharedMaterial = mat;

			Animation anim = root.AddComponent<Animation>();
			for (int m = 0; m < (int)eWhaleMotion.None; m++) {
				eWhaleMotion mtn = (eWhaleMotion)m;
				AnimationClip clip = new AnimationClip { name = WhaleMotion.GetMotionName(mtn), length = ClipLength(type, mtn) };
				anim.AddClip(clip, clip.name);
				if (eWhaleMotion.Idle == mtn) anim.clip = clip;
			}
			return root;
		}

		//! @brief	A motion's length: past the end of its timing windows and its effects' start/end frames (30 a second), else plain.
		static float ClipLength(eWhaleType type, eWhaleMotion mtn)
		{
			float end = 0f;
			float timing = WhaleTiming.GetTimingEnd(type, mtn);
			if (timing < float.MaxValue) end = timing;
			EffectDB.EffectInfo[] infos = EffectDB.GetEffectInfo(type);
			if (infos != null) {
				foreach (EffectDB.EffectInfo info in infos) {
					if (info.mtn_id == mtn) end = Mathf.Max(end, Mathf.Max(info.start_frame, info.end_frame) / 30f);
				}
			}
			return end > 0f ? end + 0.5f : g_PlainClipSec;
		}

		//! @brief	A stage's map: the sea ("Sea": MeshRenderer with its material, AnimUV scrolling it), a colour of its own per stage
		//!			(the sky with sky_rotate is the scene's).
		static GameObject Map(int no)
		{
			GameObject root = Build.Obj(string.Format("Map{0:00}", no));
			float tint = 0.03f * no;

			GameObject sea = Build.Obj("Sea", root);
			MeshRenderer sea_r = sea.AddComponent<MeshRenderer>();
			sea_r.localBounds = new Bounds(Vector3.zero, new Vector3(1600f, 0f, 1600f));
			Material sea_mat = Build.Material("Sea", new Color(0.05f, 0.25f + tint, 0.45f));
			sea_mat.shader = Shader.Find("Sea");
			sea_r.sharedMaterial = sea_mat;
			AnimUV uv = sea.AddComponent<AnimUV>();
			uv.materialName = new string[] { "Sea" };
			uv.propertyName = new string[] { "_MainTex" };
			uv.scrollSpeedX = new float[] { 0.01f };
			uv.scrollSpeedY = new float[] { 0.02f };
			return root;
		}
	}
}
