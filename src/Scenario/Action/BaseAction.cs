/*
 * Base for scenario actions. The name comes from the "name" attribute. Each action can be run over
 * time, applied at once to a live object, or applied to saved pseudo layer state.
 */
using System;
using System.Xml;
using Controller;

namespace Scenario.Action
{
	public abstract class BaseAction
	{
		private string name;

		public BaseAction(XmlNode node)
		{
			name = XMLHelper.attrString(node, "name");
		}
		public string Name
		{
			get
			{
				return name;
			}
		}
		public abstract SkippableAction Start(UnityEngine.MonoBehaviour target, float duration, float paddingTime);
		public abstract void Immediate(ObjectVariables vars);
		public abstract void Pseudo(global::Scenario.Pseudo.LayerSet parent, global::Scenario.Pseudo.Layer layer);
		/// <summary>
		/// Does nothing by default; actions that need the scenario or content ids override it.
		/// </summary>
		public virtual void SetContentId(int scenarioId, int contentId) {}
	}
}
