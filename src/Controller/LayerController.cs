/*
 * Abstract base for a layer that, in Awake, makes itself the variables of the ActionController on
 * the same game object. It keeps origin, scale and a filter color, and leaves how they reach the
 * transform and renderer to subclasses through SetPosition, SetScale and SetColor. Depth comes
 * from SortingIndex, which writes only z, so a larger index sits at a more negative z. Parenting
 * goes through LayerSetController, and when destroyed the layer removes itself from that parent
 * unless DestorySelf has already done so.
 */
using UnityEngine;

namespace Controller
{
/**
 * レイヤベースコントローラ
 * */
public abstract class LayerController : MonoBehaviour, ObjectVariables
{
	protected Vector3 origin;
	protected Vector3 scale;
	protected Color filter;
	private int sortingIndex;
	protected ActionController actions;
	private bool freezed;

	public bool Freezed { get { return freezed; } }

	//描画優先順位(小さい方が優先的に描画)
	public int SortingIndex {
		get { return sortingIndex; }
		set {
			sortingIndex = value;
			Vector3 pos = transform.localPosition;
			// Each index step moves z by -0.001, so index 3 gives z = -0.003; x and y are left as
			// they are.
			pos.z = sortingIndex * -0.001f;
			transform.localPosition = pos;
		}
	}

	public abstract Vector3 Position { get; set; }
	public abstract Vector3 Quake { get; set; }
	public abstract Vector3 EnlargeScale { get; set; }
	public abstract float Alpha { get; set; }
	public abstract Color Blend { get; set; }
	public abstract bool Enable { get; set; }

	public Vector3 Origin {
		get { return origin; }
		set {
			origin = value;
			SetPosition();
		}
	}
		
	public Vector3 Scale {
		get { return scale; }
		set {
			scale = value;
			SetScale();
		}
	}
		
	public Color Filter {
		get { return filter; }
		set {
			filter = value;
			SetColor();
		}
	}

	/***
	 * このオブジェクトの親を設定
	 * 
	 * */
	public LayerSetController Parent {
		get {
			if(transform.parent == null)
				return null;
			return transform.parent.GetComponent<LayerSetController>();
		}
		set {
			// Setting transform.parent keeps the world position, which can alter localPosition.z,
			// so the stored index is reapplied right after.
			transform.parent = value.transform;
			SortingIndex = sortingIndex;
		}
	}
	
	/***
	 * アクションの取得と設定
	 * 
	 * */
	public ActionController Actions {
		get { return actions; }
		set { actions = value; }
	}

	/***
	 * 座標/スケール/フィルタカラーをコピーする
	 * */
	public void CopyVariables(LayerController original)
	{
		// Each setter reruns SetPosition, SetScale or SetColor, so the transform and color end up
		// reflecting every copied value.
		Origin = original.Origin;
		Scale = original.Scale;
		Filter = original.Filter;
		Position = original.Position;
		Quake = original.Quake;
		EnlargeScale = original.EnlargeScale;
		Blend = original.Blend;
		Alpha = original.Alpha;
	}

	/**
	 * 自身を破棄する
	 * 
	 * 画像が残らないよう、後始末に呼び出すこと
	 * */
	public void DestorySelf()
	{
		// OnDestroy runs here first to detach from the parent; freezed is then set so the
		// OnDestroy Unity calls on the real destruction does not remove the layer a second time.
		OnDestroy();
		freezed = true;
		Destroy(this.gameObject);
	}

	public void ClearPosition(float x, float y)
	{
		Position = new Vector3();
		Origin = new Vector3(x, y);
	}

	protected abstract void SetPosition();
	protected abstract void SetScale();
	protected abstract void SetColor();

	//トゥイーンをアタッチするための必須メソッド
	public abstract QuittableAction CreateTrasition(ObjectModel.BaseImage objImage);

	/**
	 * ウェイクアップではない初期化処理
	 * */
	protected virtual void Awake()
	{
		filter = Color.white;

		// An ActionController must be on the same game object, or the next line fails.
		actions = GetComponent<ActionController>();
		actions.variables = this;
	}

	/**
	 * オブジェクト破棄時
	 * 
	 * 親から自身を取り除く
	 * */
	protected virtual void OnDestroy()
	{
		if(!freezed && Parent)
			Parent.RemoveLayer(this);
	}
}
}
