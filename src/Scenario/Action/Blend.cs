/*
 * Changes a layer's blend colour. Only the channels given as attributes are changed. It can fade
 * over time, set the colour at once, or write the result into a pseudo layer.
 */
using System;
using System.Xml;
using UnityEngine;
using Controller;

namespace Scenario.Action
{
	public class Blend : BaseAction
	{
		/// <summary>
		/// A channel is null when its attribute is missing, and that channel is then left
		/// unchanged.
		/// </summary>
		private float? red, green, blue, alpha;

		public Blend(XmlNode node)
			: base(node)
		{
			red = XMLHelper.attrFloat(node, "red");
			green = XMLHelper.attrFloat(node, "green");
			blue = XMLHelper.attrFloat(node, "blue");
			alpha = XMLHelper.attrFloat(node, "alpha");
		}
		/// <summary>
		/// Example: alpha 0.5 alone turns (1, 0, 0, 1) into (1, 0, 0, 0.5).
		/// </summary>
		private Color GetColor(Color col)
		{
			if (red.HasValue)
			{
				col.r = red.Value;
			}
			if (green.HasValue)
			{
				col.g = green.Value;
			}
			if (blue.HasValue)
			{
				col.b = blue.Value;
			}
			if (alpha.HasValue)
			{
				col.a = alpha.Value;
			}
			return col;
		}
		public override SkippableAction Start(MonoBehaviour target, float duration, float paddingTime)
		{
			Color originalColor = Color.white;
			Color blend = Color.white;
			QuittableAction action = target.gameObject.AddComponent<QuittableAction>();
			action.Counter = paddingTime;
			action.Duration = duration;
			action.CallFront = delegate(float t, ObjectVariables vars)
			{
				// The start colour is read when the action first runs, not when it is created, so
				// the fade begins from whatever blend the layer has then.
				originalColor = vars.Blend;
				blend = GetColor(originalColor);
			};
			action.CallUpdate = delegate(float t, ObjectVariables vars)
			{
				// Linear mix: t 0 gives the start colour, t 1 gives the target colour, and 0.5
				// gives the midpoint.
				vars.Blend = originalColor * (1 - t) + blend * t;
			};
			return action;
		}
		public override void Immediate(ObjectVariables vars)
		{
			vars.Blend = GetColor(vars.Blend);
		}
		public override void Pseudo(global::Scenario.Pseudo.LayerSet parent, global::Scenario.Pseudo.Layer layer)
		{
			layer.blend = GetColor(layer.blend);
		}
	}
}
