using UnityEngine;
using LanmeTia.Json;
using Controller;
using LanmeTia;

namespace Controller {
	public class GalleryScene : MonoBehaviour
	{
		[SerializeField]
		private GameObject fadeManagerObject;

		void Awake ()
		{
			fadeManagerObject.GetComponent<Title.FadeManager>().StartFadeIn();

			// A 2x2 black texture fills both placeholder masks.
			Texture2D cgTextureDummy = new Texture2D(2, 2, TextureFormat.RGBA32, false);
			cgTextureDummy.SetPixel(0, 0, Color.black);
			cgTextureDummy.SetPixel(0, 1, Color.black);
			cgTextureDummy.SetPixel(1, 0, Color.black);
			cgTextureDummy.SetPixel(1, 1, Color.black);
			cgTextureDummy.Apply();
			GameObject.Find("HideTexture1").GetComponent<UITexture>().mainTexture = cgTextureDummy;
			GameObject.Find("HideTexture2").GetComponent<UITexture>().mainTexture = cgTextureDummy;
		}

		void OnApplicationFocus (bool focusFlag)
		{
			// A resume is reported only when focus is gained and the Novel level is not loaded;
			// on success the queued presents are shown.
			if(Application.loadedLevelName != "Novel" && focusFlag)
			{
				Debug.Log ("Focus");
				NovelAPI.SendResume (
					(DataDefault NovelData) => { 
						Singleton<PresentQueue>.Instance.SetCanShowPresent(true, null);
					},
					(string msg) => {
					}
				);
			}
		}
	}
}
