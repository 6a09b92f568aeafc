using System.Collections.Generic;
using Scenario.Pseudo;

namespace Controller
{
	/// <summary>
	/// The state of a game in progress that a save file holds.
	/// </summary>
	public class LocalSaveData : EasySaveInterface
	{
		public Akomachi.Akomachi akomachi = new Akomachi.Akomachi();
		public Dictionary<string, LayerSet> layerSets = new Dictionary<string, LayerSet>();
		public string bgm;
		public int scenarioId;
		public int wordId;
		public bool openWindow;

		public void Save(ES2Writer writer, string ns)
		{
			writer.Write<string>(akomachi.save(), ns + "akomachi");
			writer.Write<string>(new List<string>(layerSets.Keys), ns + "layerSets");
			foreach (var pair in layerSets) {
				pair.Value.Save(writer, ns + "layerSet:" + pair.Key + ".");
			}
			// No BGM is saved as an empty string, as Layer does with objectName.
			writer.Write<string>(bgm == null ? string.Empty : bgm, ns + "bgm");
			writer.Write<int>(scenarioId, ns + "scenarioId");
			writer.Write<int>(wordId, ns + "wordId");
			writer.Write<bool>(openWindow, ns + "openWindow");
		}

		public void Load(ES2Reader reader, string ns)
		{
			akomachi = new Akomachi.Akomachi(reader.Read<string>(ns + "akomachi"));
			foreach (string key in reader.ReadList<string>(ns + "layerSets")) {
				var set = new LayerSet();
				set.Load(reader, ns + "layerSet:" + key + ".");
				layerSets.Add(key, set);
			}
			bgm = reader.Read<string>(ns + "bgm");
			if (bgm.Length == 0) {
				bgm = null;
			}
			scenarioId = reader.Read<int>(ns + "scenarioId");
			wordId = reader.Read<int>(ns + "wordId");
			openWindow = reader.Read<bool>(ns + "openWindow");
		}
	}
}
