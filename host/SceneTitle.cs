using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The Title scene, the first one: it also holds the one persistent object.
		static void Title()
		{
			Persistent();
			Build.MainCamera();
		}

		//! @brief	The object that lives for the whole run, made once.
		static void Persistent()
		{
			if (Object.FindObjectOfType<GlobalDataManage>() != null) {
				return;
			}
			GameObject obj = Build.Obj("GlobalData");
			obj.AddComponent<GlobalDataManage>();
			obj.AddComponent<PhotoManage>();
			obj.AddComponent<MelletiaAd>();
			obj.AddComponent<MelletiaBannerView>();
			obj.AddComponent<MelletiaReward>();
			obj.AddComponent<MelletiaIcon>();
			obj.AddComponent<FrameRate>();
		}
	}
}
