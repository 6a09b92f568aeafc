/*
 * Scenario action that removes a layer: animated through the layer's own transition toward no
 * image, done at once by destroying the layer, and applied to the pseudo state by dropping the
 * layer record.
 */
using UnityEngine;
using Controller;
using Scenario.Pseudo;
using System.Xml;

namespace Scenario.Action
{
	public class Hide : BaseAction
	{
		public Hide (XmlNode node) : base(node)
		{
		}

		public override SkippableAction Start (MonoBehaviour target, float duration, float paddingTime)
		{
			if (target is LayerController) 
			{
				LayerController layer = target as LayerController;
				// Passing null as the image asks the layer for a transition to nothing. A null
				// action is returned unchanged, and any target that is not a LayerController also
				// yields null.
				QuittableAction action = layer.CreateTrasition (null);
				if (action != null) {
					action.Counter = paddingTime;
					action.Duration = duration;
				}
				return action;
			}
			return null;
		}

		public override void Immediate (ObjectVariables vars)
		{
			if (vars is LayerController) {
				(vars as LayerController).DestorySelf ();
			}
		}

		public override void Pseudo (Pseudo.LayerSet parent, Pseudo.Layer layer)
		{
			Singleton<PseudoGame>.Instance.RemoveLayer (parent, layer.name);
		}
	}
}
