using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Example;
using LanmeTia;
using NovelUI;
using UnityEngine;
using Xunit;

/// <summary>
/// What the tests share: the server stand-in (started when the tests load, as the proxy of every request), a first start of
/// the game in a scene as the example builds it, its commands, and what the screen shows.
/// </summary>
public static class TestHost
{
	[ModuleInitializer]
	internal static void StartServer()
	{
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + new StubServer.Server().Start());
		NovelAPI.Init("http://novel-api.example/novel/api/", "tester", "1", 1);
	}

	// A fresh engine and data folder, which the save manager reads anew.
	public static void Fresh()
	{
		EngineHost.Reset();
		EngineHost.PersistentDataPath = Directory.CreateTempSubdirectory("tests-").FullName;
		typeof(SaveManager).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new SaveManager());
	}

	// A first start of the game in that scene as the example builds it; before runs ahead of the load.
	public static void Start(string scene, float seconds = 1.5f, Action before = null)
	{
		Fresh();
		Scenes.RegisterAll();
		BaseNovelController.Load = BaseNovelController.Jump = false;
		before?.Invoke();
		Application.LoadLevel(scene);
		EngineHost.StepSeconds(seconds);
	}

	// One command of the example, then a little time.
	public static void Do(params string[] command)
	{
		Program.Run(command);
		EngineHost.StepSeconds(0.5f);
	}

	// Runs frames until done holds (an answer of the server has come back).
	public static void StepUntil(Func<bool> done)
	{
		for (int i = 0; i < 2000 && !done(); i++)
		{
			EngineHost.Step();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	public static GameObject Find(string name) { return Program.Objects().LastOrDefault(o => o.name == name && Program.Active(o)); }

	// A text, label or message line of that text is on the screen.
	public static bool Shows(string text) { return Program.Objects().Any(o => Program.Shown(o) && Program.Text(o) == text); }
}
