/*
 * Gives a tab button its own press handling. Pressing shows the '_on' sprite at 285x88. Releasing
 * over the same object disables the button and calls PressCallback with the button's name on
 * callbackTarget's TabButtonInterface. Releasing elsewhere restores the 285x68 sprite, and
 * dragging swaps the look as the touch leaves or re-enters.
 */
using UnityEngine;

namespace Gallery
{
  public class TabButtonController : MonoBehaviour {

    public GameObject callbackTarget;
    private string mainSpriteName;
    private bool isResponder;

    private void Awake()
    {
        // The sprite name set in the inspector is kept as the base for the '_on' variant.
        mainSpriteName = gameObject.GetComponent<UISprite>().spriteName;
        isResponder = false;
    }

    private void Update () {
    
    }

    public void ChangeSprite(bool isPressedVer)
    {
        if(isPressedVer)
        {
            gameObject.GetComponent<UISprite>().spriteName = mainSpriteName + "_on";
            gameObject.GetComponent<UISprite>().SetDimensions(285, 88);
        }
        else
        {
            gameObject.GetComponent<UISprite>().spriteName = mainSpriteName;
            gameObject.GetComponent<UISprite>().SetDimensions(285, 68);
        }
    }

    public void EnableButton(bool isEnable)
    {
        // A disabled button keeps the pressed look with its collider off, so the chosen tab stays
        // highlighted and cannot be pressed again.
        ChangeSprite(!isEnable);
        gameObject.GetComponent<BoxCollider>().enabled = isEnable;
    }

    private void OnPress(bool isDown)
    {
        if (isDown) {
            ChangeSprite(true);
            isResponder = true;
        }
        else
        {
            // isResponder ensures only a press that began on this button counts.
            if(isResponder && UICamera.currentTouch.current == gameObject)
            {
                isResponder = false;
                EnableButton(false);

                if(callbackTarget)
                {
                    var component = callbackTarget.GetComponent(typeof(TabButtonInterface)) as TabButtonInterface;
                    component.PressCallback(gameObject.name);
                }
            }
            else
            {
                ChangeSprite(false);
            }
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if(isResponder && UICamera.currentTouch.current != gameObject)
        {
            ChangeSprite(false);
        }
        else if(isResponder && UICamera.currentTouch.current == gameObject)
        {
            ChangeSprite(true);
        }
    }
  }
}
