/*
 * Checks that an autosave taken mid-play and reloaded through a scene load restores the word
 * position, main layers, script variables and playing music. It also checks that the save
 * manager's daily life bonus lasts across a new instance and accepts only server times near the
 * device clock. Both helpers read the single PseudoGame instance, so every check sees whatever
 * state the last scene load left.
 */
using System;
using Controller;
using Kotori.Lib.Xkomachi;
using UnityEngine;
using Xunit;

// Saving: the autosave brings a game back, and the life rules of the general file.
public class SaveTests
{
	static PseudoGame Game { get { return Singleton<PseudoGame>.Instance; } }

	static bool HasLayer(string name)
	{
		// Only direct children of the main layer set are searched, so a layer held in any other
		// set reads as absent.
		return Game.Data.layerSets[Utility.MainLayerSetName].children.ContainsKey(name);
	}

	[Fact]
	public void AutosaveBringsTheGameBackWithItsLayersVariablesAndMusic()
	{
		TestHost.Start("Novel", 0.5f);
		// The cap of 40 taps keeps the loop from hanging if wordId never reaches 3; the assert
		// below then fails instead.
		for (int i = 0; i < 40 && Game.Data.wordId < 3; i++) TestHost.Do("tap", "640", "500");
		Game.Akomachi.dance(Game.Akomachi.parseOrThrow("route = 2"));
		SaveManager.Instance.AutoSave();

		Application.LoadLevel("Novel");
		EngineHost.StepSeconds(0.5f);
		Assert.Equal(3, Game.Data.wordId);
		Assert.True(HasLayer("bg") && HasLayer("girl"));
		// The value is read through the save manager's global table, so the route set before the
		// autosave must have come back through save and load.
		Assert.Equal(2, ((IIntType)new VarTable(SaveManager.Instance.GlobalVarTable)["route"]).ToInt());
		Assert.Contains(Singleton<Sounds>.Instance.GetComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "bgm01");

		// Past the choice, the game comes back in the scenario it was saved in.
		for (int i = 0; i < 40 && (Game.Data.scenarioId != 2 || Game.Data.wordId < 2); i++) TestHost.Do("tap", "640", "500");
		SaveManager.Instance.AutoSave();
		Application.LoadLevel("Novel");
		EngineHost.StepSeconds(1f);
		Assert.Equal(2, Game.Data.scenarioId);
		Assert.True(TestHost.Shows("The trains were late again."));
	}

	[Fact]
	public void DailyBonusOncePerDayCheckedAgainstServerTime()
	{
		TestHost.Fresh();
		var save = new SaveManager();
		Assert.True(save.IsLifeGainAvailable());
		save.GainLife(120);
		save.GainLifeWithoutLifeGainUpdate(100);
		var reloaded = new SaveManager();
		Assert.False(reloaded.IsLifeGainAvailable());
		// 120 from the bonus plus 100 from the plain gain gives 220; the first gain alone marks
		// the bonus as taken for today.
		Assert.Equal(220, reloaded.GetCurrentLife());
		Assert.Equal(save.GetUserId(), reloaded.GetUserId());

		var nextDay = DateTime.Now + save.TimeSpanToNextDay();
		// The next day must land on the coming midnight, within one second either way.
		Assert.InRange((nextDay - DateTime.Today.AddDays(1)).TotalSeconds, -1, 1);

		long now = DateTimeOffset.Now.ToUnixTimeSeconds();
		Assert.True(save.LifeGainUnixTimeValidation(now));
		// Times two days ahead of or behind the device clock are refused.
		Assert.False(save.LifeGainUnixTimeValidation(now + 2 * 24 * 3600));
		Assert.False(save.LifeGainUnixTimeValidation(now - 2 * 24 * 3600));
	}
}
