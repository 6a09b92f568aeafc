// Engine stand-in: the place of an object in the scene tree; world values compose the parents' positions and scales.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> kids = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public int childCount { get { return kids.Count; } }
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

		public Vector3 position
		{
			// World position adds each parent's scaled local position but ignores parent
			// rotations, whereas Unity also rotates by them.
			get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
			set { localPosition = parentT == null ? value : Div(value - parentT.position, parentT.lossyScale); }
		}

		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }

		// Setting the parent keeps the world position and scale, as the engine does.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (value == parentT) return;
				// Only position and scale are carried over; localRotation keeps its value, so the
				// world rotation is not kept as it is in Unity.
				Vector3 p = position, s = lossyScale;
				parentT?.kids.Remove(this);
				parentT = value;
				value?.kids.Add(this);
				position = p;
				localScale = value == null ? s : Div(s, value.lossyScale);
				EngineHost.Refresh(gameObject);
			}
		}

		public Transform FindChild(string name)
		{
			var t = this;
			foreach (var n in name.Split('/'))
				if ((t = t.kids.FirstOrDefault(k => k.name == n)) == null) return null;
			return t;
		}

		public IEnumerator GetEnumerator() { return kids.ToList().GetEnumerator(); }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		// Puts another kind of transform (a RectTransform) in this one's place.
		internal Transform Replace(Transform t)
		{
			t.gameObject = gameObject;
			t.parentT = parentT;
			t.kids = kids;
			t.localPosition = localPosition; t.localRotation = localRotation; t.localScale = localScale;
			if (parentT != null) parentT.kids[parentT.kids.IndexOf(this)] = t;
			foreach (var k in kids) k.parentT = t;
			gameObject.comps[0] = t;
			destroyed = true;
			return t;
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta { get; set; }
		public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
	}
}
