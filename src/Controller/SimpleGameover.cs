/*
 * Runs the game-over scene. On wake it saves the general file and starts a fade-in. If that fade
 * is skipped, it plays the ending sound and shows a one-button thank-you dialog; dismissing the
 * dialog replays the ButtonPanel alpha tween. The buttons either return to Title through the same
 * fade manager or open a web page.
 */
using LanmeTia;
using System;
using Title;
using UnityEngine;

namespace Controller
{
  public class SimpleGameover : MonoBehaviour
  {
    [UnityEngine.SerializeField]
    private GameObject fadeManagerObject;

    private void Awake()
    {
      SaveManager.Instance.SaveGeneralFile();
      var fadeManager = fadeManagerObject.GetComponent<FadeManager>();
      fadeManager.skipCallback = () => {
        SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.EnterEnding);
        DialogController dc = Singleton<DialogController>.Instance;
        dc.ShowYesDialog("Thank you for playing!\nWe will post the news when we update to add more contents!", "OK", () => {
          dc.JustVanishAct.Invoke();
          var tweenAlpha = GameObject.Find("ButtonPanel").GetComponent<TweenAlpha>();
          tweenAlpha.ResetToBeginning();
          tweenAlpha.PlayForward();
        });
        // Cleared after its first run, so this dialog sequence is set up only once.
        fadeManager.skipCallback = null;
      };
      fadeManager.StartFadeIn();
    }

    public void OnTitleButton()
    {
      SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.ReturnTitleFromEnding);
      fadeManagerObject.GetComponent<FadeManager>().SetNextSceneAndStartFadeOut("Title");
    }

    public void OnOfficialSiteButton()
    {
      Application.OpenURL("http://publisher.example/Application/BRALANO/");
    }
  }
}
