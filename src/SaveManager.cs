/*
 * Keeps the player's saves in two kinds of file. A general file holds the user id, life, read
 * messages, unlocks, owned items and album lists, and SaveGeneralFile rewrites it whole. Each slot
 * has its own story, info and screenshot files. The story state comes from PseudoGame, and a load
 * goes through MainThreadController. Life can be gained once per local day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Controller;
using NovelUI;

/// <summary>
/// セーブデータ管理。スロットごとのファイルと、ユーザーID・ライフ・既読・アンロックを持つ全体ファイル。
/// The autosave is the slot after the ten visible ones.
/// </summary>
public class SaveManager
{
	public const int SaveSlotNumber = 10;
	/// <summary>
	/// The autosave shares the slots' numbering, so its story file is save10.dat.
	/// </summary>
	public const int AutoSaveLoadNumber = SaveSlotNumber;
	const string GeneralFileName = "general.dat";

	public enum TapjoyConnectInfo
	{
		NotSent, Sent, Failed
	}

	static SaveManager instance;
	public static SaveManager Instance
	{
		get
		{
			// Created on first access, which runs the constructor and so reads the general file or
			// sets up fresh state before any other call.
			if (instance == null)
				instance = new SaveManager();
			return instance;
		}
	}

	SaveStructure.GeneralSave general = new SaveStructure.GeneralSave();
	public List<string> nonConsumableItems = new List<string>();
	public TapjoyConnectInfo tapjoyState;
	/// <summary>The script variables of the running game.</summary>
	public Akomachi.Akomachi GlobalVarTable
	{
		get { return Singleton<PseudoGame>.Instance.Akomachi; }
	}

	public SaveManager()
	{
		// With no general file, a fresh user id and empty lists are set up in memory only; the
		// file appears on the first SaveGeneralFile.
		if (!ES2.Exists(GeneralFileName))
		{
			general.user_id = Guid.NewGuid().ToString();
			general.readlog = new List<SaveStructure.Scenario>();
			AlbumManager.Instance.InitUnlockedCGList();
			AlbumManager.Instance.UnlockedMovies = new List<int>();
			return;
		}
		// The keys must match those SaveGeneralFile writes; the read log is stored as strings and
		// converted back.
		using (var reader = ES2Reader.Create(GeneralFileName))
		{
			general.user_id = reader.Read<string>("user_id");
			general.life = reader.Read<int>("life");
			general.previous_lifegain = reader.Read<DateTime>("previous_lifegain");
			general.FromStringListReadLog(reader.ReadList<string>("readlog"));
			general.spcgUnlocked = reader.Read<bool>("spcg");
			nonConsumableItems = reader.ReadList<string>("items");
			AlbumManager.Instance.UnlockedCgs = reader.ReadList<string>("album_cg");
			AlbumManager.Instance.UnlockedMovies = reader.ReadList<int>("album_movie");
		}
	}

	public void SaveGeneralFile()
	{
		using (var writer = ES2Writer.Create(GeneralFileName))
		{
			writer.Write(general.user_id, "user_id");
			writer.Write(general.life, "life");
			writer.Write(general.previous_lifegain, "previous_lifegain");
			writer.Write(general.ToStringListReadLog(), "readlog");
			writer.Write(general.spcgUnlocked, "spcg");
			writer.Write(nonConsumableItems, "items");
			writer.Write(AlbumManager.Instance.UnlockedCgs, "album_cg");
			writer.Write(AlbumManager.Instance.UnlockedMovies, "album_movie");
			writer.Save();
		}
	}

	#region ユーザー
	public string User_ID
	{
		get { return general.user_id; }
	}

	public string GetUserId()
	{
		return User_ID;
	}

	/// <summary>Counts the messages read whose id, the scenario's name and the word id, meets predicate.</summary>
	public float ReadCount(Func<string, bool> predicate)
	{
		var parser = Singleton<Parser>.Instance;
		// Each read word becomes the text "name wordId". For example, a scenario named "intro"
		// with words 1 and 2 gives "intro 1" and "intro 2", and predicate picks among them.
		return general.readlog.SelectMany(s => {
			var name = parser.FindName(s.scenario_id);
			return s.word_id.Select(w => name + " " + w);
		}).Count(predicate);
	}

	/// <summary>A message shown is recorded as read once, under its scenario.</summary>
	public void MarkAsRead(int scenarioId, int wordId)
	{
		var scenario = general.readlog.FirstOrDefault(s => s.scenario_id == scenarioId);
		// A new scenario gets a fresh entry and a new word is appended. A word already recorded
		// returns without rewriting the file.
		if (scenario == null)
			general.readlog.Add(SaveStructure.Scenario.ScenarioWithNewIdAndWordId(scenarioId, wordId));
		else if (!scenario.word_id.Contains(wordId))
			scenario.word_id.Add(wordId);
		else
			return;
		SaveGeneralFile();
	}

	public bool IsSPCGUnlocked()
	{
		return general.spcgUnlocked;
	}

	public void UnlockSPCG()
	{
		general.spcgUnlocked = true;
		SaveGeneralFile();
	}
	#endregion

	#region ライフ
	public int GetCurrentLife()
	{
		return general.life;
	}

	/// <summary>デイリーボーナス等。獲得日時を更新する</summary>
	public void GainLife(int amount)
	{
		// Stamping the time makes IsLifeGainAvailable false until the next local midnight.
		general.previous_lifegain = DateTime.Now;
		GainLifeWithoutLifeGainUpdate(amount);
	}

	public void GainLifeWithoutLifeGainUpdate(int amount)
	{
		// amount is added as given, so a negative amount spends life; the file is saved at once.
		general.life += amount;
		SaveGeneralFile();
	}

	/// <summary>一日一回</summary>
	public bool IsLifeGainAvailable()
	{
		// Compares calendar dates only, so a gain at 23:50 yesterday makes it available again at
		// 00:00 today.
		return general.previous_lifegain.Date < DateTime.Today;
	}

	public TimeSpan TimeSpanToNextDay()
	{
		return DateTime.Today.AddDays(1) - DateTime.Now;
	}

	/// <summary>The server's time must fall on the device's date, so a moved clock gets no bonus.</summary>
	public bool LifeGainUnixTimeValidation(long unixtime)
	{
		// The seconds are turned into the device's local date before comparing, so a server time
		// from yesterday fails.
		return DateTimeOffset.FromUnixTimeSeconds(unixtime).LocalDateTime.Date == DateTime.Today;
	}
	#endregion

	#region セーブスロット
	static string SlotFile(int index)
	{
		// Slot 3 gives save3.dat, with its info in save3_info.dat and its screenshot in save3.png.
		return "save" + index + ".dat";
	}

	static string InfoFile(int index)
	{
		return "save" + index + "_info.dat";
	}

	static string ScreenShotFile(int index)
	{
		return "save" + index + ".png";
	}

	public void AutoSave()
	{
		// Only the story file is written; the autosave has no info or screenshot.
		Singleton<PseudoGame>.Instance.Save(SlotFile(AutoSaveLoadNumber));
	}

	/// <summary>The newer screens hand over the game's save file as Base64 (NovelManager.Save).</summary>
	public void AutoSave(string novelSaveData)
	{
		// The Base64 text is decoded back to the bytes PseudoGame saved; malformed text makes
		// Convert throw.
		ES2.SaveRaw(Convert.FromBase64String(novelSaveData), SlotFile(AutoSaveLoadNumber));
	}

	/// <summary>起動時: 選ばれたスロット、なければオートセーブから再開する。ルート選択からのジャンプは新規</summary>
	public bool InitialLoad()
	{
		int slot = BaseNovelController.Load ? BaseNovelController.SaveSlot : AutoSaveLoadNumber;
		// && binds tighter than ||, so this fails for a route jump that is not a load, or when the
		// chosen slot has no story file.
		if (BaseNovelController.Jump && !BaseNovelController.Load || !DoesIndividualSaveExist(slot))
			return false;
		LoadIndividualSaveState(slot, true);
		return true;
	}

	public bool DoesIndividualSaveExist(int index)
	{
		return ES2.Exists(SlotFile(index));
	}

	public bool IsIndividualDataExist(int index)
	{
		return DoesIndividualSaveExist(index);
	}

	public void SaveIndividualData(int index)
	{
		var game = Singleton<PseudoGame>.Instance;
		game.Save(SlotFile(index));
		// The info keeps the last speaker and message and a screen capture for the slot list.
		SaveInformation(index, new SaveStructure.IndividualSaveInformation(game.LastSpeaker, game.LastMessage, game.CaptureScreen()));
	}

	public void SaveIndividualData(int index, string eventBin, SaveStructure.IndividualSaveInformation info)
	{
		ES2.SaveRaw(Convert.FromBase64String(eventBin), SlotFile(index));
		SaveInformation(index, info);
	}

	void SaveInformation(int index, SaveStructure.IndividualSaveInformation info)
	{
		using (var writer = ES2Writer.Create(InfoFile(index)))
		{
			writer.Write(info.savetime, "savetime");
			writer.Write(info.current_speaker, "speaker");
			writer.Write(info.current_caption, "caption");
			writer.Save();
		}
		ES2.SaveImage(info.screenShot, ScreenShotFile(index));
	}

	public void LoadIndividualSaveState(int index, bool initial)
	{
		var game = Singleton<PseudoGame>.Instance;
		var playing = game.Data;
		game.Load(SlotFile(index));
		var loaded = game.Data;
		// The running story keeps its state until LoadFrom puts the loaded one in place.
		game.Data = playing;
		// initial is passed on unchanged; InitialLoad sets it true at start-up.
		Singleton<MainThreadController>.Instance.LoadFrom(loaded, initial);
	}

	public SaveStructure.IndividualSaveInformation LoadIndividualSaveInformation(int index)
	{
		var info = new SaveStructure.IndividualSaveInformation();
		using (var reader = ES2Reader.Create(InfoFile(index)))
		{
			info.savetime = reader.Read<DateTime>("savetime");
			info.current_speaker = reader.Read<string>("speaker");
			info.current_caption = reader.Read<string>("caption");
		}
		return info;
	}

	public Texture2D LoadIndividualSaveScreenShot(int index)
	{
		return ES2.LoadImage(ScreenShotFile(index));
	}

	/// <summary>With the screenshot; null for an empty slot.</summary>
	public SaveStructure.IndividualSaveInformation IndividualSaveInformation(int index)
	{
		// Emptiness is judged by the story file alone; the info and screenshot are then read from
		// their own files.
		if (!DoesIndividualSaveExist(index))
			return null;
		var info = LoadIndividualSaveInformation(index);
		info.screenShot = LoadIndividualSaveScreenShot(index);
		return info;
	}
	#endregion
}
