/*
 * Runs handlers when scenario playback reaches given content ids, optionally a number of steps
 * later. Handlers are registered per scenario in members, sorted by content id. Each accepted Call
 * moves every registration at or below the reached content id into handlerCounter, keyed by the
 * step counter plus its delay. It then fires and removes every queued handler whose key the
 * counter has reached. AddScenario must come before Add or Call for that scenario. Clear flushes
 * pending handlers and forgets everything.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Controller {
	public class ContentObserver : MonoBehaviour {
		private delegate void Function<Type>(int id, Type obj);
	
	    public delegate void Handler(int scenarioId, int contentId);

	    private struct HandlerCount {
	        public ContentObserver.Handler handler;
	        public int delay;
	    
	        public HandlerCount(ContentObserver.Handler handler, int delay) {
	            this.handler = handler;
	            this.delay = delay;
	        }
	    }
	
	    private int counter;
	    private int prevContentId;
	
	    Dictionary<int, SortedDictionary<int, List<HandlerCount>>> members;
	    SortedDictionary<int, List<Handler>> handlerCounter;
	
	    public void AddScenario(int id) {
	        if (!members.ContainsKey(id)) {
	            members.Add(id, new SortedDictionary<int, List<HandlerCount>>() );
	        }
	        // Resetting prevContentId lets the new scenario start again from any non-negative
	        // content id.
	        prevContentId = -1;
	    }
	
	    public void Add(int scenarioId, int contentId, Handler handler) {
	        Add(scenarioId, contentId, 0, handler);
	    }
	
	    public void Add(int scenarioId, int contentId, int count, Handler handler) {
	        SortedDictionary<int, List<HandlerCount>> dict = null;
	        members.TryGetValue (scenarioId, out dict);
	        AddElement(contentId, new HandlerCount(handler, count), dict);
	    }
	
	    public void Call(int scenarioId, int contentId) {
	        // Content ids must rise between calls, so a repeated or earlier id is ignored, and a
	        // negative scenarioId fires nothing.
	        if (scenarioId<0 || prevContentId>=contentId) {
	            return;
	        }
	        // Example: with counter 3 and a handler registered at content 10 with delay 2, Call(s,
	        // 12) queues it at key 5. It fires two accepted calls later and receives that call's
	        // ids.
	        UpperBoundLoop(members[scenarioId], contentId, (id, value)=>{
	            foreach (var v in value)
	            {
	                AddElement(counter+v.delay, v.handler, handlerCounter);
	            }
	        });
	        UpperBoundLoop(handlerCounter, counter, (id, value)=>{
	            foreach (var v in value)
	            {
	                v(scenarioId, contentId);
	            }
	        });
	        counter++;
	        prevContentId = contentId;
	    }
	
	    public void Clear() {
	        foreach (var x in handlerCounter) {
	            foreach (var v in x.Value) {
	                // Pending handlers learn of the flush through scenarioId -1.
	                v(-1, prevContentId);
	            }
	        }
	        Init ();
	    }
	
	    void Init() {
	        counter = 0;
	        prevContentId = -1;
	        members = new Dictionary<int, SortedDictionary<int, List<HandlerCount>>>();
	        handlerCounter = new SortedDictionary<int, List<Handler>>();
	    }
	
	    void AddElement<Type>(int key, Type value, SortedDictionary<int, List<Type>> collection) {
	        List<Type> l = null;
	        collection.TryGetValue(key, out l);
	        if (l == null) {
	            l = new List<Type>();
	            collection.Add (key, l);
	        }
	        l.Add (value);
	    }
	
	    void UpperBoundLoop<Type>(SortedDictionary<int, Type> map, int threshold, Function<Type> func) {
	        List<int> deleteCollection = new List<int>();
	        foreach (var v in map) {
	            // Keys arrive in ascending order, so the first key above threshold ends the scan.
	            // Matched keys are removed after the loop because a collection can't change while
	            // it is enumerated.
	            if (v.Key <= threshold) {
	                deleteCollection. Add(v.Key);
	                func(v.Key, v.Value);
	            } else {
	                break;
	            }
	        }
	
	        foreach (var v in deleteCollection) {
	            map.Remove(v);
	        }
	    }
	
	    void Awake() {
	        Init ();
	    }
	}
}
