/*
 * Sets the sprite's alpha each frame to the window transparency from ConfigCenter multiplied by
 * animatedOpacity; the callback registered in Start keeps that transparency current when the
 * setting changes.
 */
using UnityEngine;

namespace Controller
{
    public class WindowImageController : MonoBehaviour
    {
        public float animatedOpacity;

        [SerializeField]
        SpriteRenderer _renderer;

        private float opacity = 1;

        // Use this for initialization
        private void Start()
        {
            var cc = Singleton<ConfigCenter>.Instance;
            opacity = cc.WindowTransparency;
            cc.WindowTransparencyCallBack += value => { opacity = value; };
        }

        // Update is called once per frame
        private void Update()
        {
            Color color = _renderer.color;
            color.a = opacity * animatedOpacity;
            _renderer.color = color;
        }
    }
}
