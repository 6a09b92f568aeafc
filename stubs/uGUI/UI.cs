// uGUI stand-in: graphics keep their colour, text and sprite; a Button keeps its onClick listeners.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}

	public class Text : MaskableGraphic
	{
		public virtual string text { get; set; }
	}

	public struct ColorBlock
	{
		public Color disabledColor { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public ColorBlock colors { get; set; }
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		ButtonClickedEvent click;
		int clickOf;

		// Listeners added at run time stay with this button: a clone starts with none.
		public ButtonClickedEvent onClick
		{
			get { if (click == null || clickOf != GetInstanceID()) onClick = new ButtonClickedEvent(); return click; }
			set { click = value; clickOf = GetInstanceID(); }
		}
	}

	public class ScrollRect : UIBehaviour
	{
	}
}
