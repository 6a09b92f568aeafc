using Kotori.Lib.Xkomachi;
using UnityEngine;
using NovelData;

/// <summary>
/// Visited scenarios are stored in the same nonConsumableItems list as purchases, so a scenario id
/// must never clash with a "passport" key.
/// </summary>
public static class BRALANOProgressUtil
{
    public static void StepIn(string scenarioId)
    {
        // Adding only once keeps duplicates out of the list.
        if (!Entered(scenarioId))
        {
            SaveManager.Instance.nonConsumableItems.Add(scenarioId);
            // A gain of 0 changes nothing by itself; the call is here for the write it triggers
            // afterwards.
            SaveManager.Instance.GainLife(0);
        }
    }

    public static bool Entered(string scenarioId)
    {
        return SaveManager.Instance.nonConsumableItems.Contains(scenarioId);
    }
}
