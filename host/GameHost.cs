using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Host
{
	//! @brief	Plays the engine's part: a fresh world, the scene table, the frame loop and the typed commands.
	public class GameHost
	{
		public const float FRAME = 1.0f / 30.0f;
		readonly HostOptions m_Options;
		readonly TextWriter m_Out;
		static Action<string> s_OnScene;

		public GameHost(HostOptions options, TextWriter output)
		{
			m_Options = options;
			m_Out = output;
		}

		//! @brief	A fresh world with the settings, then the first scene.
		public void Start()
		{
			Engine.Reset();
			Engine.FixedStep = FRAME;
			Engine.LogSink = line => m_Out.WriteLine(line);
			if (s_OnScene != null) {
				Engine.SceneLoaded -= s_OnScene;
			}
			s_OnScene = name => m_Out.WriteLine("[scene] " + name);
			Engine.SceneLoaded += s_OnScene;
			PluginStandIns.Reset();
			WWW.HostMap.Clear();
			if (m_Options.AdHosts) {
				AdServer.Map();
			}
			if (m_Options.Lang == "ja") {
				AdServer.SetPoints(SystemInfo.deviceUniqueIdentifier, m_Options.RewardPoints);
			}
			else {
				TapjoyPlugin.Points = m_Options.RewardPoints;
			}
			string data = Path.GetFullPath(m_Options.DataDir);
			Directory.CreateDirectory(Path.Combine(data, "sdcard", "DCIM", "Camera"));
			Application.persistentDataPath = data;
			Application.temporaryCachePath = Path.Combine(data, "sdcard", "Android", "data", "whale", "cache");
			Application.systemLanguage = m_Options.Lang == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
			UnityEngine.Random.seed = m_Options.Seed;
			Scenes.Register();
			Assets.Register();
			Engine.LoadScene(m_Options.Scene);
			Step(1);
		}

		//! @brief	Runs frames.
		public void Step(int frames)
		{
			for (int i = 0; i < frames; i++) {
				Engine.Step();
			}
		}

		public void Wait(float seconds)
		{
			Step(Math.Max(1, (int)Math.Round(seconds / FRAME)));
		}

		//! @brief	Runs each command line until quit or the end of the input.
		public void RunCommands(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null) {
				if (!Command(line)) {
					break;
				}
			}
		}

		//! @brief	One command; false on quit.
		public bool Command(string line)
		{
			string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) {
				return true;
			}
			string rest = line.Trim().Substring(w[0].Length).Trim();
			switch (w[0]) {
			case "wait":	Wait(F(w[1])); break;
			case "tap":		Tap(rest); break;
			case "tapat":	TapAt(new Vector2(F(w[1]), F(w[2]))); break;
			case "drag":	Drag(new Vector2(F(w[1]), F(w[2])), new Vector2(F(w[3]), F(w[4])), F(w[5])); break;
			case "pinch":	Pinch(F(w[1])); break;
			case "dialog":	Dialog(int.Parse(w[1])); break;
			case "gui":		PressGUI(rest); break;
			case "screen":	m_Out.Write(ScreenText.Print()); break;
			case "quit":	return false;
			default:		m_Out.WriteLine("unknown command: " + w[0]); break;
			}
			return true;
		}

		static float F(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		//! @brief	Presses an IMGUI button by its label; "LABEL #N" presses the N-th of that label.
		public void PressGUI(string label)
		{
			int hash = label.LastIndexOf(" #");
			int n;
			if (hash > 0 && int.TryParse(label.Substring(hash + 2), out n)) {
				GUI.PressLabel(label.Substring(0, hash), n - 1);
			}
			else {
				GUI.PressLabel(label);
			}
			Step(1);
		}

		//! @brief	Answers the open dialog; with none open, closes an open offer wall.
		public void Dialog(int button)
		{
			if (!AndroidMesWindow.Answer(button)) {
				TapjoyPlugin.CloseOffers();
				AppDriver.Android.OfferWall.Close();
			}
			Step(1);
		}

		//! @brief	Press and release on the screen point of the active object of that name.
		public void Tap(string name)
		{
			GameObject obj = ScreenText.FindActive(name);
			if (obj == null) {
				m_Out.WriteLine("tap: no active object " + name);
				return;
			}
			TapAt(ScreenText.ScreenPoint(obj));
		}

		public void TapAt(Vector2 pos)
		{
			Touches(new Touch { fingerId = 0, position = pos, phase = TouchPhase.Began });
			Touches(new Touch { fingerId = 0, position = pos, phase = TouchPhase.Stationary });
			Touches(new Touch { fingerId = 0, position = pos, phase = TouchPhase.Ended });
			Touches();
		}

		public void Drag(Vector2 from, Vector2 to, float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FRAME));
			Touches(new Touch { fingerId = 0, position = from, phase = TouchPhase.Began });
			Vector2 last = from;
			for (int i = 1; i <= frames; i++) {
				Vector2 p = Vector2.Lerp(from, to, (float)i / frames);
				Touches(new Touch { fingerId = 0, position = p, deltaPosition = p - last, phase = TouchPhase.Moved });
				last = p;
			}
			Touches(new Touch { fingerId = 0, position = to, phase = TouchPhase.Ended });
			Touches();
		}

		//! @brief	Two fingers about the screen's centre, their distance scaled by rate over half a second.
		public void Pinch(float rate)
		{
			Vector2 c = new Vector2(Screen.width / 2, Screen.height / 2);
			float d0 = 100.0f, d1 = 100.0f * rate;
			int frames = 15;
			for (int i = 0; i <= frames; i++) {
				float d = d0 + (d1 - d0) * i / frames;
				TouchPhase ph = i == 0 ? TouchPhase.Began : TouchPhase.Moved;
				Touches(new Touch { fingerId = 0, position = c - new Vector2(d, 0), phase = ph },
						new Touch { fingerId = 1, position = c + new Vector2(d, 0), phase = ph });
			}
			Touches(new Touch { fingerId = 0, position = c - new Vector2(d1, 0), phase = TouchPhase.Ended },
					new Touch { fingerId = 1, position = c + new Vector2(d1, 0), phase = TouchPhase.Ended });
			Touches();
		}

		void Touches(params Touch[] touches)
		{
			Input.SetTouches(touches);
			Step(1);
		}
	}
}
