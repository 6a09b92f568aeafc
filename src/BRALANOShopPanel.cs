/*
 * Runs the purchase shop: Start fetches the product list from the server, builds a billing
 * Catalog, initializes the billing singleton and polls until its available items exist before
 * laying out the buttons. OnSuccess decides each button's state from progress_limit and the
 * passport entries in SaveManager's nonConsumableItems. A click or a restore leads to OnPurchase,
 * which sends the receipt to the server and, on success, stores the passport entry, saves and
 * reruns OnSuccess. Product ids are matched to buttons through IdToIndex.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uLUUI;
using LinkingKit;
using LanmeTia;
using LanmeTia.Billing;
using LanmeTia.Json;

public class BRALANOShopPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject shopItemsRoot;

    [SerializeField]
    private List<BRALANOShopItemButton> itemButtons;

    [SerializeField]
    private Sprite discount33, discount66, discountSP;
    
    private void Start()
    {
        // Without cached start data, the shop stays closed and only an error dialog is shown.
        if (NovelAPI.CachedDataStart == null)
        {
            new uLUUIDialogBuilder().SetTitle(LULocalization.Get("Error")).SetBody(LULocalization.Get("no_startdata_body")).AddCancelButton(LULocalization.Get("OK")).Build();
        }
        else
        {
            LanmeTia.NovelAPI.SendPurchaseList((p) =>
            {
                Debug.Log("got product list");
                Catalog catalog = new Catalog();
                if (p.items != null)
                {
                    foreach (var item in p.items)
                    {
                        Debug.Log(item.body);
                        // Any item_type other than consumable, including a missing one, is
                        // registered as persistent.
                        var type = BillingType.PERSISTENT;
                        if (item.item_type == "consumable")
                        {
                            type = BillingType.CONSUMABLE;
                        }
                        Catalog.Item entry = new Catalog.Item(item.product_id, type);
                        catalog.Items.Add(entry);
                    }
                }
                else
                {
                    Debug.LogError("No billing item found!");
                }
                var billing = LanmeTiaBilling.Instance;
                // The billing object is kept across scene loads.
                DontDestroyOnLoad(billing);
                billing.Init(catalog);
                // OnSuccess waits for AvailableItems to become non-null, which Delay polls once
                // per frame.
                StartCoroutine(Delay(() => OnSuccess(),
                                     () => LanmeTiaBilling.Instance.AvailableItems != null));
            },
            (e) =>
            {
                Debug.LogError(e);
                new uLUUIDialogBuilder().SetTitle(LULocalization.Get("Error")).SetBody(LULocalization.Get("shopitem_fetch_error")).AddCancelButton(LULocalization.Get("OK")).Build();
            });
        }
    }

    private IEnumerator Delay(System.Action delayedAction, System.Func<bool> condition)
    {
        while (!condition()) yield return 0;
        delayedAction();
    }

    private void OnSuccess()
    {
        shopItemsRoot.SetActive(true);

        var done = SaveManager.Instance.nonConsumableItems;

        foreach (var item in itemButtons)
        {
            // First throws if no purchase entry maps to this button's InnerId, or if the billing
            // service lacks that product id.
            var purchaseAPIItem = NovelAPI.CachedDataPurchase.items
                .First(p => IdToIndex(p.product_id) == item.InnerId);
            var unityItem = LanmeTiaBilling.Instance.AvailableItems
                .First(p => p.Id == purchaseAPIItem.product_id);
            // Discount 0 gives no badge, 33 and 66 get their own sprites, and any other value gets
            // the special sprite.
            Sprite discountSprite = purchaseAPIItem.discount == 0 ? null
                : purchaseAPIItem.discount == 33 ? discount33
                : purchaseAPIItem.discount == 66 ? discount66
                : discountSP;

            if (item.InnerId == 100) // クラブハウス
            {
                if (NovelAPI.CachedDataStart.progress_limit < 7)
                    item.Set(BRALANOShopItemState.unavailable, unityItem, null);
                else
                {
                    // && binds tighter than ||, so this counts as bought when all three single
                    // passports are held, or when passport100 alone is held.
                    if (done.Contains("passport0") &&
                        done.Contains("passport1") &&
                        done.Contains("passport2") ||
                        done.Contains("passport100"))
                        item.Set(BRALANOShopItemState.bought, unityItem, discountSprite);
                    else
                    {
                        item.Set(BRALANOShopItemState.available, unityItem, discountSprite);
                        item.OnClick = OnButtonClick;
                    }
                }
            }
            else
            {
                // Example: progress_limit 5 gives 1, so InnerId 0 and 1 can be sold and 2 is
                // unavailable.
                if (NovelAPI.CachedDataStart.progress_limit - 4 < item.InnerId) // 3人目以降かつ、ヒロインが追加されていない
                    item.Set(BRALANOShopItemState.unavailable, unityItem, null);
                else if (!done.Contains("passport"+item.InnerId) && !done.Contains("passport100"))
                {
                    // The item is sold unless passport plus this id (such as passport1 for InnerId
                    // 1) or passport100 is stored, so holding 100 marks every single button
                    // bought.
                    item.Set(BRALANOShopItemState.available, unityItem, discountSprite);
                    item.OnClick = OnButtonClick;
                }
                else item.Set(BRALANOShopItemState.bought, unityItem, discountSprite);
            }
        }
    }

    private void OnButtonClick(int innerId)
    {
        System.Action show = () =>
        {
            // Touches stay blocked until OnPurchase destroys the block, which happens on every
            // result path.
            var block = uLUUITouchBlockScreen.Block();

            LanmeTiaBilling.Instance.RequestPurchase(
                LanmeTiaBilling.Instance.AvailableItems.First(p => IdToIndex(p.Id) == innerId),
                result => OnPurchase(result, block, innerId)
            );
        };
        // Buying id 100 after any passport entry first shows a warning, and the purchase request
        // starts only from its OK button.
        if (innerId == 100 && SaveManager.Instance.nonConsumableItems.Any(item => item.Contains("passport")))
        {
            new uLUUIDialogBuilder()
                .SetTitle(LULocalization.Get("Warning!"))
                .SetBody(LULocalization.Get("purchase_already_warn"))
                .AddButton(LULocalization.Get("OK"), () =>
                {
                    show();
                    return true;
                })
                .AddCancelButton(LULocalization.Get("Cancel"))
                .SetHorizontalButtonStyle()
                .Build();
        }
        else
        {
            show();
        }
    }

    public void OnRestoreButton()
    {
        LanmeTiaBilling.Instance.Restore((result) =>
            {
                var block = uLUUITouchBlockScreen.Block();
                // Each restored result gets its own touch block, and its innerId comes from the
                // product id because no button was clicked.
                OnPurchase(result, block, IdToIndex(result.Item.Id));
            });
    }

    private void OnPurchase(Result result, GameObject block, int innerId)
    {
        if (result.State == ResultState.SUCCESS)
        {
            // The passport is stored only after the server accepts the purchase; a server error or
            // a failed store result shows a dialog and records nothing.
            NovelAPI.SendPurchase(result.Item.Id, 0, result.Token, result.Signature, (s =>
            {
                GameObject.Destroy(block);
                SaveManager.Instance.nonConsumableItems.Add("passport" + innerId);
                SaveManager.Instance.SaveGeneralFile();
                new uLUUIDialogBuilder()
                    .SetTitle(LULocalization.Get("Success"))
                    .SetBody(LULocalization.Get("purchase_success"))
                    .AddCancelButton(LULocalization.Get("OK"))
                    .Build();
                // Rerunning OnSuccess refreshes every button; the OnClick setter clears old
                // listeners, so handlers do not stack.
                OnSuccess();
            }), (e =>
            {
                GameObject.Destroy(block);
                new uLUUIDialogBuilder()
                    .SetTitle(LULocalization.Get("Error"))
                    .SetBody(e)
                    .AddCancelButton(LULocalization.Get("OK"))
                    .Build();
            }
            ));
        }
        else
        {
            GameObject.Destroy(block);
            new uLUUIDialogBuilder()
                .SetTitle(LULocalization.Get("Error"))
                .SetBody(result.Reason)
                .AddCancelButton(LULocalization.Get("OK"))
                .Build();
        }
    }

    private int IdToIndex(string productId)
    {
        // Matching is by substring, in lower or capitalized form only: an id containing amane maps
        // to 1, and any id without the three words maps to 100.
        if (productId.Contains("kotori") || productId.Contains("Kotori"))
            return 0;
        else if (productId.Contains("amane") || productId.Contains("Amane"))
            return 1;
        else if (productId.Contains("others") || productId.Contains("Others"))
            return 2;
        else
            return 100;
    }
}
