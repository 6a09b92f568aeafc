// UI library stand-in: widgets and panels that keep what is set on them (size, depth, alpha, text, sprite, texture).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIPanel : UIRect
{
	public override float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
	public enum AspectRatioSource { Free = 0, BasedOnWidth = 1, BasedOnHeight = 2 }

	int mWidth = 100, mHeight = 100;
	float aspect = 1f;
	AspectRatioSource keep;

	public override float alpha { get; set; } = 1f;
	public int depth { get; set; }

	// Setting width (height) with the aspect kept from it also scales the other side.
	public int width
	{
		get { return mWidth; }
		set { mWidth = value; if (keep == AspectRatioSource.BasedOnWidth) mHeight = Mathf.RoundToInt(value / aspect); }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; if (keep == AspectRatioSource.BasedOnHeight) mWidth = Mathf.RoundToInt(value * aspect); }
	}

	// The ratio is taken from the size at the moment the mode is set.
	public AspectRatioSource keepAspectRatio
	{
		get { return keep; }
		set { keep = value; if (mHeight > 0) aspect = (float)mWidth / mHeight; }
	}

	// Corners (left, bottom, right, top) around the centre.
	public Vector4 drawingDimensions { get { return new Vector4(-mWidth / 2f, -mHeight / 2f, mWidth / 2f, mHeight / 2f); } }

	// Sizes the widget to its content; a plain widget has none.
	public virtual void MakePixelPerfect() { }

	public void SetDimensions(int w, int h)
	{
		mWidth = w;
		mHeight = h;
		if (keep != AspectRatioSource.Free && h > 0) aspect = (float)w / h;
	}
}

public class UILabel : UIWidget
{
	public string text { get; set; }
}

public class UISprite : UIWidget
{
	public enum Type { Filled = 3 }
	public enum FillDirection { Horizontal = 0 }

	public string spriteName { get; set; }
	public Type type { get; set; }
	public FillDirection fillDirection { get; set; }
	public float fillAmount { get; set; } = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }
	public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);

	public override void MakePixelPerfect()
	{
		if (mainTexture != null) SetDimensions(mainTexture.width, mainTexture.height);
	}
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { FixedSize = 1 }

	public Scaling scalingStyle = Scaling.FixedSize;
	public int manualHeight = 720;
	public int minimumHeight = 720;
	public int maximumHeight = 720;
}
