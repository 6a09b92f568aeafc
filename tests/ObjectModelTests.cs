/*
 * Builds images from XML with ImageFactory, checking the class each element name yields and that
 * an unknown name throws UnityException. It then walks the shipped objects data, reserving and
 * releasing each image, and checks the style table it leaves loaded. A graphic set is reserved so
 * its combined texture can be inspected, then released.
 */
using System.Collections.Generic;
using System.Xml;
using ObjectModel;
using Style;
using UnityEngine;
using Xunit;

public class ObjectModelTests
{
	/// <summary>
	/// Parses a fragment and returns its root element, the form CreateImage takes.
	/// </summary>
	static XmlNode Node(string xml)
	{
		var doc = new XmlDocument();
		doc.LoadXml(xml);
		return doc.DocumentElement;
	}

	[Fact]
	public void ImageFactoryBuildsEachKindAndTheShippedDataLoads()
	{
		EngineHost.Reset();
		// An image element holding both a graphic and a movie comes back as a Stack.
		Assert.IsType<Stack>(ImageFactory.CreateImage(Node("<image key='a'><graphic atlas='resource:bg' sprite='room'/><movie src='m' sizex='4' sizey='4'/></image>")));
		Assert.IsType<GraphicSet>(ImageFactory.CreateImage(Node("<graphicset key='b'><graphic atlas='resource:bg' sprite='room'/></graphicset>")));
		Assert.IsType<Patchery>(ImageFactory.CreateImage(Node("<patchery key='c' sizex='8' sizey='8' offset='1'><graphic atlas='resource:bg' sprite='room'/></patchery>")));
		var g = "<graphic atlas='resource:bg' sprite='room'/>";
		Assert.IsType<TilePicture4>(ImageFactory.CreateImage(Node("<tilepicture4 key='d' tilex1='1' tiley1='1' tilex2='2' tiley2='2' tilex3='3' tiley3='3'>" + g + g + g + g + "</tilepicture4>")));
		Assert.Throws<UnityException>(() => ImageFactory.CreateImage(Node("<picture key='e'/>")));

		var doc = new XmlDocument();
		doc.LoadXml(Resources.Load<TextAsset>("Objects/objects").text);
		var keys = new List<string>();
		// The document's last child is its root element, whose children are each one image
		// definition.
		foreach (XmlNode n in doc.LastChild)
		{
			BaseImage image = ImageFactory.CreateImage(n);
			image.Reserve();
			image.Release();
			keys.Add(image.Key);
		}
		Assert.Equal(new[] { "room", "street", "girl", "boy" }, keys);
		Assert.Equal(3, Singleton<StyleTable>.Instance.FindSelect("default").Options.Count);
		Assert.NotNull(Singleton<StyleTable>.Instance.FindMessage("default").Speaker);
	}

	[Fact]
	public void GraphicSetDrawsItsGraphicsIntoOneTexture()
	{
		EngineHost.Reset();
		var set = ImageFactory.CreateImage(Node("<graphicset key='pair'><!-- a pair --><graphic atlas='resource:chara' sprite='girl' x='-2'/><graphic atlas='resource:chara' sprite='boy' x='2'/></graphicset>"));
		set.Reserve();
		SpriteBody body = set.SpriteInterface.SpriteBody;
		// The girl at x -2 and the boy at x 2 are drawn into a single 8 by 4 texture with a zero
		// pivot; the corner pixels (0,0) and (7,3) take the girl's and the boy's colours.
		Assert.Equal(new Vector2(8, 4), body.Size);
		Assert.Equal(Vector2.zero, body.Pivot);
		Assert.True(body.Texture.GetPixel(0, 0) == (Color)new Color32(240, 160, 200, 255));
		Assert.True(body.Texture.GetPixel(7, 3) == (Color)new Color32(150, 200, 240, 255));
		set.Release();
		// Release drops the combined texture, so the body held from before reads null.
		Assert.Null(body.Texture);
	}
}
