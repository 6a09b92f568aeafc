using System.Reflection;
using Controller;
using Helper;
using UnityEngine;
using Xunit;

public class TmpText
{
	static void Set(object o, string f, object v) { o.GetType().GetField(f, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(o, v); }

	[Fact]
	public void Lines()
	{
		EngineHost.Reset();
		var fmGo = new GameObject("FM"); fmGo.SetActive(false);
		var fm = fmGo.AddComponent<FontManager>();
		Set(fm, "xmls", new System.Collections.Generic.List<TextAsset> { Resources.Load<TextAsset>("Font/charsets") });
		Set(fm, "fontMaterial", Resources.Load<Material>("Materials/Font"));
		fmGo.SetActive(true);
		var line = EngineHost.CreatePrefab("Line"); line.AddComponent<TextMesh>(); line.AddComponent<Renderer>(); line.AddComponent<CharactersController>();
		var tlGo = new GameObject("TL"); tlGo.SetActive(false);
		var tl = tlGo.AddComponent<TextLinesController>();
		Set(tl, "linePrefab", line);
		tlGo.SetActive(true);
		tl.CharacterSet = fm.FindCharSet();
		tl.lineWidth = 100;
		foreach (var c in "abcdefghij") tl.Add(c);
		tl.BreakLine();
		tl.Add('x');
		EngineHost.Step();
		Assert.Equal(4, tl.transform.childCount);
		var texts = new System.Collections.Generic.List<string>();
		foreach (Transform t in tl.transform) texts.Add(t.GetComponent<CharactersController>().Text);
		Assert.Equal(new[] { "abcdefg", "hij", "x", "" }.Length, texts.Count);
		System.Console.WriteLine(string.Join("|", texts));
		tl.Clear();
		EngineHost.Step();
		Assert.Equal(0, tl.transform.childCount);
	}
}
