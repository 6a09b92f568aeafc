/*
 * Fills a thank-you panel. Start autosaves, then picks a message from ProgressLimit, the stored
 * purchase entries and five flags from the global variable table, and decides which buttons to
 * show. The title button fades out in half a second and loads Title, and the save button opens a
 * save window carrying specialTexture.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using uLUUI;
using Kotori.Lib.Xkomachi;

public class WaitForUpdatePanel : MonoBehaviour
{
    [SerializeField]
    private GameObject saveLoadPanelPrefab;
    
    [SerializeField]
    private GameObject waitForUpdateTextObject;

    [SerializeField]
    private GameObject shopButtonObject;

    [SerializeField]
    private GameObject routeSelectButtonObject;

    [SerializeField]
    private Texture2D specialTexture;

    [SerializeField]
    private Text text;

    public bool showRouteSelectButton;

    private void Start()
    {
        SaveManager.Instance.AutoSave(MultiLanguageNovelController.Instance.Novel.Save());

        // At ProgressLimit 3 or lower, the text set in the scene is kept and no button is turned
        // on here.
        if (RouteSelectPanel.ProgressLimit > 3)
        {
            // All is true for an empty list too, so with no stored entries at all the store
            // message appears.
            if (SaveManager.Instance.nonConsumableItems.All(i => i.Contains("passport")))
            {
                text.text = "Thank you for playing!\r\n\r\nAdditional heroines are available\r\nfrom the store.\r\nChoose another heroine to enjoy\r\nnew stories and events!\r\nOpen the store to buy.";
                shopButtonObject.SetActive(true);
            }
            else
            {
                VarTable table = new VarTable(SaveManager.Instance.GlobalVarTable);
                // The five flags are summed. For example, five flags at 1 give 5, which is above 4
                // and skips the store button, while a total of 4 or less shows the store text.
                if (((IIntType)table["小鳥ルートクリアフラグ"]).ToInt()
                    + ((IIntType)table["あげはルートクリアフラグ"]).ToInt()
                    + ((IIntType)table["天音ルートクリアフラグ"]).ToInt()
                    + ((IIntType)table["亜紗ルートクリアフラグ"]).ToInt()
                    + ((IIntType)table["夜瑠ルートクリアフラグ"]).ToInt()
                    > 4)
                {
                    if (RouteSelectPanel.ProgressLimit > 6)
                    {
                        text.text = "Thank you for playing!\r\n\r\nAnd thank you for loving and\r\nsupporting all of the Soaring\r\nClub's members.\r\nMay your heart never lose its\r\nbeautiful wings!";
                    }
                    else
                    {
                        text.text = "Thank you for playing!\r\n\r\nNew scenario will be available soon,\r\nso please check back regularly!";
                    }
                }
                else
                {
                    text.text = "Thank you for playing!\r\n\r\nAdditional heroines are available\r\nfrom the store.\r\nChoose another heroine to enjoy\r\nnew stories and events!\r\nOpen the store to buy.";
                    shopButtonObject.SetActive(true);
                }
            }
        }

        if (RouteSelectPanel.ProgressLimit > 6)
        {
            // This check is separate from the text choice: past 6, the waiting text is hidden
            // whatever message was picked.
            waitForUpdateTextObject.SetActive(false);
        }

        if (showRouteSelectButton)
        {
            // This runs last, so the route select button replaces a shop button turned on above.
            shopButtonObject.SetActive(false);
            routeSelectButtonObject.SetActive(true);
        }
    }

    public void OnTitleButton()
    {
        uLUUIScreenFading.Create(uLUUIRoot.Root)
            .ScreenColor(Color.white)
            .SkipOnClick()
            .OnFadingFinish(() => Application.LoadLevel("Title"))
            .FadeOut(0.5f);
    }

    public void OnSaveButton()
    {
        var window = BRALANOModalPanelShower.Show(saveLoadPanelPrefab, "Save");
        window.GetComponentInChildren<BRALANOSaveDataScrollViewItemFeeder>().isSaving = true;
        window.GetComponentInChildren<BRALANOSaveDataScrollViewItemFeeder>().specialTexture = specialTexture;
    }
}
