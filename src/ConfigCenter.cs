/*
 * Holds the player settings (volumes, speeds, window transparency and two on/off flags) in fields
 * backed by PlayerPrefs. Awake loads every value from PlayerPrefs. When no saved settings exist,
 * it first has ResetConfig write defaults. SaveConfig writes them all back, and nothing is
 * persisted until it is called. Most float settings have a property whose setter stores the value
 * and then notifies one registered SliderCallBack, so other code can react to changes. The
 * WithIndex methods map integer slots to these settings.
 */
using UnityEngine;
using System;

public class ConfigCenter : MonoBehaviour {
    /// <summary>
    /// Receives the new value of a float setting right after its setter has stored it.
    /// </summary>
    public delegate void SliderCallBack(float value);

    private float bgmVolume;
    /// <summary>
    /// Holds only one listener per setting: assigning BgmVolumeCallBack replaces the previous one,
    /// and null means no notification.
    /// </summary>
    private SliderCallBack bgmVolumeCallBack;

    public float BgmVolume {
        get {
            return bgmVolume;
        }
        // The field is updated before the callback runs, so a listener reading BgmVolume already
        // sees the new value.
        set {
            bgmVolume = value;
            if (bgmVolumeCallBack != null) {
                bgmVolumeCallBack(bgmVolume);
            }
        }
    }

    public SliderCallBack BgmVolumeCallBack {
        set {
            bgmVolumeCallBack = value;
        }
    }

    private float seVolume;
    private SliderCallBack seVolumeCallBack;

    public float SeVolume {
        get {
            return seVolume;
        }
        set {
            seVolume = value;
            if (seVolumeCallBack != null) {
                seVolumeCallBack(seVolume);
            }
        }
    }

    public SliderCallBack SeVolumeCallBack {
        set {
            seVolumeCallBack = value;
        }
    }

    private float movieVolume;

    /// <summary>
    /// MovieVolume and EffectSpeed have no callback, so setting them notifies nothing.
    /// </summary>
    public float MovieVolume {
        get {
            return movieVolume;
        }
        set {
            movieVolume = value;
        }
    }

    private float autoPlaySpeed;
    private SliderCallBack autoPlaySpeedCallBack;

    public float AutoPlaySpeed {
        get {
            return autoPlaySpeed;
        }
        set {
            autoPlaySpeed = value;
            if (autoPlaySpeedCallBack != null) {
                autoPlaySpeedCallBack(autoPlaySpeed);
            }
        }
    }

    public SliderCallBack AutoPlaySpeedCallBack {
        set {
            autoPlaySpeedCallBack = value;
        }
    }

    private float messageSpeed;
    private SliderCallBack messageSpeedCallBack;

    public float MessageSpeed {
        get {
            return messageSpeed;
        }
        set {
            messageSpeed = value;
            if (messageSpeedCallBack != null) {
                messageSpeedCallBack(messageSpeed);
            }
        }
    }

    public SliderCallBack MessageSpeedCallBack {
        set {
            messageSpeedCallBack = value;
        }
    }

    private float effectSpeed;

    public float EffectSpeed {
        get {
            return effectSpeed;
        }
        set {
            effectSpeed = value;
        }
    }

    private float windowTransparency;
    private SliderCallBack windowTransparencyCallBack;

    public float WindowTransparency {
        get {
            return windowTransparency;
        }
        set {
            windowTransparency = value;
            if (windowTransparencyCallBack != null) {
                windowTransparencyCallBack(windowTransparency);
            }
        }
    }

    /// <summary>
    /// This is the only callback with a getter, so a caller can read the current listener and
    /// combine it with its own before assigning it back.
    /// </summary>
    public SliderCallBack WindowTransparencyCallBack {
        get {
            return windowTransparencyCallBack;
        }
        set {
            windowTransparencyCallBack = value;
        }
    }

    private bool movieEnable;
    private Action<bool> movieEnableCallBack;

    public bool MovieEnable {
        get {
            return movieEnable;
        }
        set {
            movieEnable = value;
            Debug.Log("set");
            if (movieEnableCallBack != null) {
                movieEnableCallBack(movieEnable);
            }
        }
    }

    private bool pushEnable;
    private Action<bool> pushEnableCallback;

    public bool PushEnable {
        get {
            return pushEnable;
        }
        set {
            pushEnable = value;
            if (pushEnableCallback != null) {
                pushEnableCallback(value);
            }
        }
    }

    /// <summary>
    /// Indices 0 to 6 map to float settings: 4 and 6 both return WindowTransparency, MovieVolume
    /// has no index, and any other index, including negatives, returns 0.
    /// </summary>
    public float GetValueWithIndex(int index){
        switch (index) {
        case 0:
            return bgmVolume;
        case 1:
            return seVolume;
        case 2:
            return autoPlaySpeed;
        case 3:
            return messageSpeed;
        case 4:
            return windowTransparency;
        case 5:
            return effectSpeed;
        case 6:
            return windowTransparency;
        default:
            return 0;
        }
    }

    /// <summary>
    /// Booleans continue the numbering at 7 and 8; other indices return false.
    /// </summary>
    public bool GetBoolWithIndex(int index){
        switch (index) {
        case 7:
            return movieEnable;
        case 8:
            return pushEnable;
        default:
            return false;
        }
    }

    /// <summary>
    /// Writes through the properties, so registered callbacks fire as with direct assignment. For
    /// example, SetValueWithIndex(3, 0.8f) sets MessageSpeed and calls messageSpeedCallBack with
    /// 0.8. Unknown indices are ignored.
    /// </summary>
    public void SetValueWithIndex(int index ,float value){
        switch (index) {
        case 0:
            BgmVolume = value;
            break;
        case 1:
            SeVolume = value;
            break;
        case 2:
            AutoPlaySpeed = value;
            break;
        case 3:
            MessageSpeed = value;
            break;
        case 4:
            WindowTransparency = value;
            break;
        case 5:
            EffectSpeed = value;
            break;
        case 6:
            WindowTransparency = value;
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// The BGMVolume key stands for a whole saved configuration; if it is missing, ResetConfig
    /// stores defaults so the reads below find them.
    /// </summary>
    void Awake() {
        if (!PlayerPrefs.HasKey("BGMVolume"))
        {
            ResetConfig();
        }
        // Fields are assigned directly, so no callbacks fire while loading.
        bgmVolume = PlayerPrefs.GetFloat("BGMVolume");
        seVolume = PlayerPrefs.GetFloat("SEVolume");
        movieVolume = PlayerPrefs.GetFloat("MovieVolume");
        autoPlaySpeed = PlayerPrefs.GetFloat("AutoPlaySpeed");
        messageSpeed = PlayerPrefs.GetFloat("MessageSpeed");
        effectSpeed = PlayerPrefs.GetFloat("EffectSpeed");
        windowTransparency = PlayerPrefs.GetFloat("WindowTransparency");
        // Booleans are stored as ints: 1 reads as true and any other value as false.
        movieEnable = (PlayerPrefs.GetInt("MovieEnable") == 1) ? true : false;
        pushEnable = (PlayerPrefs.GetInt("PushEnable") == 1) ? true : false;

    }

    public void ResetConfig()
    {
        // Defaults are 0.5 for every volume and speed and 1.0 for window transparency.
        bgmVolume = seVolume = movieVolume = autoPlaySpeed = messageSpeed = effectSpeed = 0.5f;
        windowTransparency = 1.0f;
        // Only PushEnable goes through its setter here; the other defaults are written straight to
        // fields without notification.
        PushEnable = true;
        // movieEnable defaults to true unless Utility.IsEnvironmentSamsungWithQualcomm is true.
        movieEnable = (!Utility.IsEnvironmentSamsungWithQualcomm ? true : false);
        SaveConfig();
    }

    /// <summary>
    /// Does not call PlayerPrefs.Save, so the values reach disk when Unity flushes PlayerPrefs
    /// itself, such as on quit.
    /// </summary>
    public void SaveConfig()
    {
        PlayerPrefs.SetFloat("BGMVolume", bgmVolume);
        PlayerPrefs.SetFloat("SEVolume", seVolume);
        PlayerPrefs.SetFloat("MovieVolume", movieVolume);
        PlayerPrefs.SetFloat("AutoPlaySpeed", autoPlaySpeed);
        PlayerPrefs.SetFloat("MessageSpeed", messageSpeed);
        PlayerPrefs.SetFloat("EffectSpeed", effectSpeed);
        PlayerPrefs.SetFloat("WindowTransparency", windowTransparency);
        PlayerPrefs.SetInt("MovieEnable", movieEnable ? 1 : 0);
        PlayerPrefs.SetInt("PushEnable", pushEnable ? 1 : 0);
    }

}
