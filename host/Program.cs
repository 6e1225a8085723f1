/*
 * Parses the command-line arguments into settings and starts a GameHost writing to the console,
 * then feeds it command lines from the named script file, or from standard input when none was
 * named, returning 0 once the commands end.
 */
using System;
using System.IO;

namespace Host
{
	//! @brief	The start: reads the settings, builds the first scene and runs the commands.
	public static class Program
	{
		public static int Main(string[] args)
		{
			HostOptions options = HostOptions.Parse(args);
			GameHost host = new GameHost(options, Console.Out);
			host.Start();
			TextReader input = options.Script != null ? File.OpenText(options.Script) : Console.In;
			host.RunCommands(input);
			return 0;
		}
	}

	//! @brief	The start's settings.
	public class HostOptions
	{
		public string DataDir = "data";
		public string Lang = "en";
		public int Seed = 1;
		public string Scene = "Title";
		public string Script;
		public bool AdHosts;
		public int RewardPoints;

		public static HostOptions Parse(string[] args)
		{
			HostOptions o = new HostOptions();
			for (int i = 0; i < args.Length; i++) {
				switch (args[i]) {
				case "--data":		o.DataDir = args[++i]; break;
				case "--lang":		o.Lang = args[++i]; break;
				case "--seed":		o.Seed = int.Parse(args[++i]); break;
				case "--scene":		o.Scene = args[++i]; break;
				case "--ad-hosts":	o.AdHosts = true; break;
				case "--reward":	o.RewardPoints = int.Parse(args[++i]); break;
				// Any argument that is not a known flag becomes the script path, so with several
				// the last one wins; a flag that takes a value consumes the next argument through
				// ++i.
				default:			o.Script = args[i]; break;
				}
			}
			return o;
		}
	}
}
