/*
 * Drives a full-screen camera transition: Update steps an UpdateCounter each frame, the counter's
 * update writes its value into the material's "_TransitionTime" float, and OnRenderImage draws the
 * camera image through that material. When the counter calls back, the component destroys itself
 * and runs the callback once.
 */
using UnityEngine;

namespace Controller
{
    public class TransitionCameraController : SkippableAction
    {
        UpdateCounter counter;
        public Material material;
        public CallBackFunction callback;
        public TransitionCameraController() { }

        public float Counter
        {
            set
            {
                counter.Counter = value;
            }
        }

        public float Duration
        {
            set
            {
                counter.Duration = value;
            }
        }

        /// <summary>
        /// At t of 1 or more, the counter is first started with 1 if it has not started, then
        /// skipped. Smaller t is passed straight to the counter.
        /// </summary>
        public override void Call(float t)
        {
            if (t >= 1f)
            {
                if (!counter.HasStarted)
                {
                    counter.Call(1f);
                }
                counter.Skip();
            }
            else
            {
                counter.Call(t);
            }
        }

        public override bool HasEnd
        {
            get
            {
                return counter.HasEnded;
            }
        }

        public override void Skip()
        {
            counter.Skip();
        }

        /// <summary>
        /// The counter exists only after Awake, so Counter, Duration and Call depend on Awake
        /// having run.
        /// </summary>
        void Awake()
        {
            counter = new UpdateCounter();
            counter.CallUpdate = t =>
            {
                material.SetFloat("_TransitionTime", t);
            };
            counter.CallBack = () =>
            {
                Destroy(this);
                if (callback != null)
                {
                    callback();
                    // The callback is cleared after running, so it runs at most once.
                    callback = null;
                }
            };
        }

        void Update()
        {
            counter.Update();
        }

        void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            Graphics.Blit(src, dest, material);
        }
    }
}
