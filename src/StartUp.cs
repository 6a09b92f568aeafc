using UnityEngine;

/// <summary>
/// The title scene's way into the Novel scene with a save slot.
/// </summary>
public class StartUp : MonoBehaviour
{
    public void DelegatedLoad(int slot)
    {
        NovelUI.BaseNovelController.Load = true;
        NovelUI.BaseNovelController.SaveSlot = slot;
        Singleton<Title.FadeManager>.Instance.SetNextSceneAndStartFadeOut("Novel");
    }
}
