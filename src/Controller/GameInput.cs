/*
 * Routes touch gestures and the Skip button to registered handlers in priority layers. Each
 * GetHandler call creates a new Event in the layer named by HandleOrder. A gesture is offered to
 * layers in enum order, curtain first and main last, and to the events within a layer, until one
 * callback returns true and consumes it. Positions pass through Normalize before delivery. Every
 * Event callback starts out deferring to defaultCallback, so a handler can set that one delegate
 * to answer all gestures or replace individual ones.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Controller {
	public class GameInput : MonoBehaviour {
	    public enum HandleOrder {
	        curtain,
	        menuBar,
	        backlog,
	        controllPanel,
	        select,
	        main,
	    }
	
	    private delegate bool CallFunction(Event e);
	
	    public class Event {
	        public delegate bool Callback();
	        public delegate bool DefaultCallback(Vector2? point);
	        public delegate bool CallbackPoint(Vector2 point);
	        public delegate bool CallbackPointValue(Vector2 point, float value);
	        public delegate bool CallbackPointVector(Vector2 point, Vector2 value);
	        public delegate void RemoveCallback();
	        private static int keyCounter = 0;
	        private int key;
	        public int Key {
	            get { return key; }
	        }
	        public DefaultCallback defaultCallback;
	        public CallbackPoint up;
	        public CallbackPoint down;
	        public CallbackPoint longTap;
	        public CallbackPointValue  pinch;
	        public CallbackPointVector swipe;
	        public RemoveCallback Remove { get; set; }
	        
	        public Event () {
	            // keyCounter is static, so keys are unique across all layers.
	            key = keyCounter++;
	            defaultCallback = (point)=>{return false;};
	            // These lambdas read defaultCallback when invoked, so replacing it later still
	            // changes every gesture that hasn't itself been replaced.
	            up = (point)=>{ return defaultCallback(point); };
	            down = (point)=>{ return defaultCallback(point); };
	            longTap = (point)=>{ return defaultCallback(point); };
	            pinch = (point, value)=>{ return defaultCallback(point); };
	            swipe = (point, value)=>{ return defaultCallback(point); };
	        }
	    }
	
	    /// <summary>
	    /// private members
	    /// </summary>
	
	    SortedDictionary<HandleOrder, Dictionary<int, Event>> handlers;
	
	    /// <summary>
	    /// public members
	    /// </summary>
	
	    public Event GetHandler(HandleOrder order) {
	        Dictionary<int, Event> map = null;
	        if (!handlers.TryGetValue(order, out map)) {
	            map = new Dictionary<int, Event>();
	            handlers.Add(order, map);
	        }
	        Event ev = new Event();
	        // Remove deletes only this event from its own layer.
	        ev.Remove = delegate {
	            map.Remove (ev.Key);
	        };
	        map.Add(ev.Key, ev);
	        return ev;
	    }
	
	    /// <summary>
	    /// private functions
	    /// </summary>
	
	    bool Call(CallFunction function) {
	        // SortedDictionary enumerates HandleOrder by its underlying value, which gives the
	        // layer priority; order among events within one layer follows Dictionary enumeration
	        // and isn't defined.
	        foreach (var v in handlers) {
	            foreach (var w in v.Value) {
	                if (function(w.Value)) {
	                    return true;
	                }
	            }
	        }
	        return false;
	    }
	
	    Vector2 Normalize(Vector2 point) {
	        // Flips y against the GameManager resolution so that the origin is the top-left;
	        // with height 960, y 100 becomes 860.
	        point.y = Singleton<GameManager>.Instance.resolution.y - point.y;
	        return point;
	    }
	
	    /// <summary>
	    /// Unity functions
	    /// </summary>
	    
	    void Awake() {
	        handlers = new SortedDictionary<HandleOrder, Dictionary<int, Event>>();
	    }
	
	    void Update() {
	        if (Input.GetButton("Skip")) {
	            // Holding Skip sends a long tap every frame at the screen origin, which Normalize
	            // turns into a y equal to the resolution height.
	            Call((e)=>{ return e.longTap(Normalize(Vector2.zero)); });
	        }
	    }
	
	    /// <summary>
	    /// Gesture Callback Functions
	    /// </summary>
	    
	    void OnTap(TapGesture gesture) {
	    }
	
	    void OnSwipe(SwipeGesture gesture) {
	        Call((e)=>{ return e.swipe(Normalize(gesture.StartPosition), gesture.Move); });
	    }
	
	    void OnPinch(PinchGesture gesture) {
	        Call((e)=>{ return e.pinch(Normalize(gesture.StartPosition), gesture.Delta); });
	    }
	
	    void OnFingerDown(FingerDownEvent fEvent) {
	        Call((e)=>{ return e.down(Normalize(fEvent.Position)); });
	    }
	
	    void OnFingerUp(FingerUpEvent fEvent) {
	        Call((e)=>{ return e.up(Normalize(fEvent.Position)); });
	    }
	
	    void OnFingerStationary(FingerMotionEvent fEvent) {
	        float elapsedTime = fEvent.ElapsedTime;
	        // A long tap is sent once ElapsedTime exceeds 1.2, and again on every later stationary
	        // event for that finger.
	        if (elapsedTime > 1.2f) {
	            Call((e)=>{ return e.longTap(Normalize(fEvent.Position)); });
	        }
	    }
	}
}
