using System;
using System.IO;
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

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(Data, true); } catch (IOException) { }
	}
}
