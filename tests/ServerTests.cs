using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using Controller;
using LanmeTia;
using LanmeTia.Json;
using UnityEngine;
using Xunit;

/// <summary>The server stand-in, started when the tests load, before any request, as the proxy of every request.</summary>
public static class TestServer
{
	[ModuleInitializer]
	internal static void Start()
	{
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + new StubServer.Server().Start());
		NovelAPI.Init("http://novel-api.example/novel/api/", "tester", "1", 1);
	}

	// Runs frames until the answer has come back.
	public static void StepUntil(Func<bool> done)
	{
		for (int i = 0; i < 2000 && !done(); i++)
		{
			EngineHost.Step();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}
}

// The API client against the server stand-in.
public class ServerTests
{
	public ServerTests()
	{
		EngineHost.Reset();
	}

	[Fact]
	public void ScenarioStartBringsTheListedPresentAsADialogThatAddsItsPoints()
	{
		EngineHost.PersistentDataPath = Directory.CreateTempSubdirectory("server-").FullName;
		Example.Scenes.RegisterAll();
		NovelUI.BaseNovelController.Load = NovelUI.BaseNovelController.Jump = false;
		Application.LoadLevel("Novel");
		TestServer.StepUntil(() => EngineHost.Log.Contains("New Present Arrival: A present for you: 100 points!"));
		int life = SaveManager.Instance.GetCurrentLife();
		Singleton<PresentQueue>.Instance.SetCanShowPresent(true, null);
		EngineHost.Step();
		Assert.Equal(life + 100, SaveManager.Instance.GetCurrentLife());
		Assert.Equal(1, NovelAPI.sinceID);
		Assert.Contains(Example.Program.Objects(), o => o.GetComponent<UILabel>()?.text == "A present for you: 100 points!");

		DataDefault answer = null;
		NovelAPI.SendRead("1", d => answer = d, null);
		TestServer.StepUntil(() => answer != null);
		Assert.Empty(answer.present);
	}

	[Fact]
	public void ServerAndNetworkErrorsReachOnError()
	{
		string error = null, networkError = null;
		NovelAPI.SendContact("", "", d => error = "answered", e => error = e);
		LanmeTia.Network.SendPostRequest<DataDefault>("http://novel-api.example/novel/none", new Dictionary<string, string>(), d => networkError = "answered", e => networkError = e);
		TestServer.StepUntil(() => error != null && networkError != null);
		Assert.Equal("email and body are required", error);
		Assert.Equal("404 Not Found", networkError);
	}
}
