using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The ScreenShot scene.
		static void ScreenShot()
		{
			Build.MainCamera();
		}
	}
}
