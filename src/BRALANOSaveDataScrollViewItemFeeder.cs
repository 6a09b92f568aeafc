/*
 * Fills a scroll list with one entry per save slot and, depending on isSaving, wires each entry to
 * save into or load from that slot. Awake wraps each slot's save information in an
 * IndividualSaveInfoTranslator. InitPrefab fills an entry's image and texts and adds a click
 * handler that asks for confirmation in a dialog. Load hands the slot over through static fields
 * of the novel controller and fades to the novel scene. Save stores the current novel state with a
 * screenshot, or specialTexture when one is set, then refreshes the entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using uLUUI;

public class BRALANOSaveDataScrollViewItemFeeder : ScrollItemFeeder<IndividualSaveInfoTranslator>
{
    [HideInInspector]
    public bool isSaving;
    [HideInInspector]
    public Texture2D specialTexture;
    [SerializeField]
    private Texture2D noDataTexture;
    [SerializeField]
    private Image testImage;
    [SerializeField]
    private RawImage testRawImage;

    void Awake()
    {
        for (int i = 0; i < SaveManager.SaveSlotNumber; i++) {
            AddItem(new IndividualSaveInfoTranslator(SaveManager.Instance.IndividualSaveInformation(i)));
        }
    }

    /// <summary>
    /// ListViewに載せるアイテムの控えの初期化
    /// </summary>
    /// <param name="target">アイテム、多分textとimageのコンポーネントがついている</param>
    /// <param name="item">表示したいコンテンツ</param>
    protected override void InitPrefab(GameObject target, IndividualSaveInfoTranslator item)
    {
        // The slot number is the item's position in Items, found by reference. Title and Number
        // show it one-based, so slot 0 reads 01.
        var index = Items.FindIndex(i => i.content == item);

        SetTexture(target, "Image", item.Image);
        SetString(target, "Title", (index + 1).ToString("D2"));
        SetString(target, "Date", item.Date);
        SetString(target, "Body", item.Body);
        SetString(target, "Number", "■" + (index + 1).ToString("D2"));
        target.GetComponent<Button>().onClick.AddListener(() => {
            if (isSaving == true) {
                Singleton<Controller.GUISound>.Instance.PlayGeneralSE(Resources.Load<AudioClip>("Voice/KOT_PUSH_14"));
                new uLUUIDialogBuilder ()
                    .SetBody(LULocalization.Get(SaveManager.Instance.IsIndividualDataExist(index) ? "overwrite_confirm" : "save_confirm"))
                    .AddButton(LULocalization.Get("OK"), () => { Save(target, index); return true; })
                    .AddCancelButton(LULocalization.Get("Cancel"))
                    .SetHorizontalButtonStyle()
                    .Build();
            } else {
                // While loading, a click on an empty slot does nothing.
                if (SaveManager.Instance.IsIndividualDataExist(index) == false) {
                    return;
                }

                Singleton<Controller.GUISound>.Instance.PlayGeneralSE(Resources.Load<AudioClip>("Voice/KOT_PUSH_13"));
                // The prompt text differs when the list is opened outside the novel scene.
                new uLUUIDialogBuilder ()
                    .SetBody(LULocalization.Get(Application.loadedLevelName != "Novel" ? "load_confirm_title" : "load_confirm_novel"))
                    .AddButton(LULocalization.Get("OK"), () => { Load(index); return true; })
                    .AddCancelButton(LULocalization.Get("Cancel"))
                    .SetHorizontalButtonStyle()
                    .Build();
            }
        });
    }

    private void Load(int index)
    {
        // The slot is passed on through statics before the fade, since the scene change ends this
        // list.
        NovelUI.BaseNovelController.Load = true;
        NovelUI.BaseNovelController.SaveSlot = index;
        uLUUIScreenFading.Create(uLUUIRoot.Root)
            .ScreenColor(Color.black)
            .SkipOnClick()
            .OnFadingFinish(() => { Application.LoadLevel("Novel"); })
            .FadeOut(5f);

        // The cross-scene sound fades out over the same five seconds as the screen.
        if (MultiSceneSound.Instance != null) {
            (MultiSceneSound.Instance as NovelMultiSceneSound).FadeOutAndDestroy(5f);
        }
    }

    private void Save(GameObject target, int index)
    {
        NovelManager novel = MultiLanguageNovelController.Instance.Novel;
        string eventBin = novel.Save();
        // Literal backslash-n markers are removed from the body text stored with the slot.
        string bodyText = novel.Text.Replace("\\n", string.Empty);
        string speaker = novel.Speaker;

        // The slot is written only once a texture is at hand, so the same code serves the ready
        // specialTexture and the snapshot that SnapGame passes back.
        Action<Texture2D> body = (texture) =>
        {
            var info = new SaveStructure.IndividualSaveInformation(speaker, bodyText, texture);
            SaveManager.Instance.SaveIndividualData(index, eventBin, info);
            // The image shown is read back from SaveManager rather than taken from the texture
            // argument.
            SetTexture(target, "Image", SaveManager.Instance.IndividualSaveInformation(index).screenShot);
            SetString(target, "Date", info.savedDate.ToString());
            SetString(target, "Body", info.BodyText);
        };

        if (specialTexture != null) {
            body(specialTexture);
        } else {
            // A 240 by 135 snapshot is requested and handed to body when ready.
            novel.SnapGame(new Vector2(240f, 135f), body);
        }
    }
}

public class IndividualSaveInfoTranslator
{
    public Texture2D Image;
    public string Date = string.Empty;
    public string Body = string.Empty;

    public IndividualSaveInfoTranslator(SaveStructure.IndividualSaveInformation information)
    {
        // A null information leaves Image null and both texts empty.
        if (information == null) {
            return;
        }

        Image = information.screenShot;
        Date = information.savedDate.ToString();
        Body = information.BodyText;
    }
}
