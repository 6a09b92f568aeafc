using UnityEngine;
using Controller;

namespace NovelUI
{
    /// <summary>
    /// The Novel scene's controller of the uGUI screens. The statics are set by the screen that
    /// loads the Novel scene: a save slot to load, or a scenario to start at.
    /// </summary>
    public class BaseNovelController : MonoBehaviour
    {
        public static bool Load;
        public static int SaveSlot;
        public static bool Jump;
        public static string JumpScenarioName;

        private NovelManager novel;
        private int scenarioId;

        public NovelManager Novel { get { return novel; } }

        protected virtual void Start()
        {
            novel = new NovelManager();
        }

        /// <summary>
        /// Reports each scenario the main thread moves on to, the first one included (scenarioId
        /// starts at 0, which no scenario has).
        /// </summary>
        private void Update()
        {
            var id = Singleton<PseudoGame>.Instance.Data.scenarioId;
            if (id == scenarioId) return;
            scenarioId = id;
            // A scenario is reported, and recorded as entered, under its name where it has one.
            var name = Singleton<Parser>.Instance.FindName(id);
            BRALANOProgressUtil.StepIn(name);
            if (novel.OnScenarioStart != null) novel.OnScenarioStart(name, string.Empty);
        }
    }

    public static class RectTransformEdgeExtensions
    {
        public struct RectEdges
        {
            public float top;
            public float bottom;
        }

        /// <summary>
        /// The top and bottom of the rect in its parent's space.
        /// </summary>
        public static RectEdges Edges(this RectTransform rectTransform)
        {
            var rect = rectTransform.rect;
            var y = rectTransform.anchoredPosition.y;
            return new RectEdges { top = y + rect.y + rect.height, bottom = y + rect.y };
        }
    }
}
