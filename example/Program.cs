using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the host's part. It loads scene 0 and reads one command a line from standard
/// input (frames N, axis NAME VALUE, press NAME, click METHOD, touch TARGET [by PART], leave TARGET
/// [by PART]), printing a status line after each, until the input ends or the game quits. A command
/// that it cannot carry out prints one line that says why, and the game goes on.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.sceneLoaded = Scenes.Build;
		Application.LoadLevel(0);
		Engine.Frame();
		Console.WriteLine(Status());
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			if (words.Length < 2)
				continue;
			Run(words[0], words[1]);
			Console.WriteLine(Status());
		}
	}

	public static void Run(string command, string argument)
	{
		int frames = 1;
		string failed = null;
		if (command == "frames" && !int.TryParse(argument, out frames))
			failed = "not a number: " + argument;
		else if (command == "axis")
			failed = Axis(argument);
		else if (command == "press")
			Input.Press(argument);
		else if (command == "click")
			failed = Click(argument);
		else if (command == "touch" || command == "leave")
			failed = Contact(command, argument);
		if (failed != null)
			Console.WriteLine(failed);
		if (failed != null || command == "axis")
			return;
		int built = Scenes.built;
		for (int i = 0; i < frames; i++)
			Engine.Frame();
		// A scene that was just loaded starts in the next frame, as the player would see it.
		if (Scenes.built != built)
			Engine.Frame();
	}

	static string Axis(string argument)
	{
		string[] words = argument.Split(' ');
		float value;
		if (words.Length != 2 || !float.TryParse(words[1], out value))
			return "not a number: " + argument;
		Input.SetAxis(words[0], value);
		return null;
	}

	// Calls the public method as its UI button would, on the scene's script that has it; a hidden
	// button can't be pressed.
	static string Click(string method)
	{
		GameObject button;
		if (Scenes.made.TryGetValue(method + "Button", out button) && !button.activeInHierarchy)
			return method + "Button is hidden";
		foreach (MonoBehaviour script in Scenes.scripts)
		{
			MethodInfo found = script.GetType().GetMethod(method, Type.EmptyTypes);
			if (script && found != null)
			{
				found.Invoke(script, null);
				return null;
			}
		}
		return "no button calls " + method;
	}

	// The player's collider, or the PART's after "by", touches or leaves the target.
	static string Contact(string command, string argument)
	{
		string[] names = argument.Split(" by ");
		Collider2D target = ColliderOf(names[0]);
		Collider2D part = ColliderOf(names.Length > 1 ? names[1] : "Player");
		if (target == null || part == null)
			return "nothing to " + command + ": " + argument;
		if (command == "touch")
			Engine.Touch(part, target);
		else
			Engine.Leave(part, target);
		return null;
	}

	// The first object with that tag, else with that name.
	static Collider2D ColliderOf(string name)
	{
		GameObject found = GameObject.FindGameObjectWithTag(name) ?? GameObject.Find(name);
		return found == null ? null : found.GetComponent<Collider2D>();
	}

	public static string Status()
	{
		string status = "level " + Application.loadedLevel;
		GameObject master = GameObject.FindGameObjectWithTag("GameMaster");
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (master != null && player != null)
		{
			GameMaster values = master.GetComponent<GameMaster>();
			Player_script hero = player.GetComponent<Player_script>();
			Rigidbody2D body = player.GetComponent<Rigidbody2D>();
			status += " | " + values.PointsText.text + " | " + values.TimeText.text + " | skulls " + values.Sulls_NumberText.text
				+ " | health " + hero.CurrentHealth + " | arrows " + values.CurrentArrowsNumber + " | " + (hero.IsUsingSword ? "sword" : "bow")
				+ " | facing " + (hero.IsFacingRight ? "right" : "left") + " | velocity " + string.Format("({0:0.##;-0.##;0}, {1:0.##;-0.##;0})", body.velocity.x, body.velocity.y);
		}
		return status + " | showing: " + string.Join(", ", Scenes.panels.Where(p => p && p.activeSelf).Select(p => p.name));
	}
}
