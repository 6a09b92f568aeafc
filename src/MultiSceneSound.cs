using System.Collections;
using UnityEngine;

/// <summary>
/// Background music that keeps playing across scene loads; the first one stays, later copies remove themselves.
/// </summary>
public class MultiSceneSound : MonoBehaviour
{
    public static MultiSceneSound Instance { get; private set; }

    private void Awake()
    {
        if (Instance != null) {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Plays clip after delay, its volume rising over fadeIn seconds.
    /// </summary>
    public void Play(AudioClip clip, float fadeIn, float delay, bool loop)
    {
        StopAllCoroutines();
        StartCoroutine(PlayRoutine(clip, fadeIn, delay, loop));
    }

    private IEnumerator PlayRoutine(AudioClip clip, float fadeIn, float delay, bool loop)
    {
        if (delay > 0f) yield return new WaitForSeconds(delay);
        var source = GetComponent<AudioSource>();
        source.clip = clip;
        source.loop = loop;
        source.volume = 0f;
        source.Play();
        yield return StartCoroutine(Fade(source, fadeIn, 1f));
    }

    protected IEnumerator Fade(AudioSource source, float duration, float to)
    {
        var from = source.volume;
        for (float t = 0f; t < duration; t += Time.deltaTime) {
            source.volume = from + (to - from) * t / duration;
            yield return null;
        }
        source.volume = to;
    }
}

/// <summary>
/// The music of the Novel-bound screens, which fades out and goes away when the Novel scene is entered.
/// </summary>
public class NovelMultiSceneSound : MultiSceneSound
{
    private void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == "Novel") FadeOutAndDestroy(1.0f);
    }

    public void FadeOutAndDestroy(float duration)
    {
        StopAllCoroutines();
        StartCoroutine(FadeOutRoutine(duration));
    }

    private IEnumerator FadeOutRoutine(float duration)
    {
        yield return StartCoroutine(Fade(GetComponent<AudioSource>(), duration, 0f));
        Destroy(gameObject);
    }
}
