// uGUI stand-in: graphics keep their colour, text and sprite; a Button keeps its onClick listeners; a ScrollRect holds its content;
// a component that handles the end of a drag implements IEndDragHandler.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
	}

	public class Text : Graphic
	{
		public string text { get; set; }
	}

	public struct ColorBlock
	{
		public Color disabledColor { get; set; }
	}

	public class Button : MonoBehaviour
	{
		public ColorBlock colors { get; set; }
		public bool interactable { get; set; } = true;
		public UnityEvent onClick { get; set; } = new UnityEvent();
	}

	public class ScrollRect : MonoBehaviour
	{
		// What a drag moves.
		public RectTransform content;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
