/*
 * Holds the screen resolution used for input conversion and autosaves every 300 seconds through a
 * coroutine and on pause. It also tracks a static isSceneDestroyed flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Controller;
public class GameManager : MonoBehaviour {
    public Vector2 resolution;

    public static bool isSceneDestroyed = false;

    public static bool IsSceneDestroyed {
        get { return isSceneDestroyed; }
        set { isSceneDestroyed = value; }
    }

    void Start() {
        StartCoroutine (AutoSave());
    }

    void OnDestroy() {
        StopAllCoroutines();
    }

    IEnumerator AutoSave() {
        while (true) {
            // The first save comes 300 seconds after Start, not immediately.
            yield return new WaitForSeconds (300.0f);
            SaveManager.Instance.AutoSave ();
        }
    }

    void OnApplicationPause(bool paused) {
        if (paused == false) {
            LanmeTia.NovelAPI.SendResume(null, null);
			Singleton<PresentQueue>.Instance.SetCanShowPresent(true, null);
            Debug.Log("Resume");
        } else {
            SaveManager.Instance.AutoSave ();
        }
    }

    void OnApplicationQuit() {
        isSceneDestroyed = true;
    }

    void OnLevelWasLoaded(int level) {
        isSceneDestroyed = false;
    }

    void Update() {
        // Cleared every frame, so a true set by OnApplicationQuit lasts only until the next
        // Update.
        isSceneDestroyed = false;
    }
}
