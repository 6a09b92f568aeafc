/*
 * Effect that shakes a whole layer set, the main one by default, by attaching a QuittableAction
 * that writes an offset into the layer set's Quake variable on each update. The layer set is
 * looked up when the effect wakes and must exist. The effect's own duration times both the shake
 * and Next.
 */
using System.Xml;
using Controller;
using UnityEngine;

namespace Scenario
{
	public class QuakeAll : ScenarioEffect
	{
		public QuakeAll (XmlNode node)
		{
			target_ = XMLHelper.attrString (node, "target", "__main__");
			amplitude_ = XMLHelper.attrFloat (node, "amplitude", 0).Value / Utility.PixelsToUnits;
			interval_ = XMLHelper.attrInt (node, "interval", 1000).Value * 0.001f;
			// Both times are given in milliseconds, and a duration of 0 means no shake is
			// attached.
			duration = XMLHelper.attrInt (node, "duration", 0).Value * 0.001f;
		}

		public override void OnAwake ()
		{
			layerSet_ = Singleton<Objects>.Instance.FindLayerSet (target_);
			if (layerSet_ == null) {
				throw new UnityException ("No layer was found: " + target_);
			}
		}

		public override void OnStart ()
		{
			if (duration > 0) {
				float amplitude = this.amplitude_;
				QuittableAction action = layerSet_.gameObject.AddComponent<QuittableAction> ();
				action.Duration = duration;
				action.CallUpdate = delegate(float t, ObjectVariables vars) {
					if (t < 1) {
						// A zero interval makes elapsedIntervals infinite or NaN.
						float elapsedIntervals = t * duration / interval_;
                        Vector3 vec = new Vector3();
						vec.x =  (int)(elapsedIntervals * 2) % 2 * 2 - 1;
						// Uses the same waveform as Quake: four cosine pulses per interval, with
						// the sign of x alternating every half interval.
						vec.x = amplitude * (1 - Mathf.Cos(2 * Mathf.PI * 4 * elapsedIntervals)) * 0.5f * vec.x;
						vec.y = amplitude * (1 - Mathf.Cos(2 * Mathf.PI * 4 * elapsedIntervals)) * 0.5f;
						vars.Quake =  vec;
					}
					else {
						vars.Quake = Vector3.zero;
					}
				};
				// The layer set's ActionController receives the layer set itself as its variables.
				layerSet_.GetComponent<ActionController> ().variables = layerSet_;
			} else {
				// With no duration there is nothing to animate, and OnSkip here is the empty base
				// method.
				OnSkip();
			}
		}

		private string target_;
		private float amplitude_;
		private float interval_;
		private LayerSetController layerSet_;
	}
} // namespace Scenario
