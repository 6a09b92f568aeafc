/*
 * Shows one shop product: Set picks the sprite, name, price or status text and discount badge from
 * a state, and OnClick reports this button's fixed innerId to the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BRALANOShopItemButton : MonoBehaviour
{
    [SerializeField]
    private Button button;

    [SerializeField]
    private Text text;

    [SerializeField]
    private Text nameText;

    [SerializeField]
    private Image image;

    [SerializeField]
    private Image discountImage;

    [SerializeField]
    private Image discountIndicatorImage;

    [SerializeField]
    private Sprite comingSoonSprite;

    private string nameCache;

    private void Awake()
    {
        // The name set in the scene is cached so Set can restore it after showing ???; nameText
        // may be unassigned.
        if (nameText != null) this.nameCache = nameText.text;
    }
    
    [SerializeField]
    private int innerId;

    public System.Action<int> OnClick
    {
        set
        {
            this.button.onClick.RemoveAllListeners();
            this.button.onClick.AddListener(() =>
            {
                value(innerId);
            });
        }
    }

    public int InnerId
    {
        get
        {
            return innerId;
        }
    }

    public void Set(BRALANOShopItemState state, LanmeTia.Billing.Item item, Sprite discountSprite)
    {
        // The discount badge and indicator start hidden on every call.
        discountImage.gameObject.SetActive(false);
        discountIndicatorImage.gameObject.SetActive(false);

        // comingSoonSprite is never swapped back here, so a later state change keeps it.
        if (state == BRALANOShopItemState.unavailable) image.sprite = comingSoonSprite;
        if (nameText != null) nameText.text = state == BRALANOShopItemState.unavailable ? "???" : nameCache;
        if (state == BRALANOShopItemState.available)
        {
            button.interactable = true;
            // item.Price is read only for available items.
            text.text = item.Price;

            // The Unity Object bool check treats a null or destroyed sprite as no discount, which
            // leaves both badges hidden.
            if (discountSprite)
            {
                discountImage.gameObject.SetActive(true);
                discountImage.sprite = discountSprite;
                discountIndicatorImage.gameObject.SetActive(true);
            }
        }
        else
        {
            button.interactable = false;
            // Any state other than available or bought shows the comingsoon text.
            text.text = LULocalization.Get(state == BRALANOShopItemState.bought ? "bought" : "comingsoon");
        }
    }
}
