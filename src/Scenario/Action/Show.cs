/*
 * Action that shows an image on a layer. The image is resolved from the object table at
 * construction, so a missing image fails while the scenario is being built. Start asks the layer
 * for a transition to the image, Immediate assigns it directly, Pseudo records it and unlocks it
 * in the gallery, and SetContentId ties the image's reserve and release to scenario progress.
 */
using UnityEngine;
using Controller;
using ObjectModel;
using Scenario.Pseudo;
using System.Xml;

namespace Scenario.Action
{
	// 画像表示
	public class Show : BaseAction
	{
		private readonly string objectName;
		private readonly string imageName;
		private readonly BaseImage image;

		public Show(XmlNode node) : base(node)
		{
			objectName = XMLHelper.attrString (node, "object");
			imageName = XMLHelper.attrString (node, "image");
			// Without an object attribute, the image is looked up by its image name alone.
			if (objectName == null) {
				image = Singleton<ObjectTable>.Instance.FindImage (imageName);
			} else {
				image = Singleton<ObjectTable>.Instance.FindImage (imageName, objectName);
			}
			if (image == null) {
				throw new UnityException ("no such image:" + imageName);
			}
		}

		public override SkippableAction Start (MonoBehaviour target, float duration, float paddingTime)
		{

			if (target is LayerController) {
				LayerController layer = target as LayerController;
				QuittableAction action = layer.CreateTrasition (image);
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
			// Immediate accepts only a SingleImageController; any other target throws.
			if (vars is SingleImageController) {
				SingleImageController controller = vars as SingleImageController;
				controller.ImageModel = image;
			} else {
				throw new UnityException ("error");
			}
		}

		public override void Pseudo (Pseudo.LayerSet parent, Pseudo.Layer layer)
		{
			layer.objectName = objectName;
			layer.imageName = imageName;
			// Recording the image also unlocks this object and image pair in the gallery.
			Extra.Collection.Gallery.Unlock(objectName, imageName);
		}
		public override void SetContentId (int scenarioId, int contentId)
		{
			var observer = Singleton<ContentObserver>.Instance;
			// The callbacks are registered three contents ahead of this one, so contentId 10
			// registers at 7 and Reserve runs before the show is reached. The overload with the
			// extra 4 registers Release from the same starting point.
			observer.Add (scenarioId, contentId - 3, delegate(int sid, int id) {
				image.Reserve ();
			});
			observer.Add (scenarioId, contentId - 3, 4, delegate(int sid, int id) {
				image.Release ();
			});
		}
	}
} // namespace Scenario.Action
