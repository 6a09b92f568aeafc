using System;
using UnityEngine;
using UnityEngine.UI;
using uLUUI;

/// <summary>
/// Opens a panel prefab over the canvas under a title.
/// </summary>
public static class BRALANOModalPanelShower
{
    public static GameObject Show(GameObject prefab, string title)
    {
        var panel = uLUUIRoot.Root.AddChild(prefab);
        panel.GetComponent<BRALANOModalPanelBase>().Title = title;
        return panel;
    }
}

/// <summary>
/// Root of a modal panel; its close button calls Close.
/// </summary>
public class BRALANOModalPanelBase : MonoBehaviour
{
    [SerializeField]
    private Text titleText;

    public Action OnClose { get; set; }

    public string Title { set { titleText.text = value; } }

    public void Close()
    {
        if (OnClose != null) OnClose();
        Destroy(gameObject);
    }
}
