/*
 * A layer that builds its transform and color from several inputs: position is origin plus
 * position plus quake, scale is the base scale times the enlarge scale on x and y, and color is
 * the filter times the blend with alpha multiplied in. Each setter stores its value and recomputes
 * the whole result. Subclasses apply only the final color.
 */
using UnityEngine;

namespace Controller
{
/**
 * 重複スプライト用のコントローラ
 * */
public abstract class ObjectController : LayerController
{
	//位置
	private Vector3 position;
	private Vector3 quake;
	private Vector3 enlargeScale;
	//色・透明度
	private float alpha;
	private Color blend;
	
	public override Vector3 Position {
		get { return position; }
		set { position = value; SetPosition(); }
	}
	
	public override Vector3 Quake {
		get { return quake; }
		set { quake = value; SetPosition(); }
	}
    
	public override Vector3 EnlargeScale {
		get { return enlargeScale; }
		set {
			enlargeScale = value;
			SetScale();
		}
	}
    
	public override float Alpha {
		get { return alpha; }
		set {
			alpha = value;
			SetColor();
		}
	}
    
	public override Color Blend {
		get { return blend; }
		set {
			blend = value;			
			SetColor();
		}
	}

	/**
	 * ウェイクアップではない初期化処理
	 * 
	 * */
	protected override void Awake()
	{
		base.Awake();
		position = Vector3.zero;
        enlargeScale = Vector3.one;
        alpha = 1f;
        blend = Color.white;
        //ObjectVariablesにプロパティはあるが、パラメータシートが無いためにここで初期化
        Origin = Vector3.zero;
        Scale = Vector3.one;
	}


	protected override void SetPosition()
	{
		Vector3 pos = origin + position + quake;
		pos.z = transform.localPosition.z;
		transform.localPosition = pos;
	}

	/***
	 * スケール
	 * 
	 * かなりわかりにくいことをしていると思うので注意
	 * */
	protected override void SetScale()
	{
		Vector3 s = scale;
		s.x *= enlargeScale.x;
		s.y *= enlargeScale.y;
		// z keeps the current transform scale and ignores both inputs.
		s.z = transform.localScale.z;
		transform.localScale = s;
	}

	/**
	 * 色変化
	 * */
	protected override void SetColor()
	{
		Color col = filter;
		// With a white filter, blend (1, 0.5, 0.5, 1) and alpha 0.5, the color passed on is (1,
		// 0.5, 0.5, 0.5).
		col *= blend;
		col.a *= alpha;
		SetColor(col);
	}
	
	
	/**
	 * プロパティでは保障できない色変化メソッド
	 * */
	protected abstract void SetColor(Color col);

}
}
