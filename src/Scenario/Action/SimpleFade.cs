/*
 * Action that fades a layer to an image, or to nothing when it is built without an object name,
 * using the layer's own transition. Immediate assigns the image directly, and the pseudo state is
 * left untouched.
 */
using UnityEngine;
using Controller;
using ObjectModel;
using Scenario.Pseudo;
using System.Xml;

namespace Scenario.Action
{
	public class SimpleFade : BaseAction
	{
		private readonly BaseImage image;

		public SimpleFade (XmlNode node) : base(node)
		{
			// With this constructor, both the transition and Immediate use a null image.
			image = null;
		}
		public SimpleFade (XmlNode node, string objectName) : base(node)
		{
			string imageName = XMLHelper.attrString (node, "image");
			// The object name comes from the caller, not from the node.
			image = Singleton<ObjectTable>.Instance.FindImage (imageName, objectName);
		}

		public override SkippableAction Start (MonoBehaviour target, float duration, float paddingTime)
		{
			if (target is LayerController)
			{
				LayerController layer = target as LayerController;
				QuittableAction action = layer.CreateTrasition(image);
				if (action != null){
					action.Counter = paddingTime;
					action.Duration = duration;
				}
				return action;
			}
			return null;
		}

		public override void Immediate (ObjectVariables vars)
		{
			// Immediate accepts only a SingleImageController and throws for anything else.
			if (vars is SingleImageController) {
				SingleImageController controller = vars as SingleImageController;
				controller.ImageModel = image;
			} else {
				throw new UnityException ("error");
			}
		}
		public override void Pseudo (Pseudo.LayerSet parent, Pseudo.Layer layer)
		{
		}
	}
} // namespace Scenario.Action
