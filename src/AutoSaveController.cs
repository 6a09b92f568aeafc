/*
 * Saves the novel's state through SaveManager on a fixed interval once the novel exists, at every
 * scenario start and when the app is paused. A scenario start restarts the interval timer, a pause
 * stops the periodic loop and a resume starts it again.
 */
using UnityEngine;
using System.Collections;
using NovelUI;

public class AutoSaveController : MonoBehaviour
{
    [SerializeField]
    private BaseNovelController novelController;
    [SerializeField]
    private float autoSaveIntervalInSeconds = 5.0f * 60.0f;

    IEnumerator Start()
    {
        // Wait Novel loaded
        while (novelController.Novel == null) {
            yield return null;
        }

        novelController.Novel.OnScenarioStart += OnScenarioStart;
        StartCoroutine(PeriodicAutoSave());
    }

    private void OnScenarioStart(string scriptId, string label)
    {
        // Stopping first resets the timer, so the next periodic save comes a full interval after
        // this one.
        StopAllCoroutines();
        SaveManager.Instance.AutoSave(novelController.Novel.Save());
        StartCoroutine(PeriodicAutoSave());
    }

    private void OnApplicationPause(bool pauseState)
    {
        if (pauseState == true) {
            SaveManager.Instance.AutoSave(novelController.Novel.Save());
            StopAllCoroutines();
        } else {
            StartCoroutine(PeriodicAutoSave());
        }
    }

    private IEnumerator PeriodicAutoSave()
    {
        while (true) {
            yield return new WaitForSeconds(autoSaveIntervalInSeconds);
            SaveManager.Instance.AutoSave(novelController.Novel.Save());
        }
    }

    void OnDestroy()
    {
        StopAllCoroutines();
    }
}
