/*
 * Plays a movie through the MobileMovieTexture on the same game object: Create places and scales
 * it from the image and movie models, sets the source path with an .ogg extension and chooses
 * endless or single play, and playback starts in Start. Setting Color has no effect.
 */
using UnityEngine;

namespace Controller
{
public class MobileMovieController : ImageController
{
	MMT.MobileMovieTexture movie;

	public override Color Color { set {} }

	public override bool Enable {
		set { renderer.enabled = value; }
	}
	
	public override void Render() {}
	
	/**
	 * 画像要素を設定
	 * 必ずInstantiateして呼び出すこと
	 **/
	public void Create(ObjectModel.BaseImage image, ObjectModel.Movie movie)
	{
		transform.localPosition = Vector3.zero;
		Name = image.Key;
        Offset = image.Offset;
		Position = movie.Position;
		// Scale is the component-wise product of the image scale and the movie size.
		Scale = Vector3.Scale(image.Scale, movie.Size);
		this.movie.Path = movie.Src + ".ogg";
		this.movie.LoopCount = movie.Repeat ? -1 : 0;
    }

	private void Awake()
	{ 
		movie = GetComponent<MMT.MobileMovieTexture>();
	}

	private void Start()
	{
		movie.Play();
	}
}
}
