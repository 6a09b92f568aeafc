/*
 * Container of effects for one named layer set. When it wakes, it makes sure the layer set exists
 * in both the pseudo state and the scene, and passes it to every child that accepts a parent. On
 * start it runs all children at once through OnSkip, so Next is always true afterwards.
 */
using System.Xml;
using Controller;

namespace Scenario
{
	public class LayerSet : Container<ScenarioEffect>, ScenarioComponent, ScenarioContent
	{
		public LayerSet (XmlNode node)
		{
			name = XMLHelper.attrNotNullString (node, "name");
			foreach (XmlNode child in node.ChildNodes) {
				// Comment nodes come back as null, and Push drops them.
				Push(ScenarioFactory.CreateEffect(child));
			}
		}

		public override bool Next {
			get {
				return true;
			}
		}

		public string ToWordString ()
		{
			return string.Empty;
		}

		public override void OnAwake ()
		{

			var pGame = Singleton<PseudoGame>.Instance;
			var pLayerSet = pGame.FindLayerSet (name);
			if (pLayerSet == null)
			{
				pLayerSet = pGame.NewLayerSet(name);
			}
		
			var objs = Singleton<Objects>.Instance;

			layerset = objs.FindLayerSet (name);
			if (layerset == null) {
				layerset = objs.NewLayerSet (name, -1);
			}

			foreach (var element in queue) {
				if (element is UnderLayerSet) {
					(element as UnderLayerSet).Parent = layerset;
				}
			}
		}

		public override void OnStart ()
		{
			OnSkip ();
		}

		public override int SetContentId (int sid, int id)
		{
			base.SetContentId (sid, id);
			// Children receive this id and it is also returned, so the layer set uses no id of its
			// own.
			return id;
		}

		private string name;
		private LayerSetController layerset;
	}
}
