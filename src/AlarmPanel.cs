/*
 * Lets the user pick an alarm voice, hour and minute on three snapping scroll lists, then sets or
 * resets the alarm. The lists feed voiceIndex, hour and minute through the onPageChange callbacks
 * given in Start. The set button asks for confirmation in a dialog, then SetAlarm registers the
 * time with Alarm, saves it with ES2 as a binary DateTime and stores the voice page in
 * PlayerPrefs. Start reads these back: an expired alarm is reset, otherwise the lists move to the
 * saved values and are locked. Each change is reported to onSet and to the title scene's icon.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using uLUUI;
using LanmeTia.Json;

public class AlarmPanel : MonoBehaviour
{
    /// <summary>
    /// Key of the saved alarm time; AlarmButton and TitleSceneController read it as well.
    /// </summary>
    public static readonly string AlarmSetFlagTag = "alarmsetflag";
    private static readonly string AlarmVoiceIndexTag = "voiceindex";

    [SerializeField]
    private Sprite[] characterSprites;
    [SerializeField]
    private AudioClip[] alarmVoice;
    [SerializeField]
    private uLUUIScrollSnap voiceSelection;
    [SerializeField]
    private uLUUIScrollSnap hourSelection;
    [SerializeField]
    private uLUUIScrollSnap minuteSelection;
    [SerializeField]
    private Image characterImage;
    [SerializeField]
    private Text alarmSetButtonText;

    /// <summary>
    /// One name per alarm clip, picked in SetAlarm with the same index as alarmVoice.
    /// </summary>
    readonly string[] alarmNames = {
        "Good morning!",
        "Wake up!",
        "Aluere",
        "Goodbye!",
        "Hey you! Cut it out!",
        "That's enough!",
    };

    int voiceIndex;
    int hour;
    int minute;
    public Action<bool> onSet;

    void Start()
    {
        voiceSelection.onPageChange = (i) => {
            voiceIndex = i;
            OnVoiceIndexChange(i);
        };

        hourSelection.onPageChange = (i) => {
            hour = i;
        };

        minuteSelection.onPageChange = (i) => {
            // Each minute page stands for five minutes, so page 7 gives 35.
            minute = i * 5;
        };

        if (ES2.Exists(AlarmSetFlagTag)) {
            var alarmDate = DateTime.FromBinary(ES2.Load<long>(AlarmSetFlagTag));
            if (alarmDate < DateTime.Now) {
                Reset();
            } else {
                // The saved page is restored rather than the clip that was played, so page 0 comes
                // back as the random choice.
                voiceSelection.MoveToPageIndex(PlayerPrefs.GetInt(AlarmVoiceIndexTag));
                hourSelection.MoveToPageIndex(alarmDate.Hour);
                // Dividing by five maps the saved minute back to its page, e.g. 35 to page 7.
                minuteSelection.MoveToPageIndex(alarmDate.Minute / 5);
                EnableScroll(false);
            }
        }
    }

    private void Reset()
    {
        ES2.Delete(AlarmSetFlagTag);
        if (onSet != null) onSet(false);
        TitleSceneController.Instance.SetAlarmIcon(false);
        EnableScroll(true);
        Alarm.Instance.UnRegister();
    }

    private void EnableScroll(bool enable)
    {
        voiceSelection.GetComponent<ScrollRect>().enabled = enable;
        hourSelection.GetComponent<ScrollRect>().enabled = enable;
        minuteSelection.GetComponent<ScrollRect>().enabled = enable;
        alarmSetButtonText.text = enable ? "Set Alarm" : "Reset Alarm";
    }

    private void OnVoiceIndexChange(int index)
    {
        // Sprites are indexed by the page itself, page 0 included, unlike the voices, which are
        // one below the page.
        characterImage.sprite = characterSprites[index];
    }

    public void OnSampleVoiceButton()
    {
        // Page 0 has no sample; page n plays clip n-1, so page 1 plays the first clip.
        if (voiceIndex != 0) {
            Singleton<Controller.GUISound>.Instance.PlayGeneralSE(alarmVoice[voiceIndex - 1]);
        }
    }

    public void OnSetButton()
    {
        // The label written by EnableScroll decides whether this press sets or resets the alarm.
        if (alarmSetButtonText.text == "Set Alarm") {
            new uLUUIDialogBuilder()
                .SetTitle(LULocalization.Get("Alarm"))
                .SetBody(LULocalization.Get("alarm_set", new string[]{hour.ToString("D2") + ":" + minute.ToString("D2")}))
                .AddButton(LULocalization.Get("OK"), () => {
                SetAlarm();
                EnableScroll(false);
                if (onSet != null) onSet(true);
                TitleSceneController.Instance.SetAlarmIcon(true);
                return true;
            }).AddCancelButton(LULocalization.Get("Cancel"))
                .SetHorizontalButtonStyle()
                .Build();
        } else {
            Reset();
        }
    }

    private void SetAlarm()
    {
        var now = DateTime.Now;
        var targetDate = now.Date;
        // If the chosen time has already passed today, the alarm moves to tomorrow. For example,
        // at 08:10 a choice of 07:00 or 08:10 is set for the next day.
        if (now.Hour > hour || (now.Hour == hour && now.Minute >= minute)) {
            targetDate = targetDate.AddDays(1);
        }

        targetDate = targetDate.AddHours(hour).AddMinutes(minute);
        // Page 0 picks a random clip from all of them, since Range excludes its upper bound; page
        // n uses clip n-1. The notification name and the sound file come from the same index.
        var index = voiceIndex == 0 ? UnityEngine.Random.Range(0, alarmVoice.Length) : voiceIndex - 1;
        Alarm.Instance.Register(targetDate, "BRALANO", alarmNames[index], string.Empty, alarmVoice[index].name + ".wav");

        // ToBinary keeps the DateTime kind, so Start and AlarmButton can compare the loaded value
        // with DateTime.Now.
        ES2.Save(targetDate.ToBinary(), AlarmSetFlagTag);
        PlayerPrefs.SetInt(AlarmVoiceIndexTag, voiceIndex);
    }
}
