/*
 * Mirrors the scene state as plain data in a LocalSaveData: layer sets and their layers by name,
 * BGM, current scenario and word ids, and whether the window is open. The methods edit that data,
 * and Save and Load move it to and from a file through ES2. Awake creates the data with an empty
 * main layer set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Controller
{
    using Scenario.Pseudo;
    public class PseudoGame : MonoBehaviour
    {
        LocalSaveData data;

		string lastSpeaker;
		string lastMessage;

		public Akomachi.Akomachi Akomachi {
			get { return data.akomachi; }
		}

        public Layer FindLayer(LayerSet layerset, string name)
        {
            Layer layer = null;
            layerset.children.TryGetValue(name, out layer);
            return layer;
        }

        public LayerSet FindLayerSet(string name)
        {
            LayerSet set = null;
            data.layerSets.TryGetValue(name, out set);
            return set;
        }

        /// <summary>
        /// Dictionary.Add throws if the parent set already has a layer of that name.
        /// </summary>
        public Layer NewObject(string name, LayerSet parent, int sortingIndex)
        {
            var layer = new Layer();
            parent.children.Add(name, layer);
            layer.name = name;
            layer.sortingIndex = sortingIndex;
            return layer;
        }

        public LayerSet NewLayerSet(string name)
        {
            var layerSet = new LayerSet();
            layerSet.name = name;
			layerSet.children = new System.Collections.Generic.Dictionary<string, Layer>();
            data.layerSets.Add(name, layerSet);
            return layerSet;
        }

        public void RemoveLayer(LayerSet parent, string name)
        {
            parent.children.Remove(name);
        }

        /// <summary>
        /// The given set's own entry is removed, and its layers replace the main set's layers,
        /// which are dropped. The main set must already exist.
        /// </summary>
        public void SwapMainLayerSet(LayerSet layerset)
        {
            data.layerSets.Remove(layerset.name);
            data.layerSets[Utility.MainLayerSetName].children = layerset.children;
        }

        public void SetBGM(string name)
        {
            data.bgm = name;
        }

        /// <summary>
        /// The read mark uses the stored scenario id, so UpdateScenarioId must come first when the
        /// scenario changes.
        /// </summary>
        public void UpdateWordId(int wordId)
        {
            data.wordId = wordId;
            SaveManager.Instance.MarkAsRead(data.scenarioId, wordId);
        }

        public void UpdateScenarioId(int scenarioId)
        {
            data.scenarioId = scenarioId;
        }

		/// <summary>
		/// LastSpeaker and LastMessage live outside data, so Save does not write them and Load does
		/// not change them.
		/// </summary>
		public string LastSpeaker 
		{ 
			get { return lastSpeaker; }
			set { lastSpeaker = value; }
		}
		
		public string LastMessage
		{
			get { return lastMessage; }
			set { lastMessage = value; }
		}
		
		public void SetWindowState(bool open)
		{
			data.openWindow = open;
		}
		
		public LocalSaveData Data
		{
            get { return data; }
			set { data = value; }
		}

		[SerializeField]
		int thumbWidth = 320;
		[SerializeField]
		int thumbHeight = 180;
		/// <summary>
		/// Renders the main layer set of Objects into a texture of thumbWidth by thumbHeight, 320
		/// by 180 by default.
		/// </summary>
		public Texture2D CaptureScreen ()
		{
			return Singleton<Objects>.Instance.MainLayerSet().CreateTexture2D(thumbWidth, thumbHeight);
		}

        /// <summary>
        /// ゲーム状態をセーブデータに保存する。
        /// </summary>
        public void Save(string fileName)
        {
            Debug.Log("State Save to " + fileName);
            var password=  "";
			using (var writer = ES2Writer.Create(fileName))
			{
				data.Save(writer, password);
				writer.Save();
			}
        }

        /// <summary>
        /// セーブデータからゲーム状態を復元する。
        /// </summary>
        public void Load(string fileName)
        {
            Debug.Log("State Load from " + fileName);
            // The state is read into a new object and assigned only after reading ends, so a read
            // that throws leaves the current data in place.
            var d = new LocalSaveData();
			var password = "";
			using (var reader = ES2Reader.Create(fileName))
			{
				d.Load(reader, password);
			}
            Data = d;
        }

        void Awake()
        {
            // エンジンは最初にロードされるのでInitよりも先に実行可能
            data = new LocalSaveData();
            NewLayerSet(Utility.MainLayerSetName);
        }

    }
}
