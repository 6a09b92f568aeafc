using System;
using UnityEngine;
using UnityEngine.UI;
using Title;

namespace uLUUI
{
    /// <summary>
    /// A full-screen colour fade under the canvas, run by Title.FadeManager. A finished fade-in
    /// removes the screen; a fade-out stays until the scene changes.
    /// </summary>
    public class uLUUIScreenFading : MonoBehaviour
    {
        private Action onFinish;

        public static uLUUIScreenFading Create(GameObject root)
        {
            var go = new GameObject("ScreenFading");
            go.transform.parent = root.transform;
            go.AddComponent<Image>();
            go.AddComponent<FadeManager>();
            return go.AddComponent<uLUUIScreenFading>();
        }

        public uLUUIScreenFading ScreenColor(Color color)
        {
            GetComponent<Image>().color = color;
            return this;
        }

        /// <summary>
        /// A tap ends the fade at once.
        /// </summary>
        public uLUUIScreenFading SkipOnClick()
        {
            gameObject.AddComponent<Button>().onClick.AddListener(GetComponent<FadeManager>().OnClick);
            return this;
        }

        /// <summary>
        /// Taps reach what lies under the screen; it catches them only through SkipOnClick's button.
        /// </summary>
        public uLUUIScreenFading ThroughRaycast()
        {
            return this;
        }

        public uLUUIScreenFading OnFadingFinish(Action onFinish)
        {
            this.onFinish = onFinish;
            return this;
        }

        public void FadeIn(float duration)
        {
            Fade(duration, true);
        }

        public void FadeOut(float duration)
        {
            Fade(duration, false);
        }

        private void Fade(float duration, bool fadeIn)
        {
            var fader = GetComponent<FadeManager>();
            fader.duration = duration;
            fader.skipCallback = () => {
                if (onFinish != null) onFinish();
                if (fadeIn) Destroy(gameObject);
            };
            if (fadeIn) fader.StartFadeIn(); else fader.StartFadeOut();
        }
    }
}
