using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Stands in for the Unity player: registers the scenes, loads "Welcome" and plays commands from the
/// file named on the command line, or from standard input, printing one line after each command.
/// </summary>
public static class Host
{
	public static void Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Start("Welcome");
		Console.WriteLine(Status());
		string line;
		while ((line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length > 0 && !line.StartsWith("#"))
			{
				Console.WriteLine("> " + line);
				Console.WriteLine(Run(line));
			}
		}
	}

	/// <summary>Puts the mouse at the screen's centre, loads the scene and plays its first frame.</summary>
	public static void Start(string scene)
	{
		Input.mousePosition = new Vector3(0.5f * Screen.width, 0.5f * Screen.height, 0);
		Scenes.Register();
		Engine.LoadScene(scene);
		Engine.Step();
	}

	/// <summary>
	/// mouse X Y (screen pixels), release (the left button goes up there) and click NAME (the widget's
	/// onClick) each play one frame; wait N plays N frames.
	/// </summary>
	public static string Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		switch (words[0])
		{
			case "mouse":
				Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
				break;
			case "release":
				Engine.ReleaseMouse();
				break;
			case "click":
				GameObject widget = Engine.Find(words[1]);
				UIEventListener listener = widget != null ? widget.GetComponent<UIEventListener>() : null;
				if (listener == null || listener.onClick == null)
				{
					return "nothing to click: " + words[1];
				}
				listener.onClick(widget);
				break;
			case "wait":
				frames = int.Parse(words[1]);
				break;
			default:
				return "unknown command: " + command;
		}
		for (int i = 0; i < frames; ++i)
		{
			Engine.Step();
		}
		return Status();
	}

	/// <summary>Scene, time, game state, PowerEnergy, then each active controller, projectile and widget.</summary>
	public static string Status()
	{
		StringBuilder line = new StringBuilder();
		line.AppendFormat(CultureInfo.InvariantCulture, "[{0} t={1:F2}]", Application.loadedLevelName, Time.time);
		if (Application.loadedLevelName == "Main")
		{
			line.AppendFormat(" {0} PowerEnergy={1}", GameManager.Instance.CurGameState, PlayerController.Instance.PowerEnergy);
		}
		foreach (BaseController controller in UnityEngine.Object.FindObjectsOfType<BaseController>())
		{
			line.AppendFormat(" | {0} {1} {2}", controller.gameObject.name, controller.CurActiveStateName, controller.transform.position);
		}
		foreach (Projectile projectile in UnityEngine.Object.FindObjectsOfType<Projectile>())
		{
			line.AppendFormat(" | {0} {1} {2}", projectile.gameObject.name, projectile.BrokenArrow.activeSelf ? "broken" : "flying", projectile.transform.position);
		}
		foreach (UISprite sprite in UnityEngine.Object.FindObjectsOfType<UISprite>())
		{
			line.Append(" | shown " + sprite.gameObject.name);
		}
		return line.ToString();
	}
}
