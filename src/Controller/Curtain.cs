/*
 * Fades a full-screen renderer in and out and blocks game input while it is shown. Show and Hide
 * each create a fresh UpdateCounter, driven from Update, whose per-frame value sets the material
 * alpha. The completion callback disables the component, so Update stops running. The curtain
 * starts opaque with input blocked, and Start fades it out after the configured delay.
 */
using UnityEngine;

namespace Controller {
	public class Curtain : MonoBehaviour {
	    public delegate void Callback();
	
	    [SerializeField]
	    private float delay;
	    [SerializeField]
	    private float duration;
	
	    private bool inputDisabled;
	    private float alpha;
	    private UpdateCounter counter;
	
	    public Color Color {
	        // Replaces only the RGB; the alpha stays at the current fade level.
	        set { var color = value; color.a = alpha; renderer.material.color = color; }
	        get { return renderer.material.color; }
	    }
	
	    private float Alpha {
	        get { return alpha; }
	        set { alpha = value; var color = renderer.material.color; color.a = alpha; renderer.material.color = color; }
	    }
	
	    public void Show(float duration, Callback callback) {
	        Show(0, duration, callback);
	    }
	
	    public void Show(float deley, float duration, Callback callback) {
	        enabled = true;
	        counter = new UpdateCounter();
	        // The counter starts at the negated delay, which is how the wait before the fade is
	        // expressed.
	        counter.Counter = -deley;
	        counter.Duration = duration;
	        counter.CallFront = delegate {
	            inputDisabled=true;
	            renderer.enabled = true;
	        };
	        counter.CallUpdate = delegate(float t) {
	            Alpha = t;
	        };
	        counter.CallBack = delegate {
	            enabled = false;
	            counter = null;
	            if (callback != null) {
	                callback();
	            }
	        };
	    }
	
	    public void Hide(float duration, Callback callback) {
	        Hide(0, duration, callback);
	    }
	
	    public void Hide(float deley, float duration, Callback callback) {
	        enabled = true;
	        counter = new UpdateCounter();
	        counter.Counter = -deley;
	        counter.Duration = duration;
	        counter.CallUpdate = delegate(float t) {
	            Alpha = 1.0f - t;
	        };
	        counter.CallBack = delegate {
	            enabled = false;
	            counter = null;
	            if (callback != null) {
	                callback();
	            }
	            // Input is unblocked and the renderer hidden only after the caller's callback has
	            // run.
	            inputDisabled=false;
	            renderer.enabled = false;
	        };
	    }
	
	    void Awake() {
	        inputDisabled = true;
	        Alpha = 1.0f;
	    }
	
	    void Start() {
	        GameInput.Event ev = Singleton<GameInput>.Instance.GetHandler(GameInput.HandleOrder.curtain);
	        // curtain is the first HandleOrder layer, so while inputDisabled is true, every
	        // gesture this event hasn't overridden returns true here and goes no further.
	        ev.defaultCallback = (x)=>{ return inputDisabled; };
	        Hide( delay, duration, null );
	    }
	
	    void Update() {
	        if (counter!=null) {
	            counter.Update();
	        }
	    }
	}
}
