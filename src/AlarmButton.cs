/*
 * Shows the alarm icon as on when a saved alarm time still lies ahead, and on click opens the
 * alarm panel as a modal. The icon switches sprites whenever that panel reports an alarm set or
 * cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using uLUUI;

public class AlarmButton : MonoBehaviour
{
    [SerializeField]
    private Sprite onSprite;
    [SerializeField]
    private Sprite offSprite;
    [SerializeField]
    private GameObject alarmPanelPrefab;

    void Start()
    {
        // The icon is on while the stored alarm time is still ahead.
        if (ES2.Exists(AlarmPanel.AlarmSetFlagTag) && System.DateTime.FromBinary(ES2.Load<long>(AlarmPanel.AlarmSetFlagTag)) > System.DateTime.Now) {
            GetComponent<Image>().sprite = onSprite;
        }

        GetComponent<Button>().onClick.AddListener(() => {
            var panel = BRALANOModalPanelShower.Show(alarmPanelPrefab, "Alarm");
            panel.GetComponent<AlarmPanel>().onSet = (isSet) => {
                GetComponent<Image>().sprite = isSet ? onSprite : offSprite;
            };
        });
    }
}
