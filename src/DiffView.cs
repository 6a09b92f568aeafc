/*
 * Runs a click-through sequence of images named in a list, keeping two stacked textures: the one
 * on show above and the next one below. A click replays the top texture's tween once, and the
 * tween's finish callback destroys that texture, promotes the one below and builds the image two
 * places ahead. Images after the first are loaded when their texture is built and released once
 * passed. After the last image it replays the tweens on the "CGController" object and destroys
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;
using Controller;
using ObjectModel;

public class DiffView : MonoBehaviour {
	[SerializeField]
	GameObject diffTexturePrefab;
	List<string> diffList;
	GameObject mainTextureObj, nextTextureObj;
	int currentIndex;
	bool isStrangeMode;
	bool isClickable = true;

	public void Init(List<string> list) { 
		// diffList must be set before the first GenerateTexture call, because GenerateTexture
		// compares the name against diffList[0].
		diffList = list;

		mainTextureObj = GenerateTexture(list[0]);
		if (list.Count != 1) {
			nextTextureObj = GenerateTexture(list[1]);
			// A lower depth draws underneath, so the upcoming image waits hidden below the current
			// one.
			SetTextureDepth();
		}
	}

	void SetTextureDepth() {
		nextTextureObj.GetComponent<UITexture>().depth = 1;
		mainTextureObj.GetComponent<UITexture>().depth = 2;
	}

	GameObject GenerateTexture(string name) {
		GameObject textureObj;
		Texture2D tex;

		textureObj = NGUITools.AddChild(gameObject, diffTexturePrefab);

		BaseImage img = Singleton<ObjectTable>.Instance.FindImage(name);
		SpriteInterface spriteInterface = img.SpriteInterface;

		//Preload
		if (name != diffList[0]) {
			spriteInterface.SpriteBody.Create();
			Debug.Log("texture load " + name);
		}

		tex = spriteInterface.SpriteBody.Texture;
		textureObj.GetComponent<UITexture>().mainTexture = tex;

		// 1280 / 720 gives 16:9 (1.7777778). A wider image such as 1920x800 (ratio 2.4) is fitted
		// by width to 1280, and a narrower one is fitted by height to 720.
		if (tex.width != 1280 || tex.height != 720) {
			UITexture texture = textureObj.GetComponent<UITexture>();
			texture.MakePixelPerfect();
			if ((float)tex.width / tex.height > 1.7777778f) {
				texture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				texture.width = 1280;
			} else {
				texture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				texture.height = 720;
			}
		}

		textureObj.GetComponent<UITweener>().onFinished.Add(new EventDelegate(FadeIsDoneCallback));

		return textureObj;
	}

	void OnClick() {
		if (isClickable) {
			Utility.ReplayTweenWithGroup(mainTextureObj, 0);
			// Clicks stay blocked until FadeIsDoneCallback runs for the finished tween.
			isClickable = false;
		}
	}

	public void FadeIsDoneCallback() {
		Debug.Log(currentIndex);
		//Unload
		if (currentIndex != 0) {
			// The first image is never loaded by GenerateTexture, so it is not released here.
			Singleton<ObjectTable>.Instance.FindImage(diffList[currentIndex]).SpriteInterface.SpriteBody.Release();
			Debug.Log("texture unload " + diffList[currentIndex]);
		}

		//First texture destroy
		NGUITools.Destroy(mainTextureObj);
		//Assign next texture
		mainTextureObj = nextTextureObj;

		//Generate next texture
		//If next image is last, generate nothing
		if (currentIndex == diffList.Count - 1) {
			// CGController Active
			Utility.ReplayTweenWithGroup(GameObject.Find("CGController"), 0);
			// Diff Destroy
			NGUITools.Destroy(gameObject);
		} else if (currentIndex != (diffList.Count - 2)) {
			//If next image is (last - 1), last image is existed already
			nextTextureObj = GenerateTexture(diffList[currentIndex + 2]);
			// With four images at index 0, this builds image 2 under the newly promoted image 1.
			SetTextureDepth();
		}
	
		currentIndex++;
		isClickable = true;
	}

	void Update() {
		if (isStrangeMode) {
		}
	}
}
