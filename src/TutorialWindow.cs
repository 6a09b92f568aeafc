/*
 * Builds a paged tutorial dialog, putting text pages in the scroll view's grid and one dot per
 * page in a separate Grid child. Safe mode and Android get three pages, other platforms twelve.
 * Start also sends an event with empty handlers, fills the background white, and wires two buttons
 * that hide the dialog and show the present queue. Update derives the page index from the scroll
 * view's x position and, when it changes, sets the page sprite, the screenshot texture, the
 * buttons' visibility and which dot is lit.
 */
using UnityEngine;
using Controller;
using LitJson;
using LanmeTia;
using LanmeTia.Json;

public class TutorialWindow : MonoBehaviour
{
  [SerializeField]
  private GameObject TextContainerPrefab;
  [SerializeField]
  private GameObject tutorialDotPrefab;
  private Transform scrollView;
  private UISprite numberSprite;
  private UITexture ssSprite;
  /// <summary>
  /// Page currently shown; it starts at 0, the page whose dot Start lights.
  /// </summary>
  private int currentIndex = 0;

  // Use this for initialization
  void Start()
  {
    NovelAPI.SendEvent((s) =>
    {
    }, (e) =>
    {

    });

    this.GetComponent<UITexture>().mainTexture = Utility.SmallestTexture(Color.white);

    this.scrollView = this.transform.FindChild("Scroll View");

    this.scrollView.FindChild("Grid").GetComponent<UICenterOnChild>().Recenter();


    this.numberSprite = this.transform.FindChild("NumberSprite").GetComponent<UISprite>();

    this.ssSprite = this.transform.FindChild("SSSprite").GetComponent<UITexture>();
    // There is no screenshot until a step page is reached.
    this.ssSprite.mainTexture = null;

    // The buttons stay invisible until the last page.
    this.transform.FindChild("ButtonContainer").GetComponent<UIWidget>().alpha = 0f;

    this.transform.FindChild("ButtonContainer").FindChild("GetWingButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
    {
      // The offer opener is invoked before the dialog hides.
      LifePointDialog.OfferOpenFunc("Tapjoy")();
      this.GetComponent<DialogBase>().HideDialogue();
      Singleton<PresentQueue>.Instance.ShowPresent();
    }));

    this.transform.FindChild("ButtonContainer").FindChild("BackButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
    {
      this.GetComponent<DialogBase>().HideDialogue();
      Singleton<PresentQueue>.Instance.ShowPresent();
    }));

    // Dot grid, a direct child of this object and separate from the text grid under Scroll View.
    GameObject parent = this.transform.FindChild("Grid").gameObject;

    // fixed view in safe mode or on Android
    if (LanmeTia.NovelAPI.IsSafeMode || Application.platform == RuntimePlatform.Android)
    {
      this.AddText("[000000]\"Wing\" is a kind of points and is necessary to read the story. \r\nYou can gain some amount of \"Wing\" \r\nat \"Daily Bonus\" challenge.\r\n(Select [Wing] in sidebar menu)");
      this.AddText("[000000]If further amount of \"Wing\" is needed, tap [Get Wing for free] button. It is appearing after this introduction.");
      this.AddText("[000000]If it is first time for you to read this turorial, some amount of \"Wing\"\r\nis sent!\r\nThis process might take a while.");

      // One dot per text page, named TutorialDot00 to TutorialDot02; Update finds the dots by
      // these names.
      for (int i = 0; i < 3; i++)
      {
        GameObject dot = NGUITools.AddChild(parent, this.tutorialDotPrefab);
        dot.name = "TutorialDot" + i.ToString("D2");
      }
      parent.GetComponent<UIGrid>().Reposition();
    }
    else
    {
      this.AddText("[000000]\"Wing\" is a kind of points and is necessary to read the story. \r\nYou can gain some amount of \"Wing\" \r\nat \"Daily Bonus\" challenge.\r\n(Select [Wing] in sidebar menu)");
      this.AddText("[000000]If further amount of \"Wing\" is needed, tap [Get Wing for free] button. It is appearing after this introduction.");
      this.AddText("[000000]After you tap [Get Wing for free] button, Website will open up. If you already have Tapjoy account, log-in\r\nand skip to 【STEP 7】.");
      this.AddText("[000000]Tap [009900][Sign Up] [000000]button. [0000ff][Sign in with Facebook] [000000]is also available.");
      this.AddText("[000000]Fill in the necessary items and tap [0000ff][Create Account][000000] button.");
      this.AddText("[000000]When website like this opened, tap [0000ff][DOWNLOAD APP][000000] button.");
      this.AddText("[000000]AppStore automatically opens. [0000ff]Install \"MyTapjoy\" app.");
      this.AddText("[000000]After an installation of app finished,\r\ngo back to Safari.");
      this.AddText("[000000]Reload Tapjoy Website. You will see \r\n\"My Apps\" page and tap [ff0000]\"IF MY HEART HAD WINGS\" [000000]in app list.");
      this.AddText("[000000]If the registration is correctly done,\r\nthe list of offers is shown. Choose app and tap [ff0000]\"Download and run this app\"[000000].\r\nDO NOT forget run the app after download.");
      this.AddText("[000000]After a while, you will receive \"Wing\"\r\nat title screen. Dialog will show you\r\nthe process is correctly done.");
      this.AddText("[000000]If it is first time for you to read this turorial, some amount of \"Wing\"\r\nis sent!\r\nThis process might take a while.");

      // Twelve dots for the twelve pages, named TutorialDot00 to TutorialDot11.
      for (int i = 0; i < 12; i++)
      {
        GameObject dot = NGUITools.AddChild(parent, this.tutorialDotPrefab);
        dot.name = "TutorialDot" + i.ToString("D2");
      }
      parent.GetComponent<UIGrid>().Reposition();
    }

    // the Introduction is front of scrolling contents, so the first dot is turned on.
    GameObject.Find("TutorialDot00").GetComponent<UISprite>().spriteName = "dot1";

    this.transform.FindChild("Scroll View").GetComponentInChildren<UIGrid>().Reposition();
  }

  private void AddText(string text)
  {
    GameObject parent = this.transform.FindChild("Scroll View").FindChild("Grid").gameObject;

    GameObject container = NGUITools.AddChild(parent, this.TextContainerPrefab);
    container.GetComponentInChildren<UILabel>().text = text;
  }

  // Because ScrollView component's OnDrag was already defined, 
  // custom handling of change of page is implemented in Update event.
  void Update()
  {
    // Each page is 656 units wide with a 54-unit offset: x = -54 gives page 0, x = -710 gives page
    // 1, and x = -700 still floors to 0.
    int newIndex = Mathf.FloorToInt((this.scrollView.localPosition.x + 54) / -656);

    // Only pages with a matching dot are accepted.
    if (newIndex > -1 && newIndex != this.currentIndex && newIndex < this.transform.FindChild("Grid").childCount)
    {
      // Pages 0 and 1 are the introduction, labelled text_Introduction-1 and text_Introduction-2,
      // with no screenshot and no buttons.
      if (newIndex < 2)
      {
        this.numberSprite.spriteName = "text_Introduction-" + (newIndex + 1);
        this.ssSprite.mainTexture = null;
        this.transform.FindChild("ButtonContainer").GetComponent<UIWidget>().alpha = 0;
      }
      else
      {
        // In the three-page layout, page 2 is the last page, so it shows the buttons.
        if (LanmeTia.NovelAPI.IsSafeMode || Application.platform == RuntimePlatform.Android)
        {
          this.numberSprite.spriteName = "dummy";
          this.ssSprite.mainTexture = null;
          this.transform.FindChild("ButtonContainer").GetComponent<UIWidget>().alpha = 1;
        }
        else
        {
          // Pages 2 to 10 are steps 1 to 9: page 4, for example, shows sprite text_STEP-3 and
          // loads TutorialTextures/step3 from Resources.
          if (newIndex < 11)
          {
            this.numberSprite.spriteName = "text_STEP-" + (newIndex - 1).ToString();
            this.ssSprite.mainTexture = Resources.Load<Texture2D>("TutorialTextures/step" + (newIndex - 1).ToString());
            this.ssSprite.MakePixelPerfect();
            this.transform.FindChild("ButtonContainer").GetComponent<UIWidget>().alpha = 0;
          }
          else
          {
            // Page 11 is the last page and shows the buttons.
            this.numberSprite.spriteName = "dummy";
            this.ssSprite.mainTexture = null;
            this.transform.FindChild("ButtonContainer").GetComponent<UIWidget>().alpha = 1;
          }
        }
      }

      // The old dot is dimmed and the new one lit before currentIndex moves on.
      GameObject.Find("TutorialDot" + this.currentIndex.ToString("D2")).GetComponent<UISprite>().spriteName = "dot0";
      GameObject.Find("TutorialDot" + newIndex.ToString("D2")).GetComponent<UISprite>().spriteName = "dot1";

      Debug.Log(newIndex);

      this.currentIndex = newIndex;
    }
  }
}
