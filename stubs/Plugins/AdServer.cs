// Stand-in for the house-ad icon server (icons.example) and the reward-point server (reward.example) the game asks by WWW.
// Reached only when the host maps the two hosts to it (AdServer.Map, which fills WWW.HostMap). Paths, by their shape:
//   icons:  .../ad_icon.php?...            the icon file names, one a line
//           .../image/<name>               the icon's PNG (a plain square of the icon's colour)
//           .../ad_icon_rediect.php?...&clickname=<name>   the store address of that icon
//   reward: .../GetPoints.php?identifier=X  X's points;  .../ClearPoints.php?identifier=X  sets them to 0
//           .../?identifier=X&achieve_id=A&point=P       adds P to X's points
// Every identifier starts with 0 points; only the host or a test gives points (SetPoints).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class AdServer
{
	private static readonly string[] g_IconName = { "icon01.png", "icon02.png" };
	private static readonly Color[] g_IconColor = { new Color(0.2f, 0.5f, 0.9f, 1f), new Color(0.9f, 0.6f, 0.2f, 1f) };

	private static readonly Dictionary<string, int> s_Points = new Dictionary<string, int>();

	//! @brief	host: answer both hosts' addresses from here
	public static void Map() { WWW.HostMap["icons.example"] = AnswerIcon; WWW.HostMap["reward.example"] = AnswerReward; }

	public static int GetPoints(string identifier) { int p; return s_Points.TryGetValue(identifier, out p) ? p : 0; }
	public static void SetPoints(string identifier, int points) { s_Points[identifier] = points; }

	private static byte[] AnswerIcon(Uri uri)
	{
		string path = uri.AbsolutePath, clicked;
		if (path.EndsWith("/ad_icon.php")) return Encoding.UTF8.GetBytes(string.Join("\n", g_IconName));
		if (path.EndsWith("/ad_icon_rediect.php") && Query(uri).TryGetValue("clickname", out clicked)) {
			return 0 > Array.IndexOf(g_IconName, clicked) ? null : Encoding.UTF8.GetBytes("http://company.example/apps/" + clicked.Replace(".png", ""));
		}
		int icon = path.Contains("/image/") ? Array.IndexOf(g_IconName, Uri.UnescapeDataString(path.Substring(path.LastIndexOf('/') + 1))) : -1;
		if (0 > icon) return null;
		Texture2D tex = new Texture2D(8, 8);
		for (int y = 0; y < 8; y++) for (int x = 0; x < 8; x++) tex.SetPixel(x, y, g_IconColor[icon]);
		tex.Apply();
		return tex.EncodeToPNG();
	}

	private static byte[] AnswerReward(Uri uri)
	{
		string path = uri.AbsolutePath, id;
		if (!path.StartsWith("/appdriver/") || !Query(uri).TryGetValue("identifier", out id)) return null;
		if (path.EndsWith("/GetPoints.php")) return Encoding.UTF8.GetBytes(GetPoints(id).ToString());
		if (path.EndsWith("/ClearPoints.php")) { SetPoints(id, 0); return Encoding.UTF8.GetBytes("OK"); }
		string point;
		if (Query(uri).TryGetValue("point", out point)) { SetPoints(id, GetPoints(id) + int.Parse(point)); return Encoding.UTF8.GetBytes("OK"); }
		return null;
	}

	private static Dictionary<string, string> Query(Uri uri)
	{
		Dictionary<string, string> q = new Dictionary<string, string>();
		foreach (string pair in uri.Query.TrimStart('?').Split('&')) {
			int eq = pair.IndexOf('=');
			if (0 < eq) q[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
		}
		return q;
	}

	//! @brief	back to the start: no points
	internal static void Reset() { s_Points.Clear(); }
}
