using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The Album scene.
		static void Album()
		{
			Build.MainCamera();
		}
	}
}
