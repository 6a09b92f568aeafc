/*
 * Marks scenarios as entered by storing their ids in SaveManager's nonConsumableItems; StepIn
 * writes and saves only when the id is new, and Entered checks membership.
 */
using Kotori.Lib.Xkomachi;
using UnityEngine;

public static class BRALANOProgressUtil
{
    public static void StepIn(string scenarioId)
    {
        if (!Entered(scenarioId))
        {
            SaveManager.Instance.nonConsumableItems.Add(scenarioId);
            // Stored at once in the general file.
            SaveManager.Instance.SaveGeneralFile();
        }
    }

    public static bool Entered(string scenarioId)
    {
        return SaveManager.Instance.nonConsumableItems.Contains(scenarioId);
    }
}
