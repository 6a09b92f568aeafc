using UnityEngine;

namespace Title
{
	/// <summary>
	/// Dialog with the news that the start call of the title brought.
	/// </summary>
	public class NewsPanel : Controller.DialogBase
	{
		public void SetNews(string news)
		{
			GetComponentInChildren<UILabel>().text = news;
		}
	}
}
