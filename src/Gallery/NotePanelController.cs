/*
 * Sizes the gallery's MiddleSprite to loopNumber rows of 61 and sets FooterSprite just below it;
 * Start uses the default of 8.
 */
using UnityEngine;

namespace Gallery {
  public class NotePanelController : MonoBehaviour {
    public const int LoopUnitHeight = 61;
    public int initialLoopNumber = 8;
    void Start () {
        SetLoopNumber(initialLoopNumber);
    }
    
    public void SetLoopNumber(int loopNumber)
    {
        GameObject.Find("MiddleSprite").GetComponent<UISprite>().SetDimensions(1280, LoopUnitHeight * loopNumber);
        Vector3 footerPosition = GameObject.Find("MiddleSprite").transform.localPosition;
        // For 8 rows the height is 488 and the footer sits 486 lower, overlapping by 2.
        footerPosition.y -= LoopUnitHeight * loopNumber - 2;
        GameObject.Find("FooterSprite").GetComponent<UISprite>().transform.localPosition = footerPosition;
    }
  }
}
