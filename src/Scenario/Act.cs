/*
 * Applies a list of actions to one named layer as a single scenario step. The actions come either
 * from a named entry in the object table or from the element's children. Parent must be set before
 * OnAwake. OnAwake finds the live layer and also applies every action at once to the saved pseudo
 * state. OnStart either runs the actions over the duration or applies them right away through
 * OnSkip. Next reports whether all of them have finished.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Controller;
using Scenario.Action;

namespace Scenario
{
	public class Act : ScenarioEffect, UnderLayerSet
	{
		private string target;
		private List<BaseAction> actions;
		private LayerSetController parent;
		private LayerController layer;
		private SkippableAction[] activeActions;

		public Act(XmlNode node)
		{
			string objectName = XMLHelper.attrString(node, "object");
			string name = XMLHelper.attrString(node, "name");
			// The target layer defaults to the object attribute when no target is given.
			target = XMLHelper.attrString(node, "target", objectName);
			// The duration is given in milliseconds; 500 becomes 0.5 seconds.
			duration = (int)XMLHelper.attrInt(node, "duration", 0) * 0.001f;

			actions = new List<BaseAction>();
			// A name attribute takes priority, and then child elements are ignored.
			if (name != null)
			{
				actions.Add(Singleton<ObjectTable>.Instance.FindAction(name, objectName));
			}
			else
			{
				foreach (XmlNode n in node.ChildNodes)
				{
					BaseAction created = ActionFactory.CreateAction(n);
					if (created != null)
					{
						actions.Add(created);
					}
				}
			}
			parent = null;
			layer = null;
			activeActions = null;
		}
		public LayerSetController Parent
		{
			set
			{
				parent = value;
			}
		}
		public override bool Next
		{
			get
			{
				// Before OnStart this is false. When there is no duration, every slot stays null,
				// so this is true right after OnStart.
				if (activeActions != null)
				{
					bool result = true;
					foreach(SkippableAction a in activeActions) {
						result = result && (a == null || a.HasEnd);
					}
					return result;
				}
				return false;
			}
		}
		public override void OnAwake()
		{
			layer = Singleton<Objects>.Instance.FindLayer(parent, target);
			if (layer == null)
			{
				throw new UnityException("No layer was found: " + target);
			}

			var game = Singleton<PseudoGame>.Instance;
			Pseudo.LayerSet set = null;
			// A null parent means the action targets the main layer set.
			if(parent != null) {
				set = game.FindLayerSet(parent.name);
			} else {
				set = game.FindLayerSet(Utility.MainLayerSetName);
			}
			var pseudo_layer = game.FindLayer(set, target);
			// The pseudo layer is changed as if every action had already finished, so the saved
			// state matches the end result.
			foreach (BaseAction action in actions) {
				action.Pseudo(set, pseudo_layer);
			}
		}
		public override void OnSkip()
		{
			foreach (BaseAction action in actions)
			{
				action.Immediate(layer);
			}
		}
		public override void OnStart()
		{
			// One slot per action, in the same order as actions.
			activeActions = new SkippableAction[actions.Count];
			if (duration > 0)
			{
				int i = 0;
				foreach (BaseAction action in actions)
				{
					activeActions[i] = action.Start(layer, duration, 0.0f);
					++i;
				}
			}
			else
			{
				OnSkip();
			}
		}
		public override void OnQuit()
		{
			foreach (SkippableAction a in activeActions)
			{
				if (a != null)
				{
					a.Skip();
				}
			}
		}
		/// <summary>
		/// Each action receives the ids before the base class records them and returns its result.
		/// </summary>
		public override int SetContentId(int sid, int id)
		{
			foreach (BaseAction action in actions) {
				action.SetContentId(sid, id);
			}
			return base.SetContentId(sid, id);
		}
	}
}
