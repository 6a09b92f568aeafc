/*
 * Cross-fades two textures of possibly different sizes through its own material instance. The
 * sprite setters give textures and sizes and the offsets give centers. SumRect then passes each
 * rect's center relative to the combined rect, plus the combined size, to the shader.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Controller
{
public class FlexibleCrossFade : QuittableAction
{
	Material crossFadeMaterial;
	Rect front;
	Rect back;
	Rect sum;
	
	public Material Material { get { return crossFadeMaterial; } }
	
	public Vector2 FrontOffset 
	{
		set { front.center = value; }
	}
	
	public Vector2 BackOffset
	{
		set { back.center = value; }
	}
	
	public void SetFrontSprite(Texture2D texture, Vector2 size, Vector2 scale)
	{
		crossFadeMaterial.mainTexture = texture;
		front.width = size.x * scale.x;
		front.height = size.y * scale.y;
	}
	
	public void SetBackSprite(Texture2D texture, Vector2 size, Vector2 scale)
	{
		crossFadeMaterial.SetTexture("_BackTex", texture);
		back.width = size.x * scale.x;
		back.height = size.y * scale.y;
	}
	
	void SetOffset(string target, Rect r, Vector2 offset)
	{
		var v = new Vector4(r.center.x - offset.x, r.center.y - offset.y, r.width, r.height);
		crossFadeMaterial.SetVector(target, v);
	}
	
	public Rect SumRect()
	{
		var rects = new List<Rect>();
		rects.Add(front);
		rects.Add(back);
		sum = rects.SetSum().Value;

		// Call SumRect after both sprites and offsets are set, because it reads the current rects.
		SetOffset("_MainOffset", front, sum.center);
		SetOffset("_BackOffset", back, sum.center);
		crossFadeMaterial.SetVector("_TexturePixel", new Vector4(sum.width, sum.height, 0.0f, 0.0f));
		return sum;
	}
	
	// Awake後Callback直前にMaterialを生成しなければならない
	void Awake()
	{
		// base.Awake is hidden rather than overridden, so it is called here to fetch the
		// ActionController and reset hasStart.
		base.Awake();
		crossFadeMaterial = Instantiate((Resources.Load("Materials/FlexibleCrossFade") as Material)) as Material;
		
		CallUpdate = (float t, ObjectVariables _layer) => { crossFadeMaterial.SetFloat("_TransitionTime", t); };
		// Assigning CallBack later replaces this one, and the material instance is then not
		// destroyed here.
		CallBack = () => { Destroy(crossFadeMaterial); };
	}
}
}
