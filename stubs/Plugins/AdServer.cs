// Stand-in for the house-ad icon server (icons.example) and the reward-point server (reward.example) the game asks by WWW.
// Reached only when the host maps the two hosts to it (AdServer.Map, which fills WWW.HostMap). Paths, by their shape:
//   icons:  .../ad_icon.php?...            the icon file names, one a line
//           .../image/<name>               the icon's PNG
//           .../ad_icon_rediect.php?...&clickname=<name>   the store address of that icon
//   reward: .../GetPoints.php?identifier=X  X's points;  .../ClearPoints.php?identifier=X  sets them to 0
//           .../?identifier=X&achieve_id=A&point=P       adds P once per achievement A
// Every identifier starts with 0 points; only the host or a test gives points (SetPoints, or that add path).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class AdServer
{
	public const string IconHost = "icons.example", RewardHost = "reward.example";

	private class Icon { public string name, storeUrl; public byte[] png; public Color color; }

	private static readonly List<Icon> s_Icons = new List<Icon>();
	private static readonly Dictionary<string, int> s_Points = new Dictionary<string, int>();
	private static readonly HashSet<string> s_Achieved = new HashSet<string>();

	static AdServer() { Reset(); }

	//! @brief	host: answer both hosts' addresses from here
	public static void Map() { WWW.HostMap[IconHost] = AnswerIcon; WWW.HostMap[RewardHost] = AnswerReward; }
	public static void Unmap() { WWW.HostMap.Remove(IconHost); WWW.HostMap.Remove(RewardHost); }

	public static int GetPoints(string identifier) { int p; return s_Points.TryGetValue(identifier ?? "", out p) ? p : 0; }
	public static void SetPoints(string identifier, int points) { s_Points[identifier ?? ""] = points; }

	//! @brief	host: an icon to list (png null: a plain square of the given colour is made)
	public static void AddIcon(string name, string storeUrl, Color color, byte[] png = null)
	{
		s_Icons.Add(new Icon { name = name, storeUrl = storeUrl, color = color, png = png });
	}

	public static byte[] AnswerIcon(Uri uri)
	{
		string path = uri.AbsolutePath;
		Dictionary<string, string> q = Query(uri);
		if (path.EndsWith("/ad_icon.php")) {
			List<string> names = s_Icons.ConvertAll(i => i.name);
			return Encoding.UTF8.GetBytes(string.Join("\n", names));
		}
		string clicked;
		Icon icon = null;
		if (path.Contains("/image/")) icon = Find(Uri.UnescapeDataString(path.Substring(path.LastIndexOf('/') + 1)));
		else if (path.EndsWith("/ad_icon_rediect.php") && q.TryGetValue("clickname", out clicked)) {
			icon = Find(clicked);
			return null == icon ? null : Encoding.UTF8.GetBytes(icon.storeUrl);
		}
		if (null == icon) return null;
		if (null == icon.png) {
			Texture2D tex = new Texture2D(8, 8);
			for (int y = 0; y < 8; y++) for (int x = 0; x < 8; x++) tex.SetPixel(x, y, icon.color);
			tex.Apply();
			icon.png = tex.EncodeToPNG();
		}
		return icon.png;
	}

	public static byte[] AnswerReward(Uri uri)
	{
		string path = uri.AbsolutePath, id, achieve, point;
		Dictionary<string, string> q = Query(uri);
		if (!path.StartsWith("/appdriver/") || !q.TryGetValue("identifier", out id)) return null;
		if (path.EndsWith("/GetPoints.php")) return Encoding.UTF8.GetBytes(GetPoints(id).ToString());
		if (path.EndsWith("/ClearPoints.php")) { SetPoints(id, 0); return Encoding.UTF8.GetBytes("OK"); }
		int add;
		if (path.EndsWith("/") && q.TryGetValue("achieve_id", out achieve) && q.TryGetValue("point", out point) && int.TryParse(point, out add)) {
			if (s_Achieved.Add(id + "\n" + achieve)) SetPoints(id, GetPoints(id) + add);
			return Encoding.UTF8.GetBytes("OK");
		}
		return null;
	}

	private static Icon Find(string name) { return s_Icons.Find(i => i.name == name); }

	private static Dictionary<string, string> Query(Uri uri)
	{
		Dictionary<string, string> q = new Dictionary<string, string>();
		foreach (string pair in uri.Query.TrimStart('?').Split('&')) {
			int eq = pair.IndexOf('=');
			if (0 < eq) q[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
		}
		return q;
	}

	//! @brief	back to the start: no points, the two default icons
	internal static void Reset()
	{
		s_Points.Clear();
		s_Achieved.Clear();
		s_Icons.Clear();
		AddIcon("icon01.png", "http://company.example/apps/icon01", new Color(0.2f, 0.5f, 0.9f, 1f));
		AddIcon("icon02.png", "http://company.example/apps/icon02", new Color(0.9f, 0.6f, 0.2f, 1f));
	}
}
