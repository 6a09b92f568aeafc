/*
 * Shakes a single object for the given duration by writing an offset into its Quake variable on
 * every update, and resets the offset to zero once progress reaches 1. Skipping and the pseudo
 * state have nothing to apply.
 */
using UnityEngine;
using Controller;
using Scenario.Pseudo;
using System.Xml;

namespace Scenario.Action
{
	// 振動処理
	public class Quake : BaseAction
	{
		private readonly float amplitude;
		private readonly float interval;

		public Quake(XmlNode node) : base(node){
			amplitude = XMLHelper.attrFloat (node, "amplitude", 0).Value / Utility.PixelsToUnits;
			// interval is read in milliseconds and stored in seconds, so the default of 1000 gives
			// 1 second.
			interval = XMLHelper.attrInt (node, "interval", 1000).Value * 0.001f;
		}

		public override SkippableAction Start (MonoBehaviour target, float duration, float paddingTime)
		{
			float amplitude = this.amplitude;
			float durationMax = duration;

			QuittableAction action = target.gameObject.AddComponent<QuittableAction>();
			action.Counter = paddingTime;
			action.Duration = duration;
			action.CallUpdate = delegate(float t, ObjectVariables vars)
			{
				if (t < 1)
				{
					// Example: with a duration of 2 s and an interval of 0.5 s, t=0.5 gives 2
					// elapsed intervals.
					float elapsedIntervals = t * durationMax / interval;
					Vector3 vec = new Vector3();
					// The sign flips every half interval, as in QuakeAll.
					vec.x = ((int)(elapsedIntervals * 2) % 2 * 2 - 1);
					// (1 - cos)/2 runs from 0 to 1 and back four times per interval. x takes the
					// alternating sign, while y stays between 0 and amplitude.
					vec.x = amplitude * (1 - Mathf.Cos(2 * Mathf.PI * 4 * elapsedIntervals)) * 0.5f * vec.x;
					vec.y = amplitude * (1 - Mathf.Cos(2 * Mathf.PI * 4 * elapsedIntervals)) * 0.5f;
					vars.Quake = vec;
				}
				else
				{
					// Clearing the offset at t>=1 leaves the object at its unshaken position.
					vars.Quake = Vector3.zero;
				}
			};

			return action;
		}

		public override void Immediate (ObjectVariables vars)
		{
			return;
		}

		public override void Pseudo (Pseudo.LayerSet parent, Pseudo.Layer layer)
		{
			return;
		}
	}
} // namespace Scenario.Action
