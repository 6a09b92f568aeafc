using System;
using System.IO;
using Controller;
using Kotori.Lib.Xkomachi;
using NovelUI;
using UnityEngine;
using Xunit;

// Saving: slots and the autosave bring a game back, and the life rules of the general file.
public class SaveTests
{
	static PseudoGame Game { get { return Singleton<PseudoGame>.Instance; } }

	static void LoadNovel()
	{
		Application.LoadLevel("Novel");
		EngineHost.StepSeconds(0.5f);
	}

	static void AdvanceTo(int wordId)
	{
		for (int i = 0; i < 40 && Game.Data.wordId < wordId; i++) {
			Example.Program.Run(new[] { "tap", "640", "500" });
			EngineHost.StepSeconds(0.5f);
		}
		Assert.Equal(wordId, Game.Data.wordId);
	}

	static bool HasLayer(string name)
	{
		return Game.Data.layerSets[Utility.MainLayerSetName].children.ContainsKey(name);
	}

	[Fact]
	public void SlotAndAutosaveBringTheGameBack()
	{
		EngineHost.Reset();
		EngineHost.PersistentDataPath = Directory.CreateTempSubdirectory("saves-").FullName;
		Example.Scenes.RegisterAll();
		BaseNovelController.Load = BaseNovelController.Jump = false;
		LoadNovel();
		AdvanceTo(2);
		Game.Akomachi.dance(Game.Akomachi.parseOrThrow("route = 2"));
		SaveManager.Instance.SaveIndividualData(2);
		AdvanceTo(3);
		Assert.True(HasLayer("girl"));
		SaveManager.Instance.AutoSave();

		LoadNovel();
		Assert.Equal(3, Game.Data.wordId);
		Assert.True(HasLayer("girl"));

		BaseNovelController.Load = true;
		BaseNovelController.SaveSlot = 2;
		LoadNovel();
		BaseNovelController.Load = false;
		Assert.Equal(1, Game.Data.scenarioId);
		Assert.Equal(2, Game.Data.wordId);
		Assert.True(HasLayer("bg"));
		Assert.False(HasLayer("girl"));
		Assert.Equal(2, ((IIntType)new VarTable(SaveManager.Instance.GlobalVarTable)["route"]).ToInt());
		Assert.Contains(Singleton<Sounds>.Instance.GetComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "bgm01");
		Assert.Equal("Amane", SaveManager.Instance.LoadIndividualSaveInformation(2).current_speaker);
	}

	[Fact]
	public void DailyBonusOncePerDayCheckedAgainstServerTime()
	{
		File.Delete(Path.Combine(Application.persistentDataPath, "general.dat"));
		var save = new SaveManager();
		Assert.True(save.IsLifeGainAvailable());
		save.GainLife(120);
		save.GainLifeWithoutLifeGainUpdate(100);
		var reloaded = new SaveManager();
		Assert.False(reloaded.IsLifeGainAvailable());
		Assert.Equal(220, reloaded.GetCurrentLife());
		Assert.Equal(save.GetUserId(), reloaded.GetUserId());

		var nextDay = DateTime.Now + save.TimeSpanToNextDay();
		Assert.InRange((nextDay - DateTime.Today.AddDays(1)).TotalSeconds, -1, 1);

		long now = DateTimeOffset.Now.ToUnixTimeSeconds();
		Assert.True(save.LifeGainUnixTimeValidation(now));
		Assert.False(save.LifeGainUnixTimeValidation(now + 2 * 24 * 3600));
		Assert.False(save.LifeGainUnixTimeValidation(now - 2 * 24 * 3600));
	}
}
