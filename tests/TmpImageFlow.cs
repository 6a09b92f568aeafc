using System.Reflection;
using Controller;
using ObjectModel;
using UnityEngine;
using Xunit;

public class TmpImageFlow
{
	static void Set(object o, string f, object v) { o.GetType().GetField(f, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(o, v); }

	[Fact]
	public void ShowsImages()
	{
		EngineHost.Reset();
		var seg = EngineHost.CreatePrefab("Segment"); seg.AddComponent<Renderer>(); seg.AddComponent<SegmentController>();
		var obj = EngineHost.CreatePrefab("Object"); obj.AddComponent<ActionController>(); obj.AddComponent<SingleImageController>();
		var cam = EngineHost.CreatePrefab("Cam"); cam.AddComponent<Camera>(); cam.AddComponent<LayerSetController>();
		var gm = new GameObject("GM").AddComponent<GameManager>(); gm.resolution = new Vector2(1280, 720);
		var host = new GameObject("Objects");
		host.SetActive(false);
		var objects = host.AddComponent<Objects>();
		Set(objects, "segmentPrefab", seg); Set(objects, "objectPrefab", obj); Set(objects, "rootCameraPrefab", cam);
		host.SetActive(true);
		var tableGo = new GameObject("Table"); tableGo.SetActive(false);
		var table = tableGo.AddComponent<ObjectTable>();
		Set(table, "objects", new System.Collections.Generic.List<TextAsset> { Resources.Load<TextAsset>("Objects/objects") });
		tableGo.SetActive(true);
		EngineHost.Step();
		var layer = objects.NewObject("bg", null, 0);
		layer.ImageModel = table.FindImage("room");
		layer.ImageModel = table.FindImage("girl");
		EngineHost.Step();
		Assert.Equal(1, layer.transform.childCount);
		var s = layer.transform.FindChild("girl").GetComponent<SegmentController>();
		Assert.NotNull(s.renderer.material.mainTexture);
		layer.ImageModel = null;
		EngineHost.Step();
		Assert.Equal(0, layer.transform.childCount);
	}
}
