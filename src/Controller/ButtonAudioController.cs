/*
 * Plays a GUISound effect when this object is pressed down, not when it is released, and plays a
 * second effect when it is clicked.
 */
using UnityEngine;

/// ボタン効果音をつけます
namespace Controller
{
    public class ButtonAudioController : MonoBehaviour
    {
        //ボタンが押されているか、押される瞬間か、放された瞬間か
        private void OnPress(bool isPushed)
        {
            if (isPushed)
            {
                Singleton<GUISound>.Instance.PlayGUISE(GUISound.PressSoundObjectName);
            }
        }
        //ボタンが押される瞬間
        private void OnClick()
        {
            Singleton<GUISound>.Instance.PlayGUISE(GUISound.ClickSoundObjectName);
        }
    }
}
