/*
 * Drives two NGUI side menus over the novel screen. Tapping SideMenuBar's menu button switches off
 * the gameInput object, plays tween group 0 on the button and on the menu, refreshes the life
 * label and autosaves. PressCallback then routes a tap on a menu item by the two-digit prefix of
 * the item's name, and a handled item hides the menu with tween group 1. Most items open a
 * TempWindowController dialog and hand it MainThreadOn, so input returns 0.1 s after that dialog's
 * screen hides. The isShowing flag blocks a second open and lets OnFallThrough act only while the
 * menu is shown, and SideMenuBar_Right follows the same open, hide and fall-through path with its
 * own textures and button.
 */
using UnityEngine;
using System.Collections;

namespace Controller
{ 

	public class SideMenuBar : MonoBehaviour 
	{

		/// <summary>
		/// True from the moment OnMenuButton opens the menu until Hide or Disable clears it; it
		/// stops a second open and stops fall-through taps from acting while the menu is closed.
		/// </summary>
		private bool isShowing;

    /// <summary>
    /// Object switched off while the menu or a dialog is open, and switched back on by the
    /// mainThreadOn coroutine.
    /// </summary>
    public GameObject gameInput;

    /// <summary>
    /// Prefab added as a child of menu items to give extra spacing, placed at a fixed local offset
    /// under its parent.
    /// </summary>
    public GameObject spacingDummyPrefab;

		void Awake ()
		{
			this.isShowing = false;
		}

    void Start()
    {
      Texture2D onePixel = new Texture2D(2, 2, TextureFormat.ARGB32, false);
      Color blackPixel = Color.black;

      onePixel.SetPixel(0, 0, blackPixel);
      onePixel.SetPixel(0, 1, blackPixel);
      onePixel.SetPixel(1, 0, blackPixel);
      onePixel.SetPixel(1, 1, blackPixel);

      onePixel.Apply();

      // The hide texture is filled with black and the menu itself with the screen color, both
      // through Utility.SmallestTexture.
      GameObject.Find("LeftSideMenuHideTexture").GetComponent<UITexture>().mainTexture = Utility.SmallestTexture(Color.black);
      GetComponent<UITexture>().mainTexture = Utility.SmallestTexture(Utility.ScreenColor());

      // The menu button starts fully transparent and stays invisible until one of its alpha tweens
      // plays.
      GameObject.Find("LMenuButton").GetComponent<UISprite>().alpha = 0f;

	  //ライフ表示にダミースペースを挿入
    GameObject lifePanel = GameObject.Find("00_PointPanel");
	  // The spacer sits 60 units above the life panel's origin.
	  GameObject dummyObject = NGUITools.AddChild(lifePanel, spacingDummyPrefab);
	  dummyObject.transform.localPosition =
		  new Vector3(
			  0,
			  60,
			  0
		  );

    //メニュー項目の配置を並べ直させる
    this.gameObject.transform.FindChild("Scroll View").FindChild("Grid").GetComponent<UIGrid>().Reposition();

    //サポートボタンにダミーオブジェクトを挿入
    GameObject supportButton = GameObject.Find("09_SupportButton");
    // The same local variable is reused for a second spacer, placed 70 units below the support
    // button's origin.
    dummyObject = NGUITools.AddChild(supportButton, spacingDummyPrefab);
    dummyObject.transform.localPosition =
      new Vector3(
        0,
        -70,
        0
      );
    
    }

		//メニューボタンの徐々に表示するアニメーションを再生
		public void FadeInMenuButton(float delay)
		{
			// Looked up by name on each call, so the button must be active in the scene when this
			// runs, because GameObject.Find skips inactive objects.
			GameObject menuButton = GameObject.Find("LMenuButton");
			// The collider is enabled first so the button accepts taps again while it fades in;
			// FadeOutMenuButton disables it.
			menuButton.collider.enabled = true; 
	        TweenAlpha[] tweens = menuButton.GetComponents<TweenAlpha>();
 
	        foreach (TweenAlpha t in tweens)
	        {
	        	// Only the first TweenAlpha in group 2 is restarted with the given delay, and the
	        	// break leaves any later group-2 tween untouched. With a delay of 0.5, the fade
	        	// starts half a second after this call.
	        	if(t.tweenGroup == 2)
	            	{
					t.delay = delay;
					t.ResetToBeginning ();
					t.PlayForward ();
					break;
				}
	        }
		}
		
	//メニューボタンフェードアウトを再生
		public void FadeOutMenuButton(float delay)
		{
			GameObject menuButton = GameObject.Find("LMenuButton");
			// Disabling the collider first stops taps on the button during and after the fade.
			menuButton.collider.enabled = false; 
	        TweenAlpha[] tweens = menuButton.GetComponents<TweenAlpha>();
 
	        foreach (TweenAlpha t in tweens)
	        {
	        	// Group 3 holds the fade-out, and as in FadeInMenuButton only the first match is
	        	// restarted.
	        	if(t.tweenGroup == 3)
	            	{
					t.delay = delay;
					t.ResetToBeginning ();
					t.PlayForward ();
					break;
				}
	        }
		}
		
    // Called from outside.
    // Menu Button
    public void OnMenuButton()
    {
      // A second tap while the menu is open does nothing, so the open tween and the autosave run
      // once per opening.
      if (this.isShowing == true)
      {
        return;
      }
      this.isShowing = true;
      // Game input is cut before the menu tween starts, and it comes back only through
      // mainThreadOn.
      this.gameInput.SetActive(false);
      // Group 0 is replayed on the button that raised this event, read from UIButton.current, so
      // this must be called from an NGUI button callback.
      Utility.ReplayTweenWithGroup(UIButton.current.gameObject, 0);
      this.ShowSideMenu();

      // save
      SaveManager.Instance.AutoSave();
    }

    IEnumerator mainThreadOff()
    {
      // Yielding 0 defers the switch-off to the next frame.
      yield return 0;
      this.gameInput.SetActive(false);
    }

    /// <summary>
    /// Public wrapper so the coroutine can be started from outside, for example when passed as a
    /// callback.
    /// </summary>
    public void MainThreadOff()
    {
      this.StartCoroutine(this.mainThreadOff());
    }
    
    //メニューボタンを表示するアニメーションを再生
    public void ShowMenuButton()
    {
      // Replays group 1 on the left menu button, found by name.
      Utility.ReplayTweenWithGroup(GameObject.Find("LMenuButton"), 1);
    }
    
    //サイドメニューを開く
    public void ShowSideMenu()
    {
		// The life label is refreshed before the open tween, so the menu shows the current value
		// from SaveManager.
		this.LifeLabelFix();
      Utility.ReplayTweenWithGroup(this.gameObject, 0);
    }

		//サイドメニューを閉じる
		void Disable()
		{
			// Only clears the flag; it plays no tween and leaves game input as it is.
			this.isShowing = false;
		}
		
    /// <summary>
    /// Closes the menu by disabling fall-through, clearing isShowing and playing tween group 1 on
    /// the menu. Game input is not restored here.
    /// </summary>
    public void Hide()
    {
      // For back button considerations, some operations are needed.
		  Singleton<FallThroughManager>.Instance.DisableFallThrough();

      this.isShowing = false;
      Utility.ReplayTweenWithGroup(this.gameObject, 1);
    }
    
    //サイドメニュー外のメニュー消去
    public void OnFallThrough()
    {
      // Taps that fall through while the menu is closed are ignored.
      if (this.isShowing == false)
        return;
        
      this.Hide();

      // Unlike Hide alone, a close caused by fall-through also restores game input after 0.1 s.
      this.StartCoroutine(this.mainThreadOn());
    }

    IEnumerator mainThreadOn()
    {
      // The 0.1 s wait runs before input is switched back on.
      yield return new WaitForSeconds(0.1f);
      this.gameInput.SetActive(true);
    }

    public void MainThreadOn()
    {
      this.StartCoroutine(this.mainThreadOn());
    }


    public void OnSideMenuButton()
    {
      // The menu closes only when PressCallback reports the item as handled.
      if (PressCallback(UIButton.current.name))
      {
        this.Hide();
      }
    }

    private bool PressCallback(string objectName)
    {
      Debug.Log(objectName + " is pressed");
      bool isHandled = true;
      // The item number comes from the first two characters of the name, so a button named
      // "05_..." parses to 5 and opens the save panel. If those characters are not an integer,
      // int.Parse throws, and a name shorter than two characters makes Substring throw.
      switch (int.Parse(objectName.Substring(0, 2)))
      {
        case 1: // life
          // The life dialog gets MainThreadOn as its callback, so input returns once the dialog's
          // screen is hidden.
          Singleton<TempWindowController>.Instance.ShowLifeDialog();
          Singleton<TempWindowController>.Instance.callback = this.MainThreadOn;
          isHandled = true;
          break;
        case 2: // menu
          // No dialog is opened here, so the coroutine restores input directly.
          Singleton<MainThreadController>.Instance.HideWindow();

		      this.StartCoroutine(this.mainThreadOn());
          isHandled = true;
          break;
        case 3: // autoMode
          // Flips auto play on the word timer, and input returns 0.1 s later.
          Singleton<WordTimer>.Instance.AutoPlay = !Singleton<WordTimer>.Instance.AutoPlay;
          this.StartCoroutine(this.mainThreadOn());
          isHandled = true;
          break;
        case 4: // backLog
          Singleton<BacklogScreen>.Instance.Enable = true;
          this.StartCoroutine(this.mainThreadOn());
          isHandled = true;
          break;
        case 5: // save
          isHandled = true;
          // If a save/load panel clone already exists, it is switched to save mode in place.
          // Otherwise SaveDialog creates one and centres it, and the clone is found again by name
          // to set the mode.
          GameObject saveLoadPanel = GameObject.Find("SaveLoadPanel(Clone)");
          if (saveLoadPanel != null)
          {
            saveLoadPanel.GetComponent<SaveLoadPanel>().ChangeSaveLoad(false);
          }
          else
          {
            Singleton<TempWindowController>.Instance.SaveDialog().transform.localPosition = Vector3.zero;
            GameObject.Find("SaveLoadPanel(Clone)").GetComponent<SaveLoadPanel>().ChangeSaveLoad(false);
            Singleton<TempWindowController>.Instance.callback = this.MainThreadOn;
          }


          break;
        case 6: // load
          isHandled = true;
          // Same as case 5, but the panel is switched to load mode.
          GameObject openPanel = GameObject.Find("SaveLoadPanel(Clone)");
          if (openPanel != null)
          {
            openPanel.GetComponent<SaveLoadPanel>().ChangeSaveLoad(true);
          }
          else
          {
            Singleton<TempWindowController>.Instance.LoadDialog().transform.localPosition = Vector3.zero;
            GameObject.Find("SaveLoadPanel(Clone)").GetComponent<SaveLoadPanel>().ChangeSaveLoad(true);
            Singleton<TempWindowController>.Instance.callback = this.MainThreadOn;
          }


          break;
        case 8:
          // Config dialog; input returns through MainThreadOn once the dialog vanishes.
          Singleton<TempWindowController>.Instance.ConfigDialog();
          Singleton<TempWindowController>.Instance.callback = this.MainThreadOn;
          isHandled = true;
          break;
        case 7: // Return Title

          // save
          SaveManager.Instance.AutoSave();

          // The flag is set before the question is asked, so it stays set even if the player
          // answers No.
          GameManager.IsSceneDestroyed = true;

          DialogController dc = Singleton<DialogController>.Instance;
          // returnStarted makes repeated Yes taps start the scene change only once.
          bool returnStarted = false;
          // Yes starts GoTitleWithDelay; No closes the dialog and restores game input after 0.1 s.
          dc.ShowYesNoDialog("Do you return to the title?", "Yes", () =>
          {
            if (!returnStarted)
            {
              this.StartCoroutine(GoTitleWithDelay());
              returnStarted = true;
            }
          }, "No", () => { dc.JustVanishAct(); MainThreadOn(); });

          SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.ReturnTitleFromNovel);
          isHandled = true;
          break;
        case 9:
          Singleton<TempWindowController>.Instance.CreditDialog();
          Singleton<TempWindowController>.Instance.callback = this.MainThreadOn;
          isHandled = true;
          break;
        case 10:
          TempWindowController twc = Singleton<TempWindowController>.Instance;
          twc.SubmitDialog();
          twc.callback = this.MainThreadOn;
          isHandled = true;
          break;
        default:
          // Unknown numbers are reported as unhandled, so OnSideMenuButton leaves the menu open.
          isHandled = false;
          break;
      }
      return isHandled;
    }

    IEnumerator GoTitleWithDelay()
    {
      // Half a second passes before the Title scene loads.
      yield return new WaitForSeconds(0.5f);
      Application.LoadLevel("Title");
    }

	//ライフ表示のUILabelの値を修正
	public void LifeLabelFix()
	{
		//もしサイドメニュー内にライフ表示がなければ、値の修正は何もしない
		if(GameObject.Find ("00_PointPanel") == null)
			return;
		
		// The current life from SaveManager becomes the label's text, so 12 is shown as "12";
		// PointLabel must exist whenever 00_PointPanel does.
		int currentLife = SaveManager.Instance.GetCurrentLife();
		GameObject pointLabelObj = GameObject.Find ("PointLabel");
      	UILabel pointLabel = pointLabelObj.GetComponent<UILabel>();
      	pointLabel.text = currentLife.ToString ();
	}
  }

  /// <summary>
  /// Right side menu bar.
  /// </summary>
  public class SideMenuBar_Right : MonoBehaviour
  {
    /// <summary>
    /// Same role as in SideMenuBar: set on open, cleared by Hide.
    /// </summary>
    private bool isShowing;

    [SerializeField]
    private GameObject gameInput;

    [SerializeField]
    private GameObject spacingDummyPrefab;

    //--------------------FUNCTIONS-------------
    void Awake()
    {
      this.isShowing = false;
    }

    void Start()
    {
      // Half-transparent color; the 2x2 texture filled with it becomes the menu background.
      Color transColor = new Color(0.345f, 0.647f, 0.992f, 0.5f);

      Texture2D onePixel = new Texture2D(2, 2, TextureFormat.ARGB32, false);
      
      onePixel.SetPixel(0, 0, transColor);
      onePixel.SetPixel(0, 1, transColor);
      onePixel.SetPixel(1, 0, transColor);
      onePixel.SetPixel(1, 1, transColor);

      onePixel.Apply();

      this.gameObject.GetComponent<UITexture>().mainTexture = onePixel;

      // A solid black 2x2 texture is assigned to the right hide texture.
      Texture2D hideTexture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
      hideTexture.SetPixel(0, 0, Color.black);
      hideTexture.SetPixel(0, 1, Color.black);
      hideTexture.SetPixel(1, 0, Color.black);
      hideTexture.SetPixel(1, 1, Color.black);
      hideTexture.Apply();

      GameObject.Find("RightSideMenuHideTexture").GetComponent<UITexture>().mainTexture = hideTexture;

      GameObject.Find("RMenuButton").GetComponent<UISprite>().alpha = 0f;
    }

    //メニューボタンの徐々に表示するアニメーションを再生
    public void FadeInMenuButton()
    {
      // Enables the collider, then replays group 2, as the left bar's fade-in does but with no
      // delay.
      GameObject.Find("RMenuButton").collider.enabled = true; 
      Utility.ReplayTweenWithGroup(GameObject.Find("RMenuButton"), 2);
    }

    //メニューボタンフェードアウトを再生
    public void FadeOutMenuButton()
    {
      GameObject.Find("RMenuButton").collider.enabled = false; 
      Utility.ReplayTweenWithGroup(GameObject.Find("RMenuButton"), 3);
    }

    // Called from outside.
    // Menu Button
    public void OnRMenuButton()
    {
      if (this.isShowing == true)
      {
        return;
      }
      this.isShowing = true;
      this.gameInput.SetActive(false);
      Utility.ReplayTweenWithGroup(UIButton.current.gameObject, 0);
      // Opening the right menu also plays group 0 on the left menu button.
      Utility.ReplayTweenWithGroup(GameObject.Find("LMenuButton"), 0);
      this.ShowSideMenu();
    }

    //メニューボタンを表示するアニメーションを再生
    public void ShowRMenuButton()
    {
      Utility.ReplayTweenWithGroup(GameObject.Find("RMenuButton"), 1);
    }

    //サイドメニューを開く
    public void ShowSideMenu()
    {
      Utility.ReplayTweenWithGroup(this.gameObject, 0);
    }

    public void Hide()
    {
      // For back button considerations, some operations are needed.
		  Singleton<FallThroughManager>.Instance.DisableFallThrough();

      this.isShowing = false;
      Utility.ReplayTweenWithGroup(this.gameObject, 1);
    }

    //サイドメニュー外のメニュー消去
    public void OnFallThrough()
    {
      if (this.isShowing == false)
        return;

      this.Hide();

      // A close caused by fall-through restores input after 0.1 s, as on the left side.
      this.StartCoroutine(this.mainThreadOn());
    }

    IEnumerator mainThreadOn()
    {
      yield return new WaitForSeconds(0.1f);
      this.gameInput.SetActive(true);
    }

    public void MainThreadOn()
    {
      this.StartCoroutine(this.mainThreadOn());
    }

    public void OnSideMenuButton()
    {
      // PressCallback here has only a default case and always returns false, so this never hides
      // the menu.
      if (PressCallback(UIButton.current.name))
      {
        this.Hide();
      }
    }

    private bool PressCallback(string objectName)
    {
      Debug.Log(objectName + " is pressed.");
      
      bool isHandled = false;
      switch (objectName) // Command List
      {
        default:
          isHandled = false;
          break;
      }
      return isHandled;
    }

  }
}
