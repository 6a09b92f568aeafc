// Engine stand-in: a camera holding its settings; Render draws nothing.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float depth { get; set; }
		public float orthographicSize { get; set; } = 5;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture { get; set; }
		public void Render() { }
	}
}
