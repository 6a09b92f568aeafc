/*
 * Builds the example's novel scene over scenario XML, taps through it, and checks the message
 * window, speaker, layers, music, option buttons and the saved position. Play must run first in
 * every test because it resets the engine and the data folder. It then wraps the scenarios in a
 * novel root and registers them as the script asset that the scene loads.
 */
using System.Linq;
using Controller;
using Example;
using UnityEngine;
using Xunit;
using static TestHost;

// Scenarios of our own played through MainThreadController in the novel scene of the example, driven by taps.
public class ScenarioTests
{
	static void Play(string scenarios)
	{
		Fresh();
		// The folder of this asset matches the scenarioPath set two lines below, which is how the
		// scene finds these scenarios.
		EngineHost.RegisterPrefab("TestScenarios/script", new TextAsset("<novel><scenarios>" + scenarios + "</scenarios></novel>"));
		NovelScene.Build();
		Singleton<Parser>.Instance.Set("scenarioPath", "TestScenarios");
		// Two seconds lets the first word show before any test reads it.
		EngineHost.StepSeconds(2);
	}

	// The message window's text as shown.
	static string Shown()
	{
		var lines = Singleton<MessageController>.Instance.transform.FindChild("TextLines");
		// Lines are joined with newlines, so a one-line word compares equal to its bare text.
		return string.Join("\n", lines.Cast<Transform>().Select(t => t.GetComponent<TextMesh>().text));
	}

	static LocalSaveData Data { get { return Singleton<PseudoGame>.Instance.Data; } }

	[Fact]
	public void OneTapMovesFromTheFirstMessageToTheSecond()
	{
		Play("<scenario id='1'><word id='1' speaker='Kotori'>First.</word><word id='2' speaker='Amane'>Second.</word></scenario>");
		Assert.Equal("First.", Shown());
		Assert.Equal("Kotori", Singleton<MessageController>.Instance.Speaker);
		Do("tap", "640", "300");
		EngineHost.StepSeconds(1);
		Assert.Equal("Second.", Shown());
		Assert.Equal("Amane", Singleton<MessageController>.Instance.Speaker);
		Assert.Equal(2, Data.wordId);
	}

	[Fact]
	public void AScenarioOfEveryKindPlaysThroughTaps()
	{
		Play(@"<scenario id='1'>
				<layer name='bg' index='0' x='640' y='360'/>
				<act target='bg'><show image='room'/></act>
				<bgm src='bgm01'/>
				<thread name='t'><act target='bg' duration='3000'><move x='100' y='0'/></act></thread>
				<word id='1' speaker='Kotori'>Hello.</word>
				<join name='t'/>
				<select><option target='2'>Go</option><option target='3'>Stay</option></select>
			</scenario>
			<scenario id='2'><eval>went = 1</eval><jump id='4'/></scenario>
			<scenario id='3'><jump id='4'/></scenario>
			<scenario id='4'><switch><case target='5'>went == 1</case><case target='6'>true</case></switch></scenario>
			<scenario id='5'><word id='1'>Went.</word></scenario>
			<scenario id='6'><word id='1'>Stayed.</word></scenario>");
		// The layer comes back as the image controller that the show action filled, so the image
		// key it holds can be checked.
		var bg = (SingleImageController)Singleton<Objects>.Instance.FindLayer(null, "bg");
		Assert.Equal("room", bg.ImageModel.Key);
		var bgm = Singleton<Sounds>.Instance.GetComponent<AudioSource>();
		Assert.True(bgm.isPlaying && bgm.loop);
		Assert.Equal("bgm01", Data.bgm);
		Assert.Equal("Hello.", Shown());

		// The word ends, but the join waits for the thread's move.
		Do("tap", "640", "300");
		// Half a second into the three-second move, the layer sits strictly between 0 and 1, and
		// the join still holds back the select, so no buttons exist yet.
		Assert.True(bg.Position.x > 0 && bg.Position.x < 1);
		Assert.Equal(0, Singleton<SelectController>.Instance.transform.childCount);
		EngineHost.StepSeconds(1);
		// After another second the test expects the move to have finished and the select to have
		// built one button per option.
		Assert.Equal(1f, bg.Position.x, 3);
		Assert.Equal(2, Singleton<SelectController>.Instance.transform.childCount);

		// The second option leads to its own target, not the first's.
		Do("tap", "640", "400");
		EngineHost.StepSeconds(1);
		Assert.Equal("Stayed.", Shown());
		// Stay leads to scenario 3, which jumps to 4; went was never set there, so only the true
		// case holds and play lands in 6.
		Assert.Equal(6, Data.scenarioId);
	}

	[Theory]
	[InlineData(1, "One.")]
	[InlineData(3, "None.")]
	public void ASwitchTakesTheBranchWhoseCaseHolds(int v, string shown)
	{
		// With v 1 the first case jumps to 2. With v 3 neither case holds, because 3 is not below
		// 3, so play stays and shows the word after the switch. The escaped entities read as the
		// >, && and < operators.
		Play(@"<scenario id='1'><eval>v = " + v + @"</eval>
				<switch><case target='2'>v == 1</case><case target='3'>v &gt; 1 &amp;&amp; v &lt; 3</case></switch>
				<word id='1'>None.</word></scenario>
			<scenario id='2'><word id='1'>One.</word></scenario>
			<scenario id='3'><word id='1'>Two.</word></scenario>");
		Assert.Equal(shown, Shown());
	}
}
