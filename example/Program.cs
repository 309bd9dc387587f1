// fq: starts the game on the engine stand-in.
//   FQStart [--id ID] [--pass PASS] [--script FILE] [--frames N] [--prefs FILE] [--screen WxH] [--all-draws]
using System;
using System.IO;
using UnityEngine.StandIn;

namespace FQStart
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string id = "player", pass = "", scriptFile = null;
			int frames = 300;
			bool all = false;
			// Each option takes the following argument through ++i. An option given last with no
			// value throws IndexOutOfRangeException, and a value that is not a number makes
			// int.Parse throw.
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--id": id = args[++i]; break;
					case "--pass": pass = args[++i]; break;
					case "--script": scriptFile = args[++i]; break;
					case "--frames": frames = int.Parse(args[++i]); break;
					case "--prefs": Engine.prefsPath = args[++i]; break;
					// "640x480" splits at 'x' into width 640 and height 480.
					case "--screen":
						string[] wh = args[++i].Split('x');
						Engine.screenWidth = int.Parse(wh[0]);
						Engine.screenHeight = int.Parse(wh[1]);
						break;
					case "--all-draws": all = true; break;
					// An unknown argument stops the start with exit code 2.
					default:
						Console.Error.WriteLine("usage: FQStart [--id ID] [--pass PASS] [--script FILE] [--frames N] [--prefs FILE] [--screen WxH] [--all-draws]");
						return 2;
				}
			}
			// The script is loaded before EnterID and Run, so the commands are in place before
			// Scene1's frames begin.
			Runner r = new Runner(Console.Out) { printAllDraws = all };
			if (scriptFile != null) r.LoadScript(File.ReadAllText(scriptFile));
			r.EnterID(id, pass);
			r.Run(frames);
			r.PrintScreen();
			return 0;
		}
	}
}
