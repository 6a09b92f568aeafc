using Controller;

namespace ObjectModel
{
	/// <summary>
	/// One element of a Stack image, drawn by its own controller.
	/// </summary>
	public interface Segment
	{
		ImageController CreateObject(BaseImage image, SingleImageController controller);
		void Reserve();
		void Release();
	}
}
