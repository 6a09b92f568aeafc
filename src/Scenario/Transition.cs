using System.Xml;
using UnityEngine;
using Controller;
using Scenario.Action;

namespace Scenario
{
	/// <summary>
	/// Changes the main layer set over to the layer set named by target, through the transition
	/// named in the table, or else one of the given type built from this node.
	/// </summary>
	public class Transition : ScenarioEffect
	{
		public Transition (XmlNode node)
		{
			string name = XMLHelper.attrString (node, "name");
			target = XMLHelper.attrNotNullString (node, "target");
			// Duration is given in milliseconds.
			duration = XMLHelper.attrInt (node, "duration", 0).Value * 0.001f;
			transition = name != null ? Singleton<ObjectTable>.Instance.FindTransition (name)
				: ActionFactory.CreateTransition (node, XMLHelper.attrNotNullString (node, "type"));
		}

		public override bool Next {
			get {
				return action == null ? base.Next : action.HasEnd;
			}
		}

		public override void OnAwake ()
		{
			var objs = Singleton<Objects>.Instance;
			main = objs.MainLayerSet ();
			next = objs.FindLayerSet (target);
			if (next == null) {
				throw new UnityException ("No layer set was found: " + target);
			}
			var game = Singleton<PseudoGame>.Instance;
			game.SwapMainLayerSet (game.FindLayerSet (target));
		}

		public override void OnStart ()
		{
			if (duration > 0) {
				action = transition.Start (main, next, duration, 0f);
			} else {
				OnSkip ();
			}
		}

		public override void OnSkip ()
		{
			transition.Immediate (main, next);
		}

		public override void OnQuit ()
		{
			if (action != null) {
				action.Skip ();
			} else {
				base.OnQuit ();
			}
		}

		private string target;
		private BaseTransition transition;
		private LayerSetController main;
		private LayerSetController next;
		private SkippableAction action;
	}
} // namespace Scenario
