/*
 * Opens modal dialogs over a shared full-screen cover. Each show method activates windowScreen,
 * adds the matching prefab as a child of this object, and registers HideScreen as the dialog's
 * vanish callback. When the dialog vanishes, the cover is therefore hidden and the public callback
 * runs. Callers such as the side menu set callback right after opening a dialog; it is read only
 * at hide time, so setting it afterwards still takes effect.
 */
using UnityEngine;

namespace Controller
{ 
  // Dialog-Manager. Mainly use for overriding showing / hiding screens and tweens.
  public class TempWindowController : MonoBehaviour
  { 

    public GameObject lifeDialogPrefab;

    /// <summary>
    /// Used by both SaveDialog and LoadDialog, which differ only in the mode they set.
    /// </summary>
    public GameObject saveDialogPrefab;

    public GameObject configDialogPrefab;

    public GameObject newsPrefab;

    public GameObject howToPrefab;

    public GameObject submitPrefab;

    public GameObject creditPrefab;

    public GameObject alarmPrefab;
    
    public GameObject tutorialPrefab;

    /// <summary>
    /// Cover object shown by ShowScreen and hidden by HideScreen; Awake paints it with the screen
    /// color.
    /// </summary>
    public GameObject windowScreen;
    // SHOW the whole screen with specific texture

    public WindowVanishCallback callback; //call after hiding screen.  

    //--------------------------------------------------------------------
    // Use this for initialization
    void Awake()
    {
      // Apply screen color texture to "windowScreen"
      this.windowScreen.GetComponent<UITexture>().mainTexture = Utility.SmallestTexture(Utility.ScreenColor());
    }

    /* Hide dialog-screen object, then invoke callback (if exist).
     */ 
    public void HideScreen() 
    {
      // The cover is hidden before the callback runs, so the callback sees it already inactive.
      this.windowScreen.SetActive(false);

      if (this.callback != null)
      {
        // The callback is kept aside and cleared only if it is still the same after running. If it
        // registered a new one, for example by opening another dialog, the new one is kept for the
        // next hide.
        WindowVanishCallback cb = this.callback;
        this.callback.Invoke();
        if(cb == this.callback) //callback must be forgotten.
          this.callback = null;
      }
    }

    // SHOW SCREEN but not window
    private void ShowScreen()
    {
      this.windowScreen.SetActive(true);
    }

    // SHOW WINDOW
    public GameObject ShowLifeDialog() 
    {
      this.ShowScreen (); 

      // The dialog is shown first and only then given HideScreen as its vanish callback.
      GameObject dialogObject = NGUITools.AddChild(this.gameObject, this.lifeDialogPrefab);
      dialogObject.GetComponent<DialogBase>().ShowDialogue();

      dialogObject.GetComponent<DialogBase>().SetVanishCallback(this.HideScreen);

      return dialogObject;
    }

    // Dialog to show news after fetching dataStart in title.
    public GameObject NewsDialog(LanmeTia.Json.DataStart dataStart)
    {
      this.ShowScreen();

      GameObject dialogObject = NGUITools.AddChild(this.gameObject, this.newsPrefab);
      // News items from the fetched data are set before the panel is shown.
      dialogObject.GetComponent<Title.NewsPanel>().SetNews(dataStart.news);
      dialogObject.GetComponent<Title.NewsPanel>().ShowDialogue();

      dialogObject.GetComponent<Title.NewsPanel>().SetVanishCallback(this.HideScreen);

      return dialogObject;
    }

    public void StartNovel()
    {
      // Hands the fade manager the Novel scene name and starts the fade-out.
      Singleton<Title.FadeManager>.Instance.SetNextSceneAndStartFadeOut("Novel");
    }

    public GameObject SaveDialog() 
    {
      ShowScreen();

      GameObject dialogObject = NGUITools.AddChild(this.gameObject, this.saveDialogPrefab);
      // The vanish callback and save mode are set before ShowDialogue; LoadDialog differs only in
      // passing true for load mode.
      dialogObject.GetComponent<SaveLoadPanel>().SetVanishCallback(this.HideScreen);
      dialogObject.GetComponent<SaveLoadPanel>().ChangeSaveLoad(false);
      dialogObject.GetComponent<SaveLoadPanel>().ShowDialogue();

      return dialogObject;
    }

    public GameObject LoadDialog()
    {
      ShowScreen();

      GameObject dialogObject = NGUITools.AddChild(this.gameObject, this.saveDialogPrefab);
      dialogObject.GetComponent<SaveLoadPanel>().SetVanishCallback(this.HideScreen);
      dialogObject.GetComponent<SaveLoadPanel>().ChangeSaveLoad(true);
      dialogObject.GetComponent<SaveLoadPanel>().ShowDialogue();

      return dialogObject;
    }

    public GameObject ConfigDialog()
    {
      ShowScreen();

      GameObject dialogObject = NGUITools.AddChild(this.gameObject, this.configDialogPrefab);
      // The config dialog is the only one moved after creation, to local position (-485, 224, 0).
      dialogObject.transform.localPosition = new Vector3(-485, 224, 0);
      dialogObject.GetComponent<DialogBase>().SetVanishCallback(this.HideScreen);
      dialogObject.GetComponent<DialogBase>().ShowDialogue();
      return dialogObject;
    }

    public GameObject HowToDialog()
    {
      ShowScreen();

      GameObject dialogObject = NGUITools.AddChild(this.gameObject, this.howToPrefab);
      dialogObject.GetComponent<DialogBase>().SetVanishCallback(this.HideScreen);
      dialogObject.GetComponent<DialogBase>().ShowDialogue();

      return dialogObject;
    }

    public GameObject SubmitDialog()
    {
      ShowScreen();

      GameObject dialogObject = NGUITools.AddChild(this.gameObject, this.submitPrefab);
      dialogObject.GetComponent<DialogBase>().SetVanishCallback(this.HideScreen);
      dialogObject.GetComponent<DialogBase>().ShowDialogue();

      return dialogObject;
    }

    public GameObject CreditDialog()
    {
      // The credit dialog also plays its system sound before the cover appears.
      SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.OpenCredit);

      ShowScreen();

      GameObject dialogObject = NGUITools.AddChild(this.gameObject, this.creditPrefab);
      dialogObject.GetComponent<DialogBase>().SetVanishCallback(this.HideScreen);
      dialogObject.GetComponent<DialogBase>().ShowDialogue();

      return dialogObject;
    }

    public GameObject AlarmSetDialog()
    {
      ShowScreen();

      GameObject dialogObject = NGUITools.AddChild(this.gameObject, this.alarmPrefab);
      dialogObject.GetComponent<DialogBase>().SetVanishCallback(this.HideScreen);
      dialogObject.GetComponent<DialogBase>().ShowDialogue();

      return dialogObject;
    }

    public GameObject TutorialDialog()
    {
      ShowScreen();

      GameObject dialogObject = NGUITools.AddChild(this.gameObject, this.tutorialPrefab);
      dialogObject.GetComponent<DialogBase>().SetVanishCallback(this.HideScreen);
      dialogObject.GetComponent<DialogBase>().ShowDialogue();
      return dialogObject;
    }
  }
}
