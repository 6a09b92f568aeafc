/*
 * Exercises asset loading. Start runs LoadPic, which wraps two remote pictures in a MultiPicture
 * and calls Create with a callback that puts the combined texture on this object's material.
 * LoadPic then removes the asset after half a second. LoadAudio downloads a remote clip, creates
 * it only once the download finishes, then plays it.
 */
using UnityEngine;
using System.Collections;
using Asset;

public class Test : MonoBehaviour {

	IEnumerator LoadPic()
	{
		//Load
		var pic = new AssetCounter<MultiPicture>(new MultiPicture());

		pic.Asset.AddPicture(new AssetCounter<TextureInterface>(new Picture(new Vector2(1280,720)), new RemoteLocation("bg13_01s.jpg")));
		pic.Asset.AddPicture(new AssetCounter<TextureInterface>(new Picture(new Vector2(800,600)), new RemoteLocation("ga_sd_01.jpg")));

		Debug.Log("test1");
		pic.Create(()=>
		           {
			Debug.Log("complete");
			renderer.material.mainTexture = pic.Asset.Texture;
		});

		Debug.Log("test3");
		yield return new WaitForSeconds(0.5f);
		pic.Remove();
		Debug.Log("removed");
	}
	
	void LoadAudio()
	{
		var audc = new AssetCounter<Audio>(new Audio(), new RemoteLocation("KOT_0087.mp3"));

		Debug.Log("test1");
		audc.Download(()=>
		              {
			Debug.Log("download");
			audc.Create(()=>{
				Debug.Log("complete");
				audio.clip = audc.Asset.AudioClip;
				audio.Play();
			});
		});
		
		Debug.Log("test3");
	}
	
	IEnumerator Start () {
		return LoadPic();
	}
}
