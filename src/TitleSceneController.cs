/*
 * Runs the title screen: it compares one byte of the cached index file with a version number,
 * starts the server calls and shows the alarm icon. It also plays the title music and scrolls the
 * background in behind a white fade. The end of the background tween or the first press leads to
 * Skip, which reveals the UI panel. StartAPI's success callback stores the progress limit, enables
 * the shop button and only then calls ShopAPI, so the purchase list is fetched after the start
 * call succeeds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using LanmeTia;
using LanmeTia.Json;
using uLUUI;
using System.IO;

public class TitleSceneController : MonoBehaviour
{
    [SerializeField]
    private Button shopButton;
    [SerializeField]
    private Image backgroundImage;
    [SerializeField]
    private Image discountIndicatorImage;
    [SerializeField]
    private GameObject uiPanel;
    [SerializeField]
    private GameObject alarmIcon;
    [SerializeField]
    private AudioClip titleBGM;

    private uLUUIScreenFading screenFading;
    private static TitleSceneController instance;
    public static TitleSceneController Instance { get { return instance; } }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (Application.genuineCheckAvailable == true && Application.genuine == false) {
            Application.LoadLevel("Splash");
        }

        int myVersion = 84;
        string cachePath = Application.persistentDataPath + "/cache/xml/" + (Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android") + "/index.xml";

        // キャッシュデータが存在していればバージョンを調べる
        if (ES2.Exists("cache/xml/" + (Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android") + "/index.xml")) {
            Debug.Log("index exists");
            var reader = new BinaryReader(File.OpenRead(cachePath));
            using (reader) {
                //不幸を先送りに
                if (reader.ReadBytes(305)[304] != myVersion) {
                    NovelManager.DeleteCache();
                    new uLUUIDialogBuilder().SetBody(LULocalization.Get("cache_delete")).AddCancelButton(LULocalization.Get("OK")).Build();
                }
            }
        }

        StartAPI();
        // The icon shows whenever an alarm time is saved, even one already past.
        alarmIcon.SetActive(ES2.Exists(AlarmPanel.AlarmSetFlagTag));

        MultiSceneSound.Instance.Play(titleBGM, 0f, 0f, true);

        // 背景ちょっとアニメさせておく
        var rootSize = uLUUIRoot.Root.GetComponent<RectTransform>().rect.size;
        // 等倍表示前提
        var imageSize = backgroundImage.GetComponent<RectTransform>().rect.size;
        // The height is set to the image width before the pivot moves to 0.15 height; the tween
        // then moves the image down by the root height over two seconds.
        backgroundImage.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, imageSize.x);
        backgroundImage.GetComponent<RectTransform>().ChangePivot(new Vector2(.5f, .15f));
        // When the tween ends, Skip runs unforced and leaves the image where the tween put it.
        TweenPosition.Begin(backgroundImage.gameObject, 2f, new Vector2(0f, -rootSize.y)).OnFinish = () => {
            Skip(rootSize.y, false);
        };

		screenFading = uLUUIScreenFading.Create (uLUUIRoot.Root);
		screenFading.ScreenColor (Color.white).ThroughRaycast().FadeIn(1.0f);
		// A press jumps straight to the end state.
		OnPressListener.Instance.onPress = () => {
            Skip(rootSize.y, true);
        };
    }

    private void Skip(float rootHeight, bool forced)
    {
        // Destroying the listener keeps a later press from running Skip again once the tween has
        // finished.
        Destroy(OnPressListener.Instance.gameObject);
        Singleton<Controller.GUISound>.Instance.PlayGeneralSE(Resources.Load<AudioClip>("Voice/KOT_PUSH_12"));
        if (forced == true) {
            // The background tween stops here, so it does not run Skip again when it would finish.
            backgroundImage.GetComponent<TweenPosition>().enabled = false;
            if (screenFading != null) {
                Destroy(screenFading.gameObject);
            }
            // A forced skip puts the background at the tween's end position.
            backgroundImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -rootHeight);
        }

        TweenAlpha.Begin(uiPanel, 0.5f, 1f);
    }

    private void StartAPI()
    {
        NovelAPI.SendStart(SaveManager.Instance.User_ID, NovelConstants.Instance.NovelId, NovelConstants.Instance.Version.ToString(), Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android", LULocalization.GetLanguage(), (s) => {
            RouteSelectPanel.ProgressLimit = s.progress_limit;
            // The shop button works only from progress limit 4 on.
            shopButton.interactable = s.progress_limit >= 4;
            Singleton<Controller.TempWindowController>.Instance.NewsDialog(s);
            ShopAPI();
        }, (e) => {
        });
    }

    private void ShopAPI()
    {
        NovelAPI.SendPurchaseList((s) => {
            // The discount mark shows when any listed item has a nonzero discount.
            discountIndicatorImage.gameObject.SetActive(s.items.Any(item => item.discount != 0));
        }, (e) => {
        });
    }

    public void OnGalleryButton()
    {
        uLUUIScreenFading.Create(uLUUIRoot.Root)
            .ScreenColor(Color.white)
            .SkipOnClick()
            .OnFadingFinish(() => { Application.LoadLevel("Gallery"); })
            .FadeOut(1.0f);
    }

    public void SetAlarmIcon(bool enable)
    {
        alarmIcon.SetActive(enable);
    }
}
