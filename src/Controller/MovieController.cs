/*
 * Shows a movie through a material loaded by name from Resources under Textures/Movie/Materials,
 * placed and scaled from the image and movie models the same way as the other movie controller.
 * Setting Color and calling Render do nothing.
 */
using UnityEngine;

namespace Controller
{
/**
 * Unity純動画コントローラ
 * */
public class MovieController : ImageController
{
	public override Color Color { set {} }
	
	public override bool Enable {
		set { renderer.enabled = value; }
	}

	public override void Render() {}
	
	public void Create(ObjectModel.BaseImage image, ObjectModel.Movie movie)
	{
		transform.localPosition = Vector3.zero;
		Name = image.Key;
        Offset = image.Offset;
		Position = movie.Position;
		Scale = Vector3.Scale(image.Scale, movie.Size);
		renderer.material = Resources.Load("Textures/Movie/Materials/" + movie.Src) as Material;
    }

	private void Start()
	{
	}
}

}
