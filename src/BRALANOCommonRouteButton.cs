/*
 * Configures a common-route button from a state and a scenario name: only playable makes it
 * clickable, and its click starts a new game at that scenario. If an autosave already exists, the
 * player confirms first. Either path ends in a one-second white fade, after which static jump
 * settings are set, the music fades out and the Novel scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class BRALANOCommonRouteButton : MonoBehaviour
{
    [SerializeField]
    private Text titleText;

    [SerializeField]
    private Sprite unavailableSprite;

    private Sprite firstSprite;

    private void Awake()
    {
        // The sprite shown at load is kept so Set can switch back from unavailableSprite.
        firstSprite = this.GetComponent<Image>().sprite;
    }

    /// <summary>
    /// Old listeners are removed first, so calling Set again never stacks jump handlers.
    /// </summary>
    public void Set(BRALANOCommonRouteState state, string target)
    {
        this.GetComponent<Button>().onClick.RemoveAllListeners();
        this.GetComponent<Button>().interactable = state == BRALANOCommonRouteState.playable;
        this.GetComponent<Image>().sprite = (state == BRALANOCommonRouteState.unavailable) ? unavailableSprite : firstSprite;
        var colors = this.GetComponent<Button>().colors;
        // The disabled tint is rebuilt from white on each call; lessprogress gets half alpha, and
        // other disabled states stay opaque.
        var disabledColor = Color.white;
        disabledColor.a = (state == BRALANOCommonRouteState.lessprogress) ? 0.5f : 1.0f;
        colors.disabledColor = disabledColor;
        this.GetComponent<Button>().colors = colors;
        titleText.gameObject.SetActive(!(state == BRALANOCommonRouteState.unavailable));

        if (state == BRALANOCommonRouteState.playable)
        {
            this.GetComponent<Button>().onClick.AddListener(() =>
            {
                // fadeout is shared by both branches below, so the confirmed and unconfirmed paths
                // run the same scene change.
                System.Action fadeout = () =>
                {
                    uLUUI.uLUUIScreenFading.Create(uLUUI.uLUUIRoot.Root)
                        .ScreenColor(Color.white)
                        .SkipOnClick()
                        .OnFadingFinish(() =>
                        {
                            // story jump settings
                            NovelUI.BaseNovelController.Load = false;
                            NovelUI.BaseNovelController.Jump = true;
                            // These static values are assigned before Application.LoadLevel, so
                            // they are already in place when the Novel scene loads.
                            NovelUI.BaseNovelController.JumpScenarioName = target;

                            // stop bgm
                            if (MultiSceneSound.Instance != null)
                            {
                                (MultiSceneSound.Instance as NovelMultiSceneSound).FadeOutAndDestroy(1.0f);
                            }

                            Application.LoadLevel("Novel");
                        })
                        .FadeOut(1.0f);

                };

                // confirm for new game
                if (SaveManager.Instance.IsIndividualDataExist(SaveManager.AutoSaveLoadNumber))
                {
                    // fadeout runs only from the OK button of this dialog.
                    new uLUUI.uLUUIDialogBuilder()
                        .SetBody(LULocalization.Get("newgame_confirm_title"))
                        .SetHorizontalButtonStyle()
                        .AddButton(LULocalization.Get("OK"), () =>
                        {
                            fadeout();
                            return true;
                        })
                        .AddCancelButton(LULocalization.Get("Cancel")).Build();
                }
                else
                {
                    fadeout();
                }
            });
        }
    }
}
