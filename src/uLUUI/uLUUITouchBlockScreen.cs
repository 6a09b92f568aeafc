using UnityEngine;
using UnityEngine.UI;

namespace uLUUI
{
    /// <summary>
    /// A clear full-screen image that takes the taps while a panel moves; destroy it to release them.
    /// </summary>
    public class uLUUITouchBlockScreen : MonoBehaviour
    {
        public static GameObject Block()
        {
            return Create(uLUUIRoot.Root);
        }

        public static GameObject Create(GameObject root)
        {
            var go = new GameObject("TouchBlockScreen");
            go.transform.parent = root.transform;
            go.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
            go.AddComponent<uLUUITouchBlockScreen>();
            return go;
        }
    }
}
