/*
 * Gives a picture image's SpriteBody to whatever draws it.
 */
namespace ObjectModel
{
	public interface SpriteInterface
	{
		SpriteBody SpriteBody { get; }
	}
}
