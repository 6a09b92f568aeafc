using UnityEngine;

namespace ObjectModel
{
	/// <summary>
	/// A shared texture with its pixel size and pivot; Create and Release count its users.
	/// </summary>
	public interface SpriteBody
	{
		Texture2D Texture { get; }
		Vector2 Size { get; }
		Vector2 Pivot { get; }
		void Create();
		void Release();
	}
}
