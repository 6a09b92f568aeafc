using System;
using System.IO;
using UnityEngine;
using Controller;

/// <summary>
/// The running game of the Novel scene as the uGUI panels see it, read from PseudoGame.
/// </summary>
public class NovelManager
{
    private const string StateFile = "novelstate.dat";

    public Action<string, string> OnScenarioStart;

    public string Speaker { get { return Singleton<PseudoGame>.Instance.LastSpeaker; } }

    public string Text { get { return Singleton<PseudoGame>.Instance.LastMessage; } }

    /// <summary>
    /// The game state: PseudoGame's save file as Base64, which SaveManager writes back as a slot file.
    /// </summary>
    public string Save()
    {
        Singleton<PseudoGame>.Instance.Save(StateFile);
        return Convert.ToBase64String(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, StateFile)));
    }

    public void SnapGame(Vector2 size, Action<Texture2D> onSnapped)
    {
        onSnapped(Singleton<Objects>.Instance.MainLayerSet().CreateTexture2D((int)size.x, (int)size.y));
    }

    /// <summary>
    /// Deletes every downloaded file of the cache.
    /// </summary>
    public static void DeleteCache()
    {
        var storage = Asset.StorageObserver.Instance;
        foreach (var path in Helper.FileUtils.List(storage.RootDir)) {
            if (!storage.Remove(path)) Helper.FileUtils.Delete(path);
        }
    }
}
