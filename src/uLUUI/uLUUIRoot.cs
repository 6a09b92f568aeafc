using UnityEngine;

namespace uLUUI
{
    /// <summary>
    /// Marks the canvas of the scene that the fades, touch blocks and panels are put under.
    /// </summary>
    public class uLUUIRoot : MonoBehaviour
    {
        private static uLUUIRoot instance;

        public static GameObject Root { get { return instance.gameObject; } }

        private void Awake()
        {
            instance = this;
        }
    }
}
