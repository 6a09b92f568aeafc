/*
 * Frees memory, then waits one frame and then the end of the next frame. It plays an opening movie
 * in full screen unless the device check says to skip it, and afterwards loads the Title scene.
 * Input cancels the movie, which is fitted to the screen over a white background.
 */
using UnityEngine;
using System.Collections;

public class PlayMovie : MonoBehaviour {
	// Use this for initialization
	void Start () {
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		StartCoroutine(Play());
	}

	IEnumerator Play()
	{
		yield return null;
		yield return new WaitForEndOfFrame();
		if(!IsBadDevice())
		{
			Handheld.PlayFullScreenMovie("op_low.mp4", Color.white, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
		}

		yield return null;
		yield return new WaitForEndOfFrame();
		Debug.Log("video end");
		System.GC.Collect();
		yield return null;
		Debug.Log("load Title scene");
		Application.LoadLevel("Title");
		yield return null;
	}

	/// <summary>
	/// 再生にかなり困っている端末か？
	/// </summary>
	/// <returns><c>true</c>, if device was badded, <c>false</c> otherwise.</returns>
	bool IsBadDevice()
	{
		//SCL21は動画を再生できない(JapanOnly)
		//SO-05xは１フレーム表示してクラッシュ(NonJP)
		return SystemInfo.graphicsDeviceName == "Mali-400 MP" &&
			(SystemInfo.deviceModel.Contains("Sony") || SystemInfo.deviceModel.Contains("samsung"));
	}
}
