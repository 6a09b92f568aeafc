// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace NovelData
{
    public class SaveManager
    {
        public const int AutoSaveLoadNumber = 0;
        public List<string> nonConsumableItems;
        public object GlobalVarTable { get; set; }
        public static SaveManager Instance { get; set; }
        public void AutoSave(string novelSaveData) { throw new System.NotImplementedException(); }
        public bool IsIndividualDataExist(int index) { throw new System.NotImplementedException(); }
    }
}
