// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public class SaveManager
{
    public const int SaveSlotNumber = 10;
    public List<string> nonConsumableItems;
    public SaveManager.TapjoyConnectInfo tapjoyState;
    public static SaveManager Instance { get; set; }
    public string User_ID { get; set; }
    public void AutoSave() { throw new System.NotImplementedException(); }
    public void AutoSave(string novelSaveData) { throw new System.NotImplementedException(); }
    public bool DoesIndividualSaveExist(int index) { throw new System.NotImplementedException(); }
    public void GainLife(int amount) { throw new System.NotImplementedException(); }
    public void GainLifeWithoutLifeGainUpdate(int amount) { throw new System.NotImplementedException(); }
    public int GetCurrentLife() { throw new System.NotImplementedException(); }
    public string GetUserId() { throw new System.NotImplementedException(); }
    public SaveStructure.IndividualSaveInformation IndividualSaveInformation(int index) { throw new System.NotImplementedException(); }
    public bool InitialLoad() { throw new System.NotImplementedException(); }
    public bool IsIndividualDataExist(int index) { throw new System.NotImplementedException(); }
    public bool IsLifeGainAvailable() { throw new System.NotImplementedException(); }
    public bool IsSPCGUnlocked() { throw new System.NotImplementedException(); }
    public bool LifeGainUnixTimeValidation(long unixtime) { throw new System.NotImplementedException(); }
    public SaveStructure.IndividualSaveInformation LoadIndividualSaveInformation(int index) { throw new System.NotImplementedException(); }
    public Texture LoadIndividualSaveScreenShot(int index) { throw new System.NotImplementedException(); }
    public void LoadIndividualSaveState(int index, bool initial) { throw new System.NotImplementedException(); }
    public float ReadCount(Func<string, bool> predicate) { throw new System.NotImplementedException(); }
    public void SaveGeneralFile() { throw new System.NotImplementedException(); }
    public void SaveIndividualData(int index) { throw new System.NotImplementedException(); }
    public void SaveIndividualData(int index, string eventBin, SaveStructure.IndividualSaveInformation info) { throw new System.NotImplementedException(); }
    public TimeSpan TimeSpanToNextDay() { throw new System.NotImplementedException(); }
    public void UnlockSPCG() { throw new System.NotImplementedException(); }
    public enum TapjoyConnectInfo
    {
        Failed,
        NotSent,
        Sent,
    }
}
