/*
 * Groups layers under a camera-owning game object and passes each variable setter on to every
 * registered layer. It keeps its own copy only of position, enlarge scale, blend and alpha, so
 * only those can be read back. Layers are keyed by instance ID in a dictionary created in Awake,
 * and AddLayer first takes a layer out of its previous set before reparenting it here. The camera
 * can render into a texture the size of the game resolution, and CreateTexture2D builds a
 * thumbnail by rendering a temporary set into an offscreen texture and reading its pixels back.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Controller
{
/**
 * カメラを持つレイヤベースコントローラ
 * */
public class LayerSetController : TextureRenderCameraController, ObjectVariables
{
	private Dictionary<int,LayerController> layers;
	private Vector3 position;
	private Vector3 enlargeScale;
	private Color blend;
	private float alpha;

	public Vector3 Origin {
		set {
			// Setters reach only the layers present now; a layer added later keeps its own values,
			// because AddLayer does not apply them.
			foreach(LayerController layer in layers.Values) {
				layer.Origin = value;
			}
		}
	}
	
	public Vector3 Position {
		get { return position; }
		set {
			position = value;
			foreach(LayerController layer in layers.Values) {
				layer.Position = value;
			}
		}
	}
	
	public Vector3 Quake {
		set {
			foreach(LayerController layer in layers.Values) {
				layer.Quake = value;
			}
		}
	}
	
	public Vector3 Scale {
		set {
			foreach(LayerController layer in layers.Values) {
				layer.Scale = value;
			}
		}
	}
	
	public Vector3 EnlargeScale {
		get { return enlargeScale; }
		set {
			enlargeScale = value;			
			foreach(LayerController layer in layers.Values) {
				layer.EnlargeScale = value;
			}
		}
	}
	
	public Color Filter {
		set {
			foreach(LayerController layer in layers.Values) {
				layer.Filter = value;
			}
		}
	}

	public Color Blend {
		get { return blend; }
		set {
			blend = value;
			foreach(LayerController layer in layers.Values) {
				layer.Blend = value;
			}
		}
	}
	
	public float Alpha {
		get { return alpha; }
		set {
			alpha = value;
			foreach(LayerController layer in layers.Values) {
				layer.Alpha = value;
			}
		}
	}

	public Texture Texture {
		get { return camera.targetTexture; }
	}
	
	/**
	 * レンダリングテクスチャの設定
	 * */
	public void CreateRenderTexture()
	{
		// Point filtering is used when no filter mode is given.
		CreateRenderTexture(FilterMode.Point);
	}
	
	public void CreateRenderTexture(FilterMode filterMode)
	{
		Vector2 size = Singleton<GameManager>.Instance.resolution;
		CreateTexture((int)size.x, (int)size.y, true);
		camera.targetTexture.filterMode = filterMode;
	}

	public Texture2D CreateTexture2D(int thumbWidth, int thumbHeight)
	{
		LayerSetController capture = Singleton<Objects>.Instance.NewLayerSet("__capture__", 0);
		// The temporary set takes this set's Index and gets a texture of the thumbnail size, then
		// renders once.
		capture.Index = Index;
		capture.CreateTexture(thumbWidth, thumbHeight, false);
		capture.Render();
		
		Texture2D thumb = new Texture2D(thumbWidth, thumbHeight, TextureFormat.RGB24, false, false);
		// ReadPixels copies from the active render texture, so the capture target is made active
		// for the read and reset to null afterwards.
		RenderTexture.active = capture.camera.targetTexture;
		thumb.ReadPixels(new Rect(0, 0, thumbWidth, thumbHeight), 0, 0);
		thumb.Apply();
		RenderTexture.active = null;
		// The temporary set exists only for this capture and is destroyed once the pixels are
		// copied.
		Destroy(capture.gameObject);
		return thumb;
	}
	
	/**
	 * レイヤの追加・削除
	 * 
	 * 重複は許可されていないので注意すること
	 * */
	public void AddLayer(LayerController layer)
	{
		// Taking the layer out of its old set keeps it in only one dictionary; if this set is
		// already its parent, it is removed and added again, so Add does not meet a duplicate key.
		if(layer.Parent != null) {
			layer.Parent.RemoveLayer(layer);
		}
		layer.Parent = this;
		layers.Add(layer.GetInstanceID(), layer);
	}
	
	public void RemoveLayer(LayerController layer)
	{
		// Removing a layer that is not present leaves the dictionary unchanged.
		layers.Remove(layer.GetInstanceID());
	}

	/**
	 * レイヤを全て親に移動する
	 * */
	public void Release(LayerSetController parent)
	{
		if(parent != null) {
			// Children are copied to a list first, because AddLayer reparents each one and would
			// change the child list while it is being iterated.
			List<LayerController> childLayers = new List<LayerController>();
			foreach(Transform child in transform) {
				childLayers.Add(child.GetComponent<LayerController>());
			}
			foreach(LayerController layer in childLayers) {
				parent.AddLayer(layer);
			}
		}else{
			Utility.DestroyChildren(gameObject);
		}
		// In the parent branch AddLayer has already removed each layer through RemoveLayer; Clear
		// also covers the branch where the children are destroyed.
		layers.Clear();
	}
	
	/**
	 * ウェイクアップで処理なので必須メソッド
	 * */
	protected override void Awake()
	{
		base.Awake();
		layers = new Dictionary<int,LayerController>();
	}
}
}
