/*
 * Routes NGUI presses that hit no widget to this object, but only while EnableFallThrough is in
 * effect; Start turns it off.
 */
namespace Controller
{
	using UnityEngine;

	public class FallThroughManager : MonoBehaviour
	{
		void Start ()
		{
			DisableFallThrough();
		}
	
		public void EnableFallThrough()
		{
			UICamera.fallThrough = this.gameObject;
			Debug.Log("fallthrough enabled");
		}
		
		public void DisableFallThrough()
		{
			UICamera.fallThrough = null;
			Debug.Log("fallthrough disabled");
		}
		
		void OnPress(bool pressed)
		{
			// Acts on release only, and only when the touch still has a current object.
			if(!pressed && UICamera.currentTouch.current)
			{
				GameObject.Find("SideMenuBaseSprite").GetComponent<SideMenuBar>().OnFallThrough();
			}
		}
	}
}
