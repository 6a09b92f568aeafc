/*
 * Sets up the route selection buttons from the stored progress limit, bought passports and read
 * progress. The first common route is always playable. For every other route, Init compares
 * ProgressLimit with a threshold and checks whether the route's progress key was entered.
 * Character routes also check for their own passport or passport100, get a read progress ratio and
 * get a click handler. On click, playable routes confirm and fade into the novel scene with jump
 * settings, available ones open the shop, and bought ones show a message.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Collections;
using uLUUI;

public class RouteSelectPanel : MonoBehaviour
{
    [SerializeField]
    private BRALANOCommonRouteButton wh;
    [SerializeField]
    private BRALANOCommonRouteButton jc;
    [SerializeField]
    private BRALANOCommonRouteButton fc;
    [SerializeField]
    private BRALANOCharaRouteButton kotori;
    [SerializeField]
    private BRALANOCharaRouteButton amane;
    [SerializeField]
    private BRALANOCharaRouteButton ageha;
    [SerializeField]
    private BRALANOCharaRouteButton twins;
    [SerializeField]
    private GameObject shopPanelPrefab;

    /// <summary>
    /// Without a stored value the limit is 1, which leaves every route but the first common one
    /// unavailable.
    /// </summary>
    public static int ProgressLimit {
        get {
            return PlayerPrefs.HasKey("progresslimit") ? PlayerPrefs.GetInt("progresslimit") : 1;
        }
        set {
            PlayerPrefs.SetInt("progresslimit", value);
        }
    }

    void Start()
    {
        Init();
    }

    private void Init()
    {
        wh.Set(BRALANOCommonRouteState.playable, "CO1_000");
        Set(jc, 2, "co1_011");
        Set(fc, 3, "co1_018");

        // Progress is the count of read IDs containing the route's tag divided by a fixed divisor;
        // e.g. 41 matching IDs give 41 / 82.08, about 0.5.
        Set(kotori, 4, "co2_001", "co2_001").Progress = SaveManager.Instance.ReadCount((id) => id.Contains("kot")) / 82.08f;
        Set(amane, 5, "co2_001", "AMANESENYOU").Progress = SaveManager.Instance.ReadCount((id) => id.Contains("ama")) / 66.05f;
        Set(ageha, 6, "co2_001", "co2_001").Progress = SaveManager.Instance.ReadCount((id) => id.Contains("age")) / 67.37f;
        // The twins' progress adds the counts of two tags before dividing.
        Set(twins, 7, "co2_001", "co2_001").Progress = (SaveManager.Instance.ReadCount((id) => id.Contains("asa")) + SaveManager.Instance.ReadCount((id) => id.Contains("yor"))) / 51.53f;
    }

    private void Set(BRALANOCommonRouteButton target, int threshold, string progressKey)
    {
        if (ProgressLimit < threshold) {
            target.Set(BRALANOCommonRouteState.unavailable, progressKey);
        } else if (BRALANOProgressUtil.Entered(progressKey) == true) {
            target.Set(BRALANOCommonRouteState.playable, progressKey);
        } else {
            target.Set(BRALANOCommonRouteState.lessprogress, progressKey);
        }
    }

    private BRALANOCharaRouteButton Set(BRALANOCharaRouteButton target, int threshold, string progressKey, string targetScenario)
    {
        target.targetScenario = targetScenario;

        // The limit is checked first, then ownership, then entry, so an unbought route shows as
        // available even when already entered.
        if (ProgressLimit < threshold) {
            target.State = BRALANOCharaRouteState.unavailable;
        } else if (SaveManager.Instance.nonConsumableItems.Contains("passport" + target.passportId) == false
           && SaveManager.Instance.nonConsumableItems.Contains("passport100") == false) {
            target.State = BRALANOCharaRouteState.available;
        } else if (BRALANOProgressUtil.Entered(progressKey) == true) {
            target.State = BRALANOCharaRouteState.playable;
        } else {
            target.State = BRALANOCharaRouteState.bought;
        }

        // Each Init assigns the handler again, replacing the previous one.
        target.OnClick = (state, routeId) => {
            if (state == BRALANOCharaRouteState.playable) {
                // The confirmation is only configured here; Build shows it below, directly or
                // after the notice.
                var newGameConfirm = new uLUUIDialogBuilder()
                    .SetBody(LULocalization.Get("newgame_confirm_title"))
                    .SetHorizontalButtonStyle()
                    .AddButton(LULocalization.Get("OK"), () => {
                    uLUUIScreenFading.Create(uLUUIRoot.Root)
                        .ScreenColor(Color.white)
                        .SkipOnClick()
                        .OnFadingFinish(() => {
                        // skipCO002 is on only for the co2_001 target; Load is cleared, and Jump
                        // is set with the target scenario name.
                        BRALANOEventMediator.skipCO002 = targetScenario == "co2_001";
                        NovelUI.BaseNovelController.Load = false;
                        NovelUI.BaseNovelController.Jump = true;
                        NovelUI.BaseNovelController.JumpScenarioName = targetScenario;
                        BRALANOEventMediator.Cache(routeId);

                        if (MultiSceneSound.Instance != null) {
                            (MultiSceneSound.Instance as NovelMultiSceneSound).FadeOutAndDestroy(1.0f);
                        }

                        Application.LoadLevel("Novel");
                    }).FadeOut(1.0f);
                    return true;
                }).AddCancelButton(LULocalization.Get("Cancel"));

                // For route 1 before kot_005 is entered, a notice dialog comes first, and
                // newGameConfirm is built from a callback given to its OK button.
                if (routeId == 1 && !BRALANOProgressUtil.Entered("kot_005")) {
                    new uLUUIDialogBuilder()
                        .SetBody(LULocalization.Get("amane_kotori"))
                        .SetHorizontalButtonStyle()
                        .AddButton(LULocalization.Get("OK"), () => { return true; }, false, () => { newGameConfirm.Build(); })
                        .AddCancelButton(LULocalization.Get("Cancel")).Build();
                } else {
                    newGameConfirm.Build();
                }
            } else if (state == BRALANOCharaRouteState.available) {
                var panel = BRALANOModalPanelShower.Show(shopPanelPrefab, "Shop");
                // Init runs again when the shop closes, so the button states reflect any purchase.
                panel.GetComponent<BRALANOModalPanelBase>().OnClose = Init;
            } else if (state == BRALANOCharaRouteState.bought) {
                new uLUUIDialogBuilder()
                    .SetBody(LULocalization.Get("boughtbutcantplay"))
                    .SetHorizontalButtonStyle()
                    .AddCancelButton(LULocalization.Get("OK"))
                    .Build();
            }
        };

        return target;
    }

    private IEnumerator DelayedAct(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}
