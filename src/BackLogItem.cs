/*
 * Creates a back log entry from a prefab under parent and calls onClick on click. It shows the
 * body with backslash-n markers as line breaks, after a speaker line when a speaker is given.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using uLUUI;

public class BackLogItem : MonoBehaviour
{
    private static readonly string PrefabPath = "NovelScene/BackLog/BackLogItem";

    public static GameObject Create(GameObject parent, string speaker, string body, Action onClick)
    {
        GameObject go = parent.AddChild(Resources.Load<GameObject>(PrefabPath));
        go.GetComponent<Text>().text = string.IsNullOrEmpty(speaker) ? body.Replace("\\n", "\r\n") : speaker + "\r\n" + body.Replace("\\n", "\r\n");
        go.GetComponent<Button>().onClick.AddListener(() => onClick());

        return go;
    }
}
