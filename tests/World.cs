using System;
using System.IO;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//! @brief	A fresh world for one test: a new data folder, the host's scenes and frame loop.
public sealed class World : IDisposable
{
	public readonly string Data = Path.Combine(Path.GetTempPath(), "whale-test-" + Guid.NewGuid().ToString("N"));
	public readonly StringWriter Log = new StringWriter();
	public GameHost Host;

	public World(string scene = "Title", string lang = "en", bool adHosts = false, int reward = 0)
	{
		Host = new GameHost(new HostOptions { DataDir = Data, Scene = scene, Lang = lang, AdHosts = adHosts, RewardPoints = reward }, Log);
		Host.Start();
	}

	//! @brief	Past the intro demo (it plays while the last stage is the first one) and the title menu's slide.
	public const string PastIntro = "wait 9.5";

	public void Run(params string[] commands)
	{
		foreach (string c in commands) {
			Host.Command(c);
		}
	}

	public string Screen()
	{
		return ScreenText.Print();
	}

	//! @brief	The text the game set on an active object (its "SysFontText" child).
	public static string Text(string name)
	{
		return ScreenText.FindActive(name).GetComponentInChildren<SysFontText>().Text;
	}

	//! @brief	Taps the on/off button of a Setting row (Banner, Camera, Tutorial, Restore).
	public void TapRow(string row)
	{
		Host.TapAt(ScreenText.ScreenPoint(Utility.SearchChild(ScreenText.FindActive(row), "Btn_OnOff")));
		Run("wait 0.2");
	}

	//! @brief	A field of the object or of a class it derives from, whatever its access.
	public static T Field<T>(object obj, string name)
	{
		for (Type t = obj.GetType(); t != null; t = t.BaseType) {
			FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
			if (f != null) {
				return (T)f.GetValue(obj);
			}
		}
		throw new MissingFieldException(name);
	}

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(Data, true); } catch (IOException) { }
	}
}
