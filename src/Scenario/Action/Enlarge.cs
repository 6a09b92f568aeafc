/*
 * Scales a layer to the x and y factors given as attributes, each defaulting to 1. It can run over
 * time from the current scale, set the scale at once, or write it into a pseudo layer.
 */
using System;
using System.Xml;
using UnityEngine;
using Controller;

namespace Scenario.Action
{
	public class Enlarge : BaseAction
	{
		private float x, y;

		public Enlarge(XmlNode node)
			: base(node)
		{
			x = XMLHelper.attrFloat(node, "x", 1).Value;
			y = XMLHelper.attrFloat(node, "y", 1).Value;
		}
		public override SkippableAction Start(MonoBehaviour target, float duration, float paddingTime)
		{
			Vector3 originalSize = Vector3.one;
			// The z part is 1, as in Immediate and Pseudo.
			Vector3 size = new Vector3(x, y, 1);
			QuittableAction action = target.gameObject.AddComponent<QuittableAction>();
			action.Counter = paddingTime;
			action.Duration = duration;
			action.CallFront = delegate(float t, ObjectVariables vars)
			{
				// The current scale is read when the action first runs, so the tween starts from
				// the layer's scale at that moment.
				originalSize = vars.EnlargeScale;
			};
			action.CallUpdate = delegate(float t, ObjectVariables vars)
			{
				// With x 2 and a start of (1, 1, 1), t 0.5 gives (1.5, y midpoint, 1).
				vars.EnlargeScale = (1 - t) * originalSize + t * size;
			};
			return action;
		}
		public override void Immediate(ObjectVariables vars)
		{
			vars.EnlargeScale = new Vector3(x, y, 1);
		}
		public override void Pseudo(global::Scenario.Pseudo.LayerSet parent, global::Scenario.Pseudo.Layer layer)
		{
			layer.enlargeScale = new Vector3(x, y, 1);
		}
	}
}
