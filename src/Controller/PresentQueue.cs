/*
 * Queues presents, ignoring any whose id is already queued, and shows them one dialog at a time.
 * Each shown present adds its points through SaveManager, advances NovelAPI.sinceID and leaves the
 * queue. Pressing OK shows the next present, and once the queue is empty the stored callback runs
 * once and is cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LanmeTia;
using LanmeTia.Json;
using System.Linq;
using Controller;

public delegate void PresentDoneCallback();

namespace Controller {
	public class PresentQueue : MonoBehaviour {

		PresentDoneCallback callback;
		bool canShowPresent;

		List<LanmeTia.Json.Present> presentList;

		void Awake () {
			presentList = new List<LanmeTia.Json.Present> ();
		}
		
		public void PushPresent (LanmeTia.Json.Present present) {
			if( presentList.Where (t => t.id == present.id).Count () == 0) {
				// まだキューの中にプレゼントが存在しなければ
				Debug.Log ("New Present Arrival: " + present.body);
				presentList.Add (present);
			} 
		}

		/// <summary>
		/// Passing false does nothing; passing true stores the callback and starts showing at once.
		/// </summary>
		public void SetCanShowPresent (bool isEnable, PresentDoneCallback callbackFunc) {
			if (isEnable) {
				callback = callbackFunc;
				ShowPresent ();
			}
		}

		public void ShowPresent () {
			Debug.Log ("Present Show:" + presentList.Count);
			if ( presentList.Count == 0 ) {
				if (callback != null) {
					callback ();
				}
				// プレゼントがないので，終わり
				callback = null;
				canShowPresent = false;
			} else  {
				canShowPresent = true;
				Present present = presentList[0];
				
				// 1.加算 2.IDアップ 3.ダイアログ登録 4.プレゼントを削除
				SaveManager.Instance.GainLifeWithoutLifeGainUpdate (present.point); // 1.
				if( NovelAPI.sinceID < present.id) {
					NovelAPI.sinceID = present.id; // 2.
				}
				// Removal comes before the dialog so its OK handler sees the remaining count: zero
				// means this was the last present, and the screen is deactivated.
				presentList.Remove (present); // 4.

				Singleton<DialogController>.Instance.ShowYesDialog(present.body, "OK", () => {
					if( presentList.Count == 0 ) {
						Singleton<DialogController>.Instance.DeactiveScreen();
					}
					Singleton<DialogController>.Instance.HideAndVanishDialog();
					
					ShowPresent();
				}) ; // 3.

				SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.GotPoint);
			}

		}
	}
}
