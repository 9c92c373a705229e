using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is global, as in Unity: one run at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, in a new run, and plays typed commands.
/// </summary>
static class Play
{
	static StringWriter output = new StringWriter();

	/// <summary>A new run (no objects or saved values, the scripts' statics at their defaults);
	/// then before, then the example's launch.</summary>
	public static void Launch(Action before = null)
	{
		Console.SetOut(output);
		Engine.Reset();
		foreach (FieldInfo f in typeof(StaticVariables).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly))
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		before?.Invoke();
		Program.Launch();
	}

	/// <summary>Runs the commands; returns what the game printed meanwhile.</summary>
	public static string Do(params string[] lines)
	{
		output.GetStringBuilder().Clear();
		foreach (string line in lines)
			Program.Run(line);
		return output.ToString();
	}

	/// <summary>What an earlier run saved: the cars and levels owned, the money, the tutorial seen.</summary>
	public static Action Saved(string cars = "1000000000", string levels = "100000000000000", int money = 0)
	{
		return () =>
		{
			PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, cars);
			PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionArray, levels);
			PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 1);
			PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, money);
			PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial, 1);
		};
	}

	public static string Press(string button) { return Do("send UIInput InputRecieved " + button); }

	public static void ToCarSelection(Action before = null)
	{
		Launch(before);
		Do("wait 1");
		Press("Play");
		Do("wait 5.2");
	}

	public static void ToLevelSelection(Action before = null)
	{
		ToCarSelection(before);
		Press("CarSelect");
		Do("wait 2");
	}

	/// <summary>Plays the level with car 1, the game's scene just loaded.</summary>
	public static void ToGame(Action before, int level = 1)
	{
		ToLevelSelection(before);
		Do("send LevelSelection SelectLevel " + level, "wait 2.2");
	}
}
