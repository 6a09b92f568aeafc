using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Xunit;

// The album: an image of the gallery shown in the story unlocks its CG variant or movie, and the unlocks are stored.
public class GalleryTests
{
	[Fact]
	public void ShownGalleryImagesUnlockTheirAlbumEntries()
	{
		EngineHost.Reset();
		var album = AlbumManager.Instance;
		album.InitUnlockedCGList();
		album.UnlockedMovies = new List<int>();
		var doc = new XmlDocument();
		doc.LoadXml("<collection><gallery>"
			+ "<imagearray thumbnail='kot'><image object='Gallery_KOT_00' image='001'/><image object='Gallery_KOT_00' image='002'/></imagearray>"
			+ "<imagearray thumbnail='age'><image object='Gallery_AGE_01' image='001'/></imagearray>"
			+ "<movie object='Opening' image='op'/></gallery></collection>");
		new Extra.Collection.Gallery(doc.GetElementsByTagName("gallery")[0]).Register();

		Assert.False(album.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, 0, string.Empty));
		Extra.Collection.Gallery.Unlock("Gallery_KOT_00", "002");
		Extra.Collection.Gallery.Unlock("room", "001");
		Extra.Collection.Gallery.Unlock("Gallery_KOT_00", "002");
		// One variant opens the CG in the grid; the viewer shows only the variants seen.
		Assert.True(album.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, 0, string.Empty));
		Assert.True(album.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, 0, "Gallery_KOT_00:002"));
		Assert.False(album.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, 0, "Gallery_KOT_00:001"));
		Assert.False(album.IsUnlocked(AlbumManager.AlbumUnlockTypeCGKey, 1, string.Empty));
		Extra.Collection.Gallery.Unlock("Opening", "op");
		Assert.True(album.IsUnlocked(AlbumManager.AlbumUnlockTypeMovieKey, 0, null));

		new SaveManager();
		Assert.Equal(new[] { "0 Gallery_KOT_00:002" }, album.UnlockedCgs);
		Assert.Equal(new[] { 0 }, album.UnlockedMovies);
	}
}
