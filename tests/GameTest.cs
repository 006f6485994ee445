// Shared setup of the tests: a fresh engine with the example's scenes, a PlayerPrefs file of the test's own, the player's commands and what the game shows.
using System;
using System.IO;
using GoogleAnalytics;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Cloud.Analytics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly string prefs = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		Engine.Reset();
		Scenes.RegisterAll();
		PlayerPrefs.FilePath = prefs;
		Advertisement.testResult = ShowResult.Finished;
		AppLovin.testRewardResult = "REWARDAPPROVED";
		Scenes.SetPlatform("Android");
		AndroidNotificationManager.launchNotificationId = -1;
		NativeDialog.Current = null;
		UnityAnalytics.hits.Clear();
		Client.hits.Clear();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	// What the player log shows: the program's standard output.
	protected string Log { get { return output.ToString(); } }

	protected static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Step();
	}

	// The game closed and started again, as the build of that platform: a fresh engine that reads the same PlayerPrefs file.
	protected void Relaunch(string platform = "Android", string cobrand = "simple")
	{
		Engine.Reset();
		Scenes.SetPlatform(platform, cobrand);
		PlayerPrefs.FilePath = prefs;
		Load("GameScene");
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Execute(command);
	}

	// From the title: the level's chapter and button (level 12 is chapter 2, mission 3), then its garage.
	protected static void ToGarage(int level)
	{
		if (level > 0)
			Data.unlockAllLevels();
		Do("click PlayButton", "wait 2");
		for (int i = 0; i < level / DataManager.LEVELS_PER_PACK; i++)
			Do("click NextChapterButton", "wait 1");
		Do("click element" + (level % DataManager.LEVELS_PER_PACK).ToString("00"), "wait 2");
	}

	// From the title into the level, its clock running.
	protected static void StartLevel(int level)
	{
		ToGarage(level);
		Do("click IntroOkButton", "wait 1", "click NextButton", "wait 2", "click IntroOkButton", "wait 1");
	}

	// Level 1's drive: throttle, brake to a stop on its parking spot, then the five seconds there.
	protected static void Park()
	{
		Do("press ThrottleButton", "wait 2.5", "release", "press BrakeButton", "wait 1.5", "release", "wait 6");
	}

	// Puts the car there, stopped, as if driven.
	protected static void CarAt(float x, float z, float angle = 0)
	{
		Transform car = Find("PlayerCar").transform;
		car.position = new Vector3(x, 0, z);
		car.eulerAngles = new Vector3(0, angle, 0);
		Engine.Step();
	}

	// The active object of that name or path end ("element01/Label"), as the click command finds it.
	protected static GameObject Find(string name)
	{
		return Commands.Find(name);
	}

	protected static bool Shown(string name)
	{
		return Find(name) != null;
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	protected static DataManager Data { get { return DataManager.Instance; } }
}
