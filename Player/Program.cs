/*
 * Drives the game headless from commands on standard input. A background thread queues each input
 * line, and the main loop runs one engine frame per pass, taking at most one command between
 * frames. After click, type, key or send it runs 0.2 s of frames; wait runs the number of seconds
 * given. The loop ends on quit, on an engine quit request, or once input closes and pending work
 * has settled.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: loads the named scene, runs frames at about 60 a second and reads typed commands
/// (click, type, key, send, wait, quit) from standard input, one a line.
/// </summary>
public static class Program
{
	private const float FrameTime = 1f / 60f;
	private static string s_Printed = string.Empty;

	public static int Main(string[] args)
	{
		Scenes.Register();
		Engine.LoadScene(args.Length > 0 ? args[0] : "00_InitScene");

		BlockingCollection<string> input = new BlockingCollection<string>();
		// Console.ReadLine blocks, so lines are read on their own thread and frames keep running
		// while no input arrives; as a background thread it does not keep the process alive while
		// stdin stays open.
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) input.Add(line);
			input.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();

		while (!Engine.QuitRequested)
		{
			string line;
			if (input.TryTake(out line, 0))
			{
				if (!Command(line.Trim())) break;
			}
			else if (input.IsCompleted)
			{
				// End of input: let pending work settle, at most 10 s.
				for (int i = 0; i < 600 && Engine.Busy && !Engine.QuitRequested; i++) Frame();
				break;
			}
			else Frame();
		}
		return 0;
	}

	private static bool Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1] : string.Empty;
		switch (words.Length > 0 ? words[0] : string.Empty)
		{
			case "": return true;
			case "quit": return false;
			case "wait":
				Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
				return true;
			case "click": Engine.Click = rest; break;
			case "type":
				string[] field = rest.Split(new[] { ' ' }, 2);
				// "type 3 hello world" stores "hello world" in Typed[3]; a bare index stores an
				// empty string.
				Engine.Typed[int.Parse(field[0])] = field.Length > 1 ? field[1] : string.Empty;
				break;
			case "key": Engine.Key = (KeyCode)Enum.Parse(typeof(KeyCode), rest); break;
			case "send":
				string[] parts = rest.Split(new[] { ' ' }, 3);
				GameObject target = GameObject.Find(parts[0]);
				if (target == null) Console.WriteLine("send: no object named " + parts[0]);
				else if (parts.Length > 2) target.SendMessage(parts[1], parts[2]);
				else target.SendMessage(parts.Length > 1 ? parts[1] : string.Empty);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				return true;
		}
		Run(0.2f);
		return true;
	}

	private static void Run(float seconds)
	{
		// "wait 1" runs about 60 frames, so time is counted in frames and not read from a clock.
		for (float t = 0f; t < seconds && !Engine.QuitRequested; t += FrameTime) Frame();
	}

	private static void Frame()
	{
		Engine.Frame(FrameTime);
		if (Engine.ScreenText.Length > 0 && Engine.ScreenText != s_Printed)
		{
			s_Printed = Engine.ScreenText;
			Console.Write("---- screen ----\n" + s_Printed + "----------------\n");
		}
		Thread.Sleep((int)(FrameTime * 1000));
	}
}
