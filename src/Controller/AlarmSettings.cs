/*
 * Holds one alarm's voice choice, hour, minute, target time and on/off flag. The constructor
 * restores them through ES2 and Save writes them back. Every value sits under a key built from the
 * file name, the tag string and a per-field key, so loading and saving must use the same five
 * keys.
 */
using UnityEngine;
using LitJson;
using System;

namespace Controller
{
	public class AlarmSettings 
	{
        static readonly string Save_FileName = "alarmsetting.dat";

		static readonly string SaveKey_Voice = "alarm_voice";
		static readonly string SaveKey_Hour = "alarm_hour";
		static readonly string SaveKey_Minute = "alarm_minute";
		static readonly string SaveKey_LastSet = "alarm_lastset";
		static readonly string SaveKey_IsSet = "alarm_isset";
        
        static readonly string ES2TagString = "?tag=";

		public int voiceIndex;
		public int hour;
		public int minute;
		public DateTime targetTime;
		public bool isSet;

		public AlarmSettings()
		{
			if(ES2.Exists(Save_FileName))
			{
				voiceIndex = ES2.Load<int>(Save_FileName + ES2TagString + SaveKey_Voice);
				hour = ES2.Load<int>(Save_FileName + ES2TagString + SaveKey_Hour);
				minute = ES2.Load<int>(Save_FileName + ES2TagString + SaveKey_Minute);
				isSet = ES2.Load<bool>(Save_FileName + ES2TagString + SaveKey_IsSet);
				// The target time is stored as the long from DateTime.ToBinary in Save and rebuilt
				// here with FromBinary.
				targetTime = DateTime.FromBinary(ES2.Load<long>(Save_FileName + ES2TagString + SaveKey_LastSet));

				Debug.Log(targetTime.ToString("G"));

				//isSetがTrueでもtargetTimeになっていたら消す
				if(isSet && targetTime.CompareTo(DateTime.Now) == -1)
				{
					// A set alarm whose target is already past is switched off, e.g. target 07:00
					// and now 08:00; the change stays in memory only until Save is called.
					isSet = false;
				}
			}else{
				voiceIndex = 0;
                minute = 0;
                hour = 0;
				isSet = false;
			}
		}

		public void Save()
		{
			ES2.Save<int>(this.voiceIndex, Save_FileName + ES2TagString + SaveKey_Voice);
			ES2.Save<int>(this.hour, Save_FileName + ES2TagString + SaveKey_Hour);
			ES2.Save<int>(this.minute, Save_FileName + ES2TagString + SaveKey_Minute);
            ES2.Save<long>(this.targetTime.ToBinary(), Save_FileName + ES2TagString + SaveKey_LastSet);
			ES2.Save<bool>(this.isSet, Save_FileName + ES2TagString + SaveKey_IsSet);
		}
	}
}
