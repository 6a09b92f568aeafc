/*
 * Sets the camera viewport once in Awake so the main area keeps its aspect ratio on any screen,
 * centered between margins, and then disables itself.
 */
using UnityEngine;

namespace Controller
{
public class CameraController : MonoBehaviour
{
	// メインゲーム画面のサイズ
	public float width;
	public float height;

	// ゲーム上(本来の)の画面サイズ
	public float gameWidth;
	public float gameHeight;

	void Awake()
	{
		var cam = gameObject.GetComponent<Camera>();

		float baseRatio = width / height;
		float screenRatio = (float)Screen.width / Screen.height;

		float w, h, x, y;

		if (baseRatio < screenRatio)
		{
			// 左右に余白がある
			w = width * Screen.height / (Screen.width * gameHeight);
			h = height / gameHeight;
		}
		else
		{
			// 上下に余白がある
			w = width / gameWidth;
			h = Screen.width * height / (gameWidth * Screen.height);
		}
		// Example: width 1280, height 720 and gameHeight 720 on a 2400x1080 screen give w = 0.8
		// and h = 1, so x = 0.1.
		x = (1 - w) * 0.5f;
		y = (1 - h) * 0.5f;

		cam.rect = new Rect(x, y, w, h);

		this.enabled = false;
	}
}

}
