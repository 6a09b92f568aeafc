/*
 * Drives the gallery screen, which has three tabs: character notes, CG event thumbnails and
 * special movies. Start reads the collection XML into album CGs, whose diff keys take the form
 * object:image, and special CGs, which hold a direct source. It then starts downloading the
 * special CGs and may ask the novel server for special movie data. PressCallback swaps the tab
 * sprites, rebuilds the matching panel and sets the note height. The special tab shows local movie
 * buttons and any server icons cached by ES2. CG buttons are named by a zero-padded index, which
 * CGPressCallback parses to open the viewer.
 */
using Asset;
using LanmeTia;
using LanmeTia.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using Title;
using UnityEngine;

namespace Gallery
 {
  public class GalleryTabManager : MonoBehaviour, TabButtonInterface
  {
   [UnityEngine.SerializeField]
   private TextAsset collection;
   [UnityEngine.SerializeField]
   private GameObject fadeManagerObject;
   public GameObject characterPanel;
   public GameObject eventPanel;
   public GameObject specialPanel;
   [UnityEngine.SerializeField]
   private GameObject cgSpritePrefab;
   [UnityEngine.SerializeField]
   private GameObject cgViewUnitPrefab;
   [UnityEngine.SerializeField]
   private GameObject spcgCoverPrefab;
   [UnityEngine.SerializeField]
   private GameObject spContentPrefab;
   /// <summary>
   /// Passed to NotePanelController.SetLoopNumber when each tab opens; each unit adds 61 to the
   /// middle sprite height.
   /// </summary>
   public int loopOfCharaPanel = 0;
   public int loopOfEventPanel = 0;
   public int loopOfSpecialPanel = 0;
   /// <summary>
   /// Thumbnails load from this Resources path joined by '/' to the XML thumbnail attribute.
   /// </summary>
   private readonly string thumbnailDirectory = "GalleryTextures/thumbnail";
   /// <summary>
   /// Tab object names. A tab's position picks its sprite 'tab' plus (index + 2), and index 2 is
   /// the special tab.
   /// </summary>
   private readonly string[] NameList = new string[3]
   {
    "CharacterButton",
    "EventButton",
    "SpecialButton"
   };
   /// <summary>
   /// PlayerPrefs key that receives the current time in ticks after each successful special-data
   /// fetch.
   /// </summary>
   private readonly string GalleryUpdateDateKey = "GallaryUpdate";
   /// <summary>
   /// Album CGs in XML order. A CG's position is its album unlock index and also its button number.
   /// </summary>
   private List<BaseCG> baseCGList;
   /// <summary>
   /// Special CGs; their buttons are numbered after all album CGs.
   /// </summary>
   private List<BaseCG> spCGList;
   /// <summary>
   /// Targets of the local movie buttons Mv0 to Mv2, matched by index.
   /// </summary>
   private readonly string[] urlArray = new string[3]
   {
    "https://www.youtube.com/watch?v=3Sbvb_pHFYc",
    "https://www.youtube.com/watch?v=Ba1WAIfLvlc",
    "https://www.youtube.com/watch?v=9qiQbOUfdS0"
   };
   /// <summary>
   /// Progress of the special-data request. SetSPContents reads it to choose between placing icons
   /// and showing an error.
   /// </summary>
   private GalleryConnectionSate connectionState;
   /// <summary>
   /// True while the special tab's panel is open. Async callbacks check it before touching that
   /// panel's objects.
   /// </summary>
   private bool isOnSpecialGallery;
   /// <summary>
   /// Share text prefix used by both share buttons.
   /// </summary>
   private readonly string message = "If My Heart Had Wings -Limited Edition-  Japanese Animated Novel";
   /// <summary>
   /// One entry is picked at random for each tweet.
   /// </summary>
   private readonly string[] pictLink = new string[5]
   {
    "http://pic.twitter.com/flecF7Q22K",
    "http://pic.twitter.com/EvQTgE3Vr4",
    "http://pic.twitter.com/nJZwSuPmQB",
    "http://pic.twitter.com/93ZQDC444S",
    "http://pic.twitter.com/Ho3Fol0KWW"
   };

   /// <summary>
   /// Requests special movie data. On success it stores the list, records the fetch time and starts
   /// icon setup, clearing the loading label only if the special tab is open. On failure it marks
   /// the state Failed and shows a hint only if that tab is open.
   /// </summary>
   private void GalleryUpdate()
   {
    connectionState = GalleryConnectionSate.Connecting;
    NovelAPI.SendCheckGallary(s =>
    {
     PlayerPrefs.SetString(GalleryUpdateDateKey, DateTime.Now.Ticks.ToString());
     PlayerPrefs.Save();
     SPContentsContainer.Instance.SpecialDataList = s.special.ToList();
     StartSettingSPContentsWithSpecialData();
     if (!isOnSpecialGallery)
      return;
     GameObject.Find("NowLoadingLabel").GetComponent<UILabel>().text = string.Empty;
    }, e =>
    {
     connectionState = GalleryConnectionSate.Failed;
     if (!isOnSpecialGallery)
      return;
     GameObject.Find("NowLoadingLabel").GetComponent<UILabel>().text = "Loading movie contents was failed. Re-entering gallery might be solve it.";
    });
   }

        /// <summary>
        /// Marks the state Succeeded and walks SpecialDataList by position. Each icon is downloaded
        /// unless ES2 already holds a file named after the text following the icon URL's last '/';
        /// a cached icon is placed at once.
        /// </summary>
        private void StartSettingSPContentsWithSpecialData()
        {
            connectionState = GalleryConnectionSate.Succeeded;
            int index = 0;
            foreach (Special data in SPContentsContainer.Instance.SpecialDataList)
            {
                string[] urlSegments = data.icon.Split('/');
                if (!ES2.Exists(urlSegments[urlSegments.Length - 1]))
                    StartCoroutine(SPIconDownload(data.icon, index));
                else
                    SetSPIcon(index);
                ++index;
            }
        }

        /// <summary>
        /// Downloads one icon with WWW and stores it under its URL file name. The icon is placed
        /// only if the special tab is still open; index ties it to the same SpecialDataList entry.
        /// </summary>
        private IEnumerator SPIconDownload(string url, int index)
        {
            Debug.Log(url);
            WWW www = new WWW(url);
            yield return www;
            // A failed download stores nothing, so the icon is fetched again on the next update.
            if (!string.IsNullOrEmpty(www.error))
            {
                www.Dispose();
                yield break;
            }
            Texture2D texture = www.texture;
            www.Dispose();
            string[] urlSegments = url.Split('/');
            ES2.SaveImage(texture, urlSegments[urlSegments.Length - 1]);
            if (isOnSpecialGallery)
                SetSPIcon(index);
        }

        /// <summary>
        /// Loads the cached icon and, only while the special tab is open, adds a tile for it to the
        /// SPMoviePanel clone.
        /// </summary>
        private void SetSPIcon(int index)
        {
            Debug.Log("spicon set " + index.ToString());
            Special special = SPContentsContainer.Instance.SpecialDataList[index];
            string[] urlSegments = special.icon.Split('/');
            Texture2D mainTexture = ES2.LoadImage(urlSegments[urlSegments.Length - 1]);
            if (!isOnSpecialGallery)
                return;
            GameObject tile = NGUITools.AddChild(GameObject.Find("SPMoviePanel(Clone)"), spContentPrefab);
            // Four columns 260 apart from x = -400 and rows 250 apart from y = -360. For example,
            // index 5 lands at (-140, -610).
            tile.transform.localPosition = new Vector3(index % 4 * 260 - 400, -250 * (index / 4) - 360, 0.0f);
            // Names are zero-padded to three digits, for example SPContent005.
            tile.name = "SPContent" + index.ToString("D3");
            // An entry with an empty link gets no click action, and its play sprite is hidden.
            if (SPContentsContainer.Instance.SpecialDataList[index].link != string.Empty)
                tile.GetComponentInChildren<UIButton>().onClick.Add(new EventDelegate(() => Application.OpenURL(SPContentsContainer.Instance.SpecialDataList[index].link)));
            else
                tile.transform.FindChild("PlayButtonSprite").gameObject.SetActive(false);
            tile.transform.FindChild("SpDescLabel").GetComponent<UILabel>().text = SPContentsContainer.Instance.SpecialDataList[index].name;
            tile.GetComponentInChildren<UITexture>().mainTexture = mainTexture;
        }

        /// <summary>
        /// Opens the character tab first, since that tab needs neither CG list. It then builds
        /// baseCGList and spCGList, which the CG tab and CGPressCallback depend on, and finally
        /// starts the special CG download with no callback.
        /// </summary>
        private void Start()
        {
            // TimeSpan.Days counts whole days, so a refresh happens only after a full 24 hours
            // since LastFetchDate.
            if ((DateTime.Now - SPContentsContainer.Instance.LastFetchDate).Days > 0)
                GalleryUpdate();
            PressCallback(NameList[0]);
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(collection.text);
            XmlNodeList imageArrayNodes = xmlDocument.GetElementsByTagName("imagearray");
            baseCGList = new List<BaseCG>();
            // Each imagearray node becomes one album CG. Its children become diff keys
            // 'object:image', and the scrollable attribute, false by default, sets isSingle.
            foreach (XmlNode childNode in imageArrayNodes)
            {
                BaseCG baseCg = new BaseCG();
                baseCg.thumbnail = XMLHelper.attrString(childNode, "thumbnail");
                foreach (XmlNode node in childNode.ChildNodes)
                    baseCg.diffList.Add(XMLHelper.attrString(node, "object") + ":" + XMLHelper.attrString(node, "image"));
                baseCg.isDirectRef = false;
                baseCg.isSingle = XMLHelper.attrBool(childNode, "scrollable", false);
                baseCGList.Add(baseCg);
            }
            spCGList = new List<BaseCG>();
            XmlNodeList galleryNodes = xmlDocument.GetElementsByTagName("gallery");
            // Special CGs come from the second gallery element, so the XML must contain at least
            // two. Each child gives one direct source in diffList[0].
            foreach (XmlNode childNode in galleryNodes[1].ChildNodes)
            {
                BaseCG baseCg = new BaseCG();
                baseCg.thumbnail = XMLHelper.attrString(childNode, "thumbnail");
                baseCg.diffList.Add(XMLHelper.attrString(childNode, "src"));
                baseCg.isDirectRef = true;
                baseCg.isSingle = true;
                spCGList.Add(baseCg);
            }
            DownloadSpecialCG(null);
        }

        /// <summary>
        /// Unlocks every diff key of every album CG, using the CG's list position as its album
        /// index.
        /// </summary>
        private void UnlockAll()
        {
            int albumIndex = 0;
            foreach (BaseCG baseCg in baseCGList)
            {
                foreach (string current in baseCg.diffList)
                    AlbumManager.Instance.Unlock(AlbumManager.AlbumUnlockTypeCGKey, albumIndex, current);
                ++albumIndex;
            }
        }

        public void Back()
        {
            fadeManagerObject.GetComponent<FadeManager>().SetNextSceneAndStartFadeOut("Title");
        }

        /// <summary>
        /// Destroys the active object with that name if one is found; otherwise it does nothing.
        /// </summary>
        private void DestroyIfExist(string target)
        {
            GameObject existing = GameObject.Find(target);
            if (existing == null)
                return;
            UnityEngine.Object.Destroy(existing);
        }

        /// <summary>
        /// Button hook that routes by the pressed NGUI button's object name.
        /// </summary>
        public void PressCallback()
        {
            PressCallback(UIButton.current.name);
        }

        /// <summary>
        /// Highlights the pressed tab with the '_on' sprite, resets the other two tabs, then
        /// replaces the content panel.
        /// </summary>
        public void PressCallback(string objectName)
        {
            for (int index = 0; index < 3; ++index)
            {
                if (objectName != NameList[index])
                {
                    // For example, index 1 (EventButton) uses 'tab3', or 'tab3_on' when pressed.
                    GameObject.Find(NameList[index]).GetComponent<UISprite>().spriteName = "tab" + (index + 2).ToString();
                    GameObject.Find(NameList[index]).GetComponent<UIButton>().normalSprite = "tab" + (index + 2).ToString();
                }
                else
                {
                    GameObject.Find(NameList[index]).GetComponent<UISprite>().spriteName = "tab" + (index + 2).ToString() + "_on";
                    GameObject.Find(NameList[index]).GetComponent<UIButton>().normalSprite = "tab" + (index + 2).ToString() + "_on";
                }
                // Resizes each tab to the native size of its newly assigned sprite.
                GameObject.Find(NameList[index]).GetComponent<UISprite>().MakePixelPerfect();
            }
            DestroyIfExist("CharacterPanel(Clone)");
            DestroyIfExist("EventPanel(Clone)");
            // Pressing the special tab while its panel exists returns before rebuilding, so the
            // icons already placed are kept.
            if (GameObject.Find("SPMoviePanel(Clone)") != null && objectName == NameList[2])
                return;
            DestroyIfExist("SPMoviePanel(Clone)");
            // Any other name leaves the content area empty, since the old panels are already
            // destroyed.
            switch (objectName)
            {
                case "CharacterButton":
                {
                    GameObject panel = NGUITools.AddChild(this.gameObject, characterPanel);
                    panel.transform.localPosition = new Vector3(9f, -60f, 0.0f);
                    GameObject.Find("MainPanel").GetComponent<NotePanelController>().SetLoopNumber(loopOfCharaPanel);
                    isOnSpecialGallery = false;
                    break;
                }
                case "EventButton":
                {
                    SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.OpenCGTab);
                    GameObject cgPanel = NGUITools.AddChild(this.gameObject, eventPanel);
                    SetCGPanelContents(cgPanel);
                    GameObject.Find("MainPanel").GetComponent<NotePanelController>().SetLoopNumber(loopOfEventPanel);
                    this.isOnSpecialGallery = false;
                    break;
                }
                case "SpecialButton":
                {
                    SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.OpenMovieTab);
                    GameObject panel = NGUITools.AddChild(this.gameObject, specialPanel);
                    GameObject.Find("MainPanel").GetComponent<NotePanelController>().SetLoopNumber(loopOfSpecialPanel);
                    // Set before SetSPContents because SetSPIcon places no tile while this flag is
                    // false.
                    isOnSpecialGallery = true;
                    SetSPContents(panel);
                    break;
                }
            }
        }

        /// <summary>
        /// Hooks up the three local movie buttons, then acts on connectionState. Succeeded or Ready
        /// places the cached icons, Failed shows a retry message, and Connecting leaves the loading
        /// label unchanged.
        /// </summary>
        private void SetSPContents(GameObject spContentsPanel)
        {
            Transform localMovies = spContentsPanel.transform.FindChild("Local");
            for (int index = 0; index < 3; ++index)
            {
                string targetUrl = urlArray[index];
                // targetUrl is copied on each pass so that each closure keeps its own link instead
                // of the shared loop index.
                localMovies.FindChild("Mv" + index.ToString()).GetComponentInChildren<UIButton>().onClick.Add(new EventDelegate(() => Application.OpenURL(targetUrl)));
            }
            if (connectionState == GalleryConnectionSate.Succeeded || connectionState == GalleryConnectionSate.Ready)
            {
                GameObject.Find("NowLoadingLabel").GetComponent<UILabel>().text = string.Empty;
                int index = 0;
                foreach (Special special in SPContentsContainer.Instance.SpecialDataList)
                {
                    // An icon still downloading is placed when its download ends.
                    string[] urlSegments = special.icon.Split('/');
                    if (ES2.Exists(urlSegments[urlSegments.Length - 1]))
                        SetSPIcon(index);
                    ++index;
                }
            }
            else
            {
                if (connectionState != GalleryConnectionSate.Failed)
                    return;
                GameObject.Find("NowLoadingLabel").GetComponent<UILabel>().text = "Loading movie contents was failed. If you would like to retry, press this text.";
            }
        }


        /// <summary>
        /// Parses the button's three-digit name back into an index. An index below baseCGList.Count
        /// is an album CG; any other index is the special CG at index minus that count.
        /// </summary>
        public void CGPressCallback()
        {
            int pushedButtonIndex = int.Parse(UIButton.current.name);
            Debug.Log(UIButton.current.name);
            if (pushedButtonIndex < baseCGList.Count)
            {
                AlbumManager albumManager = AlbumManager.Instance;
                // The check with an empty diff key decides whether the pressed album CG opens at
                // all.
                if (!albumManager.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, pushedButtonIndex, string.Empty))
                    return;
                int indexOfUnlockedCG = 0;
                GameObject viewUnit = NGUITools.AddChild(GameObject.Find("UI Root"), cgViewUnitPrefab);
                // Keeps only unlocked diffs: it pairs each diff with its CG index, drops locked
                // ones, groups them by CG and records the pressed CG's position among the
                // remaining groups. For example, if CGs 0 and 2 have unlocked diffs and CG 1 has
                // none, pressing 2 gives 1. ToList runs the query, which sets indexOfUnlockedCG,
                // before the viewer receives it.
                List<BaseCG> list = baseCGList
                .SelectMany((t, i) => t.diffList.Select(dif => new
                {
                    Index = i,
                    Dif = dif,
                    IsSingle = t.isSingle
                }))
                .Where(e => albumManager.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, e.Index, e.Dif))
                .GroupBy(e => e.Index)
                .Select((group, groupIndex) =>
                {
                    BaseCG baseCg = new BaseCG();
                    if (group.Key == pushedButtonIndex)
                        indexOfUnlockedCG = groupIndex;
                    baseCg.diffList = group.Select(h => h.Dif).ToList();
                    baseCg.isDirectRef = false;
                    baseCg.isSingle = group.FirstOrDefault().IsSingle;
                    return baseCg;
                }).ToList();
                viewUnit.GetComponent<CGViewUnit>().SetUnlockedCGInformation(list, indexOfUnlockedCG);
            }
            else
            {
                GameObject viewUnit = NGUITools.AddChild(GameObject.Find("UI Root"), cgViewUnitPrefab);
                // Only special CGs whose file is already stored locally are passed to the viewer, which
                // opens at the pressed one's place among them.
                List<BaseCG> list = this.spCGList.Where(s => new AssetCounter<TextureInterface>(new Picture(new Vector2(1280f, 800f)), new RemoteLocation(s.diffList[0])).IsOnLocal).ToList();
                viewUnit.GetComponent<CGViewUnit>().SetUnlockedCGInformation(list, list.IndexOf(spCGList[pushedButtonIndex - baseCGList.Count]));
            }
        }

        /// <summary>
        /// Adds one button per album CG in a three-column grid, then a special-CG label and the
        /// special buttons below it. Numbering runs on across both groups so that CGPressCallback
        /// can tell them apart. Locked album CGs keep the prefab's texture.
        /// </summary>
        public void SetCGPanelContents(GameObject cgPanel)
        {
            int albumIndex = 0;
            foreach (BaseCG baseCg in baseCGList)
            {
                GameObject cgButton = NGUITools.AddChild(cgPanel, cgSpritePrefab);
                cgButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(CGPressCallback));
                // Columns sit at x = -350, 25 and 400, with rows 220 apart; the integer division
                // happens before Floor. For example, index 4 sits at (25, -220).
                cgButton.transform.localPosition = new Vector3((albumIndex % 3 - 1) * 375 + 25, (float)(-220.0 * Mathf.Floor(albumIndex / 3)), 0.0f);
                if (AlbumManager.Instance.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, albumIndex, string.Empty))
                    cgButton.GetComponent<UITexture>().mainTexture = Resources.Load(thumbnailDirectory + '/' + baseCg.thumbnail) as Texture2D;
                cgButton.name = albumIndex.ToString("D3");
                ++albumIndex;
            }
            // The label moves down 270 for each row the album CGs begin. For example, 7 CGs take 3
            // rows, giving 130 - 810 = -680.
            int spLabelY = 130 - 270 * Mathf.CeilToInt(albumIndex / 3f);
            int spIndex = 0;
            cgPanel.transform.FindChild("SpLabel").localPosition = new Vector3(-518f, spLabelY, 0.0f);
            foreach (BaseCG spcg in spCGList)
            {
                GameObject cgButton = NGUITools.AddChild(cgPanel, cgSpritePrefab);
                cgButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(CGPressCallback));
                // Special rows start 140 below the label and are 220 apart.
                cgButton.transform.localPosition = new Vector3((spIndex % 3 - 1) * 375 + 25, (float)(spLabelY - 140.0 - 220.0 * Mathf.Floor(spIndex / 3)), 0.0f);
                cgButton.GetComponent<UITexture>().mainTexture = Resources.Load(thumbnailDirectory + '/' + spcg.thumbnail) as Texture2D;
                cgButton.name = (albumIndex + spIndex).ToString("D3");
                ++spIndex;
            }
            // The cover, whose share buttons unlock the special CGs, is added only while they are
            // locked.
            if (SaveManager.Instance.IsSPCGUnlocked())
                return;
            GameObject cover = NGUITools.AddChild(cgPanel, spcgCoverPrefab);
            // The integer division drops partial rows. For example, 5 special CGs give 110,
            // placing the cover at spLabelY - 140.5.
            cover.transform.localPosition = new Vector3(24f, (-spCGList.Count / 3 * 110 + spLabelY) - 30.5f, 0.0f);
            cover.transform.FindChild("FbButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(() => OnFacebookButton()));
            cover.transform.FindChild("TwButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(() => OnTweetButton()));
        }

        /// <summary>
        /// Gathers every special CG source into one MultiPicture counter and starts its download,
        /// passing action through.
        /// </summary>
        private void DownloadSpecialCG(Action action)
        {
            AssetCounter<MultiPicture> assetCounter = new AssetCounter<MultiPicture>(new MultiPicture());
            foreach (BaseCG spcg in spCGList)
                assetCounter.Asset.AddPicture(new AssetCounter<TextureInterface>(new Picture(Vector2.zero), new RemoteLocation(spcg.diffList[0])));
            assetCounter.Download(action);
        }

        /// <summary>
        /// Unlocks the special CGs right after the share call, without checking its outcome.
        /// </summary>
        public void OnFacebookButton()
        {
            NativeUtility.SendShare("ELVORIX", string.Empty, this.message + " http://bit.ly/1kxp0u2", NativeUtility.ShareType.Facebook);
            SaveManager.Instance.UnlockSPCG();
        }

        public void OnTweetButton()
        {
            // Range with int bounds excludes the maximum, so each index from 0 to 4 can be picked.
            int index = UnityEngine.Random.Range(0, this.pictLink.Length);
            NativeUtility.SendShare("ELVORIX", string.Empty, this.message + " http://bit.ly/1rBpBQd " + this.pictLink[index], NativeUtility.ShareType.Twitter);
            SaveManager.Instance.UnlockSPCG();
        }
    }
}
