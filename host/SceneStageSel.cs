using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The StageSel scene.
		static void StageSel()
		{
			Build.MainCamera();
		}
	}
}
