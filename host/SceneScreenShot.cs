using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The ScreenShot scene, the developer's capture tool: the ScreenShot component (IMGUI menu) with the
		//!			ship (its hull "ship1" hidden for the shot) and the ship's wake prefabs.
		//!			Started as the first scene (--scene ScreenShot), without the persistent object: no banner over the shot.
		static void ScreenShot()
		{
			Common();
			Build.MainCamera();
			global::ScreenShot shot = Build.Obj("ScreenShot").AddComponent<global::ScreenShot>();
			ShipPrefabs(out shot.Prefab_Ship, out shot.Prefab_ShipEffect);
		}
	}
}
