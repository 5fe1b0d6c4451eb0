using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the host's part. It loads scene 0 and reads one command a line from standard
/// input (frames N, axis NAME VALUE, press NAME, click METHOD, touch TAG, leave TAG), printing a
/// status line after each, until the input ends or the game quits.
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
		if (command == "frames")
			frames = int.Parse(argument);
		else if (command == "axis")
			Input.SetAxis(argument.Split(' ')[0], float.Parse(argument.Split(' ')[1]));
		else if (command == "press")
			Input.Press(argument);
		else if (command == "click")
			Click(argument);
		else if (command == "touch")
			Engine.Touch(PlayerCollider(), GameObject.FindGameObjectWithTag(argument).GetComponent<Collider2D>());
		else if (command == "leave")
			Engine.Leave(PlayerCollider(), GameObject.FindGameObjectWithTag(argument).GetComponent<Collider2D>());
		if (command == "axis")
			return;
		int built = Scenes.built;
		for (int i = 0; i < frames; i++)
			Engine.Frame();
		// A scene that was just loaded starts in the next frame, as the player would see it.
		if (Scenes.built != built)
			Engine.Frame();
	}

	// Calls the public method as its UI button would, on the scene's script that has it.
	static void Click(string method)
	{
		foreach (MonoBehaviour script in Scenes.scripts)
		{
			MethodInfo found = script.GetType().GetMethod(method, Type.EmptyTypes);
			if (script && found != null)
			{
				found.Invoke(script, null);
				return;
			}
		}
	}

	static Collider2D PlayerCollider()
	{
		return GameObject.FindGameObjectWithTag("Player").GetComponent<Collider2D>();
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
			status += " | " + values.PointsText.text + " | " + values.TimeText.text + " | skulls " + values.Sulls_NumberText.text
				+ " | health " + hero.CurrentHealth + " | arrows " + values.CurrentArrowsNumber + " | " + (hero.IsUsingSword ? "sword" : "bow");
		}
		return status + " | showing: " + string.Join(", ", Scenes.panels.Where(p => p && p.activeSelf).Select(p => p.name));
	}
}
