// The start's player: runs frames of the engine stand-in, feeds the input script and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;

namespace FQStart
{
	/// <summary>
	/// Plays the game frame by frame and writes the engine log and the screen's draws to output.
	/// </summary>
	public class Runner
	{
		readonly TextWriter output;
		/// <summary>
		/// Scene frame mapped to the commands run before that frame, in the order they were added.
		/// At also adds to it during Run, for example a tap's release.
		/// </summary>
		readonly SortedDictionary<int, List<string>> script = new SortedDictionary<int, List<string>>();
		/// <summary>
		/// How many Engine.log entries have already been written, so FlushLog writes each entry
		/// once.
		/// </summary>
		int logShown;
		public bool printAllDraws;

		public Runner(TextWriter output)
		{
			this.output = output;
			// The engine is reset before the scenes are registered, so the builders go onto a
			// fresh engine.
			Engine.Reset();
			Scenes.Register();
		}

		// Loads the ID-entry scene, types the ID and password and presses its button.
		public void EnterID(string id, string pass)
		{
			Engine.LoadScene("InputID");
			// BuildInputID sets Scenes.inputID, so one frame runs after LoadScene before the
			// fields are written.
			Frame();
			Scenes.inputID.inputField_ID.text = id;
			Scenes.inputID.inputField_pass.text = pass;
			Scenes.inputID.SaveText();
			Say("Text_ID: " + Scenes.inputID.text_ID.text);
			Say("Text_pass: " + Scenes.inputID.text_pass.text);
			Say("InputField_ID: \"" + Scenes.inputID.inputField_ID.text + "\" InputField_pass: \"" + Scenes.inputID.inputField_pass.text + "\"");
			FlushLog();
		}

		// Script lines: "<frame> <command> [args]", frames counted from the start of Scene1.
		public void LoadScript(string text)
		{
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.Trim();
				int hash = line.IndexOf('#');
				// Text after '#' is dropped. "12 tap 100 200 # x" gives frame 12 and the command
				// "tap 100 200".
				if (hash >= 0) line = line.Substring(0, hash).Trim();
				if (line.Length == 0) continue;
				// The line splits at whitespace into at most two parts: the frame and the rest of
				// the command.
				string[] p = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
				int f = int.Parse(p[0], CultureInfo.InvariantCulture);
				List<string> l;
				if (!script.TryGetValue(f, out l)) script[f] = l = new List<string>();
				l.Add(p.Length > 1 ? p[1] : "");
			}
		}

		/// <summary>
		/// Frame resets this to 0 on a scene change and advances it only while Scene1 stays loaded.
		/// </summary>
		public int sceneFrame { get; private set; }

		public void Run(int frames)
		{
			// Ends early once Engine.quit is set, for example by the end command.
			for (int i = 0; i < frames && !Engine.quit; i++)
			{
				List<string> cmds;
				bool print = false;
				if (script.TryGetValue(sceneFrame, out cmds))
				{
					foreach (string c in cmds)
					{
						// A print waits until after Frame, so the screen shows that frame's draws
						// under the frame number it had before the step.
						if (c == "print") print = true;
						else Command(c);
					}
				}
				int at = sceneFrame;
				Frame();
				if (print) PrintScreen(at);
			}
		}

		void Command(string c)
		{
			string[] a = c.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			// Key commands carry a key name, not coordinates. x and y are parsed only when there
			// are at least three parts.
			bool key = a[0] == "key" || a[0] == "keyup";
			float x = a.Length > 2 && !key ? float.Parse(a[1], CultureInfo.InvariantCulture) : 0;
			float y = a.Length > 2 && !key ? float.Parse(a[2], CultureInfo.InvariantCulture) : 0;
			switch (a[0])
			{
				case "tap":
					Engine.Input(Mouse(EventType.MouseDown, x, y));
					// The release is queued after a hold of 2 frames by default. "tap 10 20" at
					// frame 5 queues "up 10 20" at frame 7.
					At(sceneFrame + (a.Length > 3 ? int.Parse(a[3]) : 2), "up " + a[1] + " " + a[2]);
					break;
				case "down": Engine.Input(Mouse(EventType.MouseDown, x, y)); break;
				case "drag": Engine.Input(Mouse(EventType.MouseDrag, x, y)); break;
				case "up": Engine.Input(Mouse(EventType.MouseUp, x, y)); break;
				case "key":
					Engine.Input(Key(EventType.KeyDown, a[1]));
					At(sceneFrame + (a.Length > 2 ? int.Parse(a[2]) : 2), "keyup " + a[1]);
					break;
				case "keyup": Engine.Input(Key(EventType.KeyUp, a[1])); break;
				case "end": Engine.quit = true; break;
				default: Say("unknown script command: " + c); break;
			}
		}

		void At(int f, string c)
		{
			List<string> l;
			if (!script.TryGetValue(f, out l)) script[f] = l = new List<string>();
			l.Add(c);
		}

		static Event Mouse(EventType t, float x, float y)
		{
			return new Event(t) { mousePosition = new Vector2(x, y) };
		}

		static Event Key(EventType t, string name)
		{
			// The name is matched without regard to case, so "space" gives KeyCode.Space.
			return new Event(t) { keyCode = (KeyCode)Enum.Parse(typeof(KeyCode), name, true) };
		}

		public void Frame()
		{
			string before = Engine.sceneName;
			Engine.Frame();
			// A scene change is seen by comparing the scene name before and after the engine
			// frame.
			if (Engine.sceneName != before)
			{
				Say("scene loaded: " + Engine.sceneName);
				sceneFrame = 0;
			}
			else if (Engine.sceneName == "Scene1")
			{
				sceneFrame++;
			}
			FlushLog();
		}

		public void FlushLog()
		{
			while (logShown < Engine.log.Count)
			{
				// Each line is tagged with Engine.frameCount at flush time.
				output.WriteLine("[" + Engine.frameCount + "] " + Engine.log[logShown++]);
			}
		}

		public void PrintScreen()
		{
			PrintScreen(sceneFrame);
		}

		public void PrintScreen(int at)
		{
			output.WriteLine("=== screen at frame " + at + " (" + Engine.screen.Count + " draws) ===");
			foreach (Draw d in Engine.screen)
			{
				// Quads without a texture are left out unless printAllDraws is set.
				if (printAllDraws || d.kind != "quad" || d.texture != null)
				{
					output.WriteLine("  " + d);
				}
			}
			output.WriteLine("=== end of screen ===");
		}

		void Say(string s)
		{
			// The log is flushed first, so engine messages come out before this line.
			FlushLog();
			output.WriteLine(s);
		}
	}
}
