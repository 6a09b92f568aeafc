/*
 * Controls the in-story menu. Start fades the scene in from white and wires the menu button to
 * autosave, slide the button and then the sidebar open under a touch block, and make the next
 * screen press close the menu. CloseMenu slides them back in reverse order. The save, load, title,
 * auto, hide and skip handlers open dialogs, or close the menu and hand an action to the
 * gatekeeper.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using uLUUI;
using Kotori.Lib.Xkomachi;

public class NovelUIPanel : MonoBehaviour
{
    [SerializeField]
    private Button menuButton;

    [SerializeField]
    private RectTransform sidebar;

    [SerializeField]
    private AudioClip closeMenu;

    [SerializeField]
    private GameObject saveloadPanelPrefab;

    private void Start()
    {
        uLUUIScreenFading.Create(uLUUIRoot.Root)
            .ScreenColor(Color.white)
            .FadeIn(1.0f);
        
        menuButton.onClick.AddListener(() =>
        {
            // commit autosave
            SaveManager.Instance.AutoSave(MultiLanguageNovelController.Instance.Novel.Save());

            // The block is removed only when the sidebar tween finishes, so no input lands while
            // the menu opens.
            var touchBlock = uLUUITouchBlockScreen.Create(uLUUIRoot.Root);

            menuButton.GetComponent<TweenPosition>().enabled = true;
            // Chaining OnFinish makes the sidebar start only after the menu button tween ends.
            menuButton.GetComponent<TweenPosition>().OnFinish = () =>
            {
                sidebar.GetComponent<TweenPosition>().enabled = true;
            };
            sidebar.GetComponent<TweenPosition>().OnFinish = () => Destroy(touchBlock);

            NovelProceedingGatekeeper.Instance.OnceOnPressOverride = () => CloseMenu(null);
        });
    }

    private System.Collections.IEnumerator AutoSave()
    {
        while(true) {
            // Saves every 300 seconds, or five minutes, for as long as the coroutine runs.
            yield return new WaitForSeconds(300.0f);
            SaveManager.Instance.AutoSave(MultiLanguageNovelController.Instance.Novel.Save());
        }
    }

    private void CloseMenu(System.Action action)
    {
        Singleton<Controller.GUISound>.Instance.PlayGeneralSE(closeMenu);

        var touchBlock = uLUUITouchBlockScreen.Create(uLUUIRoot.Root);
        
        // This is the reverse of the opening order: sidebar first, then the menu button, and the
        // touch block goes when the button tween ends.
        sidebar.GetComponent<TweenPosition>().StartReverse();
        sidebar.GetComponent<TweenPosition>().OnFinish = () => menuButton.GetComponent<TweenPosition>().StartReverse();
        menuButton.GetComponent<TweenPosition>().OnFinish = () => Destroy(touchBlock);

        // action is called right away and does not wait for the tweens, so the action overlaps
        // the closing animation.
        if (action != null) action();
    }

    public void OnSaveLoadButton(bool save)
    {
        var window = BRALANOModalPanelShower.Show(saveloadPanelPrefab, save ? "Save" : "Load");
        // The same flag picks the window title and is copied to the list's isSaving field.
        window.GetComponentInChildren<BRALANOSaveDataScrollViewItemFeeder>().isSaving = save;
    }

    public void OnTitleButton()
    {
        new uLUUIDialogBuilder().SetBody(LULocalization.Get("dialog_title_body"))
            .AddButton(LULocalization.Get("OK"), () =>
        {
            Singleton<Controller.GUISound>.Instance.PlayGeneralSE(Resources.Load<AudioClip>("Voice/KOT_PUSH_15"));
            
            // After a one-second white fade, the Title scene is loaded.
            uLUUIScreenFading.Create(uLUUIRoot.Root)
                .ScreenColor(Color.white)
                .SkipOnClick()
                .OnFadingFinish(() => Application.LoadLevel("Title"))
                .FadeOut(1.0f);
            return false;
        }).AddCancelButton(LULocalization.Get("Cancel")).SetHorizontalButtonStyle().Build();
    }

    public void OnAutoButton()
    {
        NovelProceedingGatekeeper.Instance.RemoveOncePress();
        CloseMenu(() =>
        {
            NovelProceedingGatekeeper.Instance.OnAutoPlayButton();
        });
    }

    public void OnHideWindowButton()
    {
        NovelProceedingGatekeeper.Instance.RemoveOncePress();
        CloseMenu(() =>
        {
            var color = menuButton.gameObject.GetComponent<Image>().color;
            // The color is copied before its alpha is zeroed, so the next press can restore the
            // original look.
            Color originalColor = color;
            color.a = 0.0f;
            menuButton.gameObject.GetComponent<Image>().color = color;
            NovelProceedingGatekeeper.Instance.OnWindowHideButton();
            // The next press calls OnWindowHideButton a second time and restores the menu button's
            // color.
            NovelProceedingGatekeeper.Instance.OnceOnPressOverride = () =>
            {
                NovelProceedingGatekeeper.Instance.OnWindowHideButton();
                menuButton.gameObject.GetComponent<Image>().color = originalColor;
            };
        });
    }

    public void OnSkipButton()
    {
        NovelProceedingGatekeeper.Instance.RemoveOncePress();
        CloseMenu(() =>
        {
            NovelProceedingGatekeeper.Instance.OnSkipButton();
        });
    }
}
