/*
 * Effect that finds or creates a layer inside its parent layer set, applies the optional sorting
 * index and resets the layer's position, then mirrors the same steps on the pseudo game state.
 * LayerSet sets the parent before waking, and a null parent means the main layer set.
 */
using System.Xml;
using Controller;
using UnityEngine;

namespace Scenario
{
	/*! レイヤ指定の処理. */
	public class Layer : ScenarioEffect, UnderLayerSet
	{
		/*! コンストラクタ. */
		public Layer (XmlNode node)
		{
			name = XMLHelper.attrString(node, "name");
			index = XMLHelper.attrInt(node, "index");
			// Pixel coordinates measured from the top-left become world units centred on the
			// screen; with a width of 1280, x=640 gives 0. y is flipped in the same way.
			x = (XMLHelper.attrFloat(node, "x", 0).Value - Utility.Resolution.x / 2) / Utility.PixelsToUnits;
			y = ( - XMLHelper.attrFloat(node, "y", 0).Value + Utility.Resolution.y / 2) / Utility.PixelsToUnits;
			parent = null;
		}

		public LayerSetController Parent {
			set {
				parent = value;
			}
		}

		/*! 初期化メソッド. */
		public override void OnAwake ()
		{
			var objs = Singleton<Objects>.Instance;
			var controller = objs.FindLayer (parent, name);
			if (controller == null){
				// Creating a new layer requires an index, while an existing layer keeps its
				// current index when none is given.
				if (index == null){
					throw new UnityException("Cannot find index of layer: " + name);
				}
				controller = objs.NewObject (name, parent, index.Value);
			}

			if (index != null) {
				controller.SortingIndex = index.Value;
			}

			controller.ClearPosition (x, y);

			var pGame = Singleton<Controller.PseudoGame>.Instance;

			Pseudo.LayerSet pLayerSet = null;
			if (parent != null) {
				// Without a parent, the pseudo layer is placed in the main layer set.
				pLayerSet = pGame.FindLayerSet (parent.name);
			} else {
				pLayerSet = pGame.FindLayerSet(Utility.MainLayerSetName);
			}
		
			var pLayer = pGame.FindLayer(pLayerSet, name);
			if (pLayer == null) {
				pLayer = pGame.NewObject(name, pLayerSet, index.Value);
			} else if (index != null) {
				pLayer.sortingIndex = index.Value;
			}
			// The pseudo layer stores the base point as its origin with a zero offset, matching
			// ClearPosition above.
			pLayer.origin = new Vector2 (x, y);
			pLayer.position = Vector2.zero;
		}

		public override int SetContentId (int sid, int id)
		{
			base.SetContentId (sid, id);
			// Returns the id unchanged, so the layer uses no id of its own.
			return id;
		}

		private string name;
		private int? index;
		private float x;
		private float y;
		private LayerSetController parent;
	}
} // namespace Scenario
