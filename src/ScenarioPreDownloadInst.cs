/*
 * Defines a component with empty Start and Update methods.
 */
using UnityEngine;
using LanmeTia.Json;
using uLUUI;
using NovelUI;

public class ScenarioPreDownloadInst : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
