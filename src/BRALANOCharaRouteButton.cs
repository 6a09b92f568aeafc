/*
 * Drives one character-route button: the State setter restyles the button's own Image, Button and
 * child texts, Progress fills the percentage label, and OnClick wires one click handler. Awake
 * must run before State is set, because the normal sprite is captured there.
 */
using UnityEngine;
using UnityEngine.UI;

public class BRALANOCharaRouteButton : MonoBehaviour
{
    [SerializeField]
    private Image shopImage;

    [SerializeField]
    private Text nameText;

    [SerializeField]
    private Text progressText;

    [SerializeField]
    private Sprite unavailableSprite;

    private Sprite firstSprite;

    [SerializeField]
    private int routeId;
    public int passportId;
    public string targetScenario;

    private BRALANOCharaRouteState state;
    public BRALANOCharaRouteState State
    {
        set
        {
            this.state = value;
            // Only unavailable swaps to unavailableSprite; every other state restores the sprite
            // cached in Awake.
            this.GetComponent<Image>().sprite = (state == BRALANOCharaRouteState.unavailable) ? unavailableSprite : firstSprite;
            this.GetComponent<Button>().interactable = state == BRALANOCharaRouteState.available || state == BRALANOCharaRouteState.playable;
            var colors = this.GetComponent<Button>().colors;
            var disabledColor = colors.disabledColor;
            // A disabled button stays fully opaque when unavailable, but is drawn at half alpha in
            // any other non-interactable state.
            disabledColor.a = (state == BRALANOCharaRouteState.unavailable) ? 1.0f : 0.5f;
            colors.disabledColor = disabledColor;
            this.GetComponent<Button>().colors = colors;
            shopImage.gameObject.SetActive(state == BRALANOCharaRouteState.available);
            nameText.gameObject.SetActive(!(state == BRALANOCharaRouteState.unavailable));
            progressText.gameObject.SetActive(!(state == BRALANOCharaRouteState.unavailable));
        }
    }

    public float Progress
    {
        set
        {
            // F1 keeps one decimal place, so 12.34 shows as 12.3%.
            progressText.text = value.ToString("F1") + "%";
        }
    }

    public System.Action<BRALANOCharaRouteState, int> OnClick
    {
        set
        {
            this.GetComponent<Button>().onClick.RemoveAllListeners();
            this.GetComponent<Button>().onClick.AddListener(() =>
            {
                // state is read when the click happens, so the handler gets the latest State
                // rather than the one set at wiring time.
                value(state, routeId);
            });
        }
    }

    private void Awake()
    {
        firstSprite = this.GetComponent<Image>().sprite;
    }
}
