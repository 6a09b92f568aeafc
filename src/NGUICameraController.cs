/*
 * Raises UIRoot.manualHeight on screens taller than manualWidth:manualHeight, in the editor as
 * well. For example, 1080x1920 against 1280x720 gives rate 3.16 and height 2275.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NGUICameraController : MonoBehaviour{
	public int manualWidth = 1280;
	public int manualHeight = 720;
	
	UIRoot uiRoot;
	
	void Awake(){
		uiRoot = GetComponent<UIRoot>();
	}
	
	void Update(){
		if(!uiRoot || manualWidth <= 0 || manualHeight <= 0){
			return;
		}
		
		int h = manualHeight;
		float rate = (float)(Screen.height * manualWidth) / (Screen.width * manualHeight);
		
		//縦長の場合
		if(rate > 1.0f){
			h = (int)(h * rate);
		}
		
		if(uiRoot.manualHeight != h){
			uiRoot.manualHeight = h;
		}
	}
}
