using UnityEngine;

namespace Host
{
	//! @brief	The scene table: each scene built as blank placeholders.
	public static partial class Scenes
	{
		public static void Register()
		{
			Engine.Scenes.Clear();
			Engine.Scenes["Title"] = Title;
			Engine.Scenes["StageSel"] = StageSel;
			Engine.Scenes["Setting"] = Setting;
			Engine.Scenes["Stage"] = Stage;
			Engine.Scenes["Save"] = Save;
			Engine.Scenes["Album"] = Album;
			Engine.Scenes["IllustBook"] = IllustBook;
			Engine.Scenes["ScreenShot"] = ScreenShot;
		}
	}
}
