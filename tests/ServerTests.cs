using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using Controller;
using LanmeTia;
using LanmeTia.Json;
using UnityEngine;
using Xunit;

/// <summary>The server stand-in, started once in this process and set as the proxy of every request.</summary>
public static class TestServer
{
	public static readonly int Port = Start();

	static int Start()
	{
		int port = new StubServer.Server().Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		NovelAPI.Init("http://novel-api.example/novel/api/", "tester", "1", 1);
		return port;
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
		Assert.NotEqual(0, TestServer.Port);
	}

	[Fact]
	public void ReadBringsThePresentsAfterSinceId()
	{
		new GameObject("Queue").AddComponent<PresentQueue>();
		NovelAPI.sinceID = 0;
		NovelAPI.SendRead("1", null, null);
		TestServer.StepUntil(() => EngineHost.Log.Contains("New Present Arrival: A present for you: 100 points!"));

		DataDefault answer = null;
		NovelAPI.sinceID = 1;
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
