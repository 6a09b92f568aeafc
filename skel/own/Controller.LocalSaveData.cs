// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace Controller
{
    public class LocalSaveData
    {
        public LocalSaveData() { }
        public Akomachi.Akomachi akomachi;
        public string bgm;
        public Dictionary<string, Scenario.Pseudo.LayerSet> layerSets;
        public bool openWindow;
        public int scenarioId;
        public int wordId;
        public void Load(ES2Reader reader, string ns) { throw new System.NotImplementedException(); }
        public void Save(ES2Writer writer, string ns) { throw new System.NotImplementedException(); }
    }
}
