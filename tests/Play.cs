using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example host does: a fresh engine, the example's scenes and its commands.
/// </summary>
static class Play
{
	// Loads a scene index and runs the frame in which its scripts start.
	public static void Load(int level)
	{
		Engine.Reset();
		Engine.sceneLoaded = Scenes.Build;
		Application.LoadLevel(level);
		Engine.Frame();
		Engine.Frame();
	}

	// The first level, reached as a new player reaches it: from the menu's New Game.
	public static void NewGame()
	{
		Load(1);
		Do("click", "NewGame");
	}

	// Loads a scene as the game does, keeping the prefs, and runs the frame in which it starts.
	public static void Reload(int level)
	{
		Application.LoadLevel(level);
		Frames(2);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	public static void Seconds(float seconds)
	{
		Frames((int)Math.Ceiling(seconds * 60));
	}

	public static void Do(string command, string argument)
	{
		Program.Run(command, argument);
	}

	public static GameMaster Master { get { return Get<GameMaster>("GameMaster"); } }

	public static Player_script Player { get { return Get<Player_script>("Player"); } }

	public static T Get<T>(string name)
	{
		return Scenes.Get(name).GetComponent<T>();
	}

	public static Collider2D Box(string name)
	{
		return Get<Collider2D>(name);
	}

	public static bool Shown(string name)
	{
		return Scenes.Get(name).activeSelf;
	}

	// What the game printed while the action ran.
	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
