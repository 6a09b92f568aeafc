/*
 * Scenario action that moves an object to a fixed offset given in pixels. The move can be eased
 * over time through a QuittableAction, applied at once, or written to the pseudo layer record.
 */
using UnityEngine;
using Controller;
using Scenario.Pseudo;
using System.Xml;

namespace Scenario.Action
{
	public class Move : BaseAction
	{
		private readonly float x;
		private readonly float y;

		public Move (XmlNode node) : base(node)
		{
			// Pixels become world units, and y is negated so positive scenario values move
			// downward in world space; for example, y=100 with 100 pixels per unit gives -1.
			x = XMLHelper.attrFloat (node, "x", 0).Value / Utility.PixelsToUnits;
			y = - XMLHelper.attrFloat (node, "y", 0).Value / Utility.PixelsToUnits;
		}

		public override SkippableAction Start (MonoBehaviour target, float duration, float paddingTime)
		{
			// 2次曲線で移動
			Vector3 origin = Vector3.zero;
			Vector3 destination = new Vector3(x, y);

			QuittableAction action = 
				target.gameObject.AddComponent<QuittableAction>();

			action.Counter = paddingTime;
			action.Duration = duration;
			// Ease-out curve t(2-t). At t=0.5 it gives 0.75, so most of the distance is covered
			// early and the speed falls to zero at t=1.
			action.Easing = delegate(float t) {
				return t * ( 2 - t );
			};
			// The origin is taken from the object's position through CallFront rather than fixed
			// when Start runs, and the update interpolates from that captured origin.
			action.CallFront = delegate(float t, ObjectVariables vars) {
				origin = vars.Position;
			};
			action.CallUpdate = delegate(float t, ObjectVariables vars) {
				vars.Position = (1 - t) * origin + t * destination;
			};

			return action;
		}

		public override void Immediate(ObjectVariables vars){
			vars.Position = new Vector3 (x, y);
		}

		public override void Pseudo (Pseudo.LayerSet parent, Pseudo.Layer layer)
		{
			layer.position = new Vector3(x, y);
		}
	}
} // namespace Scenario.Action
