/*
 * Base for image-like components whose position is the sum of an offset and a position, so each
 * setter recomputes the transform from both. Position and scale setters keep the transform's
 * existing z, so depth set elsewhere survives. Subclasses supply color, visibility and rendering.
 */
using UnityEngine;

namespace Controller
{
/***
 * 画像コントローラ
 * パラメータ操作はプロパティを使う
 * */
public abstract class ImageController : MonoBehaviour
{
	private Vector2 offset;
	private Vector2 position;
	private Vector3 scale;

	public Vector2 Offset {
		set {
			offset = value;
			SetPosition();
		}
	}

	public Vector2 Position {
		set {
			position = value;
			SetPosition();
		}
	}

	private void SetPosition()
	{
		Vector3 pos = offset + position;
		pos.z = transform.localPosition.z;
		transform.localPosition = pos;
	}

	public Vector3 Scale {
		set {
			scale = value;
			Vector3 s = scale;
			s.z = transform.localScale.z;
			transform.localScale = s;
		}
	}

	public string Name {
		get { return gameObject.name; }
		set { gameObject.name = value; }
	}

	public abstract Color Color { set; }
	public abstract bool Enable { set; }
	
	/// <summary>
	/// Subclasses read this in OnDestroy to skip releasing resources while the scene is being torn
	/// down.
	/// </summary>
	protected static bool IsQuitting {
		get { return GameManager.IsSceneDestroyed; }
	}

	/**
	 * レンダリング時を想定した、外部変数の計算を行う
	 * */
	public abstract void Render();
}
}
