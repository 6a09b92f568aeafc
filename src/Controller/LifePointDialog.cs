/*
 * Shows the player's life count and either a daily bonus button or the time left until the next
 * one. The button sends a random bonus score to the server. If the server's time is accepted, it
 * adds that score to life, opens the bonus prefab and passes the same score and index to the cloud
 * panel. OfferOpenFunc maps an offer name to an action that opens the matching screen.
 * OnApplicationFocus tells the server about a resume outside the "Novel" scene.
 */
namespace Controller
{
	using BRALANO;
	using LanmeTia;
	using LanmeTia.Json;
	using System;
	using UnityEngine;
	
	/// <summary>ライフ獲得用のダイアログ制御。テンポラリ直下に生成される。残量が0になったら出現。ライフ画面をタッチにより表示</summary>
	public class LifePointDialog : DialogBase
	{
		public GameObject dailyBonusPrefab;
		/// <summary>
		/// Index 0 is never drawn; FinalScoreIndex picks from 1 to 5.
		/// </summary>
		public readonly int[] scoreArray = {0, 100, 110, 120, 140, 160};

		private int FinalScoreIndex()
		{
			// The namespace is written out because System also defines Random. The int overload
			// excludes the upper bound, so a draw of 3 gives scoreArray[3], which is 120.
			return UnityEngine.Random.Range(1, scoreArray.Length);
		}

		/// <summary>いろいろと表示処理</summary>
		private void Start()
		{
			//現在のプレイヤー残量を示す文字を入力
			UILabel indicator = transform.FindChild("LifeIndicator").GetComponent<UILabel>();
			TimeSpan untilGetDailyBonus;
			int life = SaveManager.Instance.GetCurrentLife();
			indicator.text = life.ToString();

			//デイリーボーナスの獲得状態チェック
			if(SaveManager.Instance.IsLifeGainAvailable())
			{
				//セッティング
				DialogController dc = Singleton<DialogController>.Instance;
				transform.FindChild("GetPointButton_1").GetComponentInChildren<UILabel>().text = "Get the daily bonus";
				Action sendDailyCheckAct = null;
				// It is declared as null first so the lambda can call itself again from the retry
				// choice.
				sendDailyCheckAct = () =>
				{
					int finalScoreIndex = FinalScoreIndex();

					NovelAPI.SendDailyCheck(
					scoreArray[finalScoreIndex],
					(DataDefault s) => {
						// The server's unixtime is checked against the local save. If it is
						// rejected, no life is granted and the player is asked to correct the
						// device time.
						if(SaveManager.Instance.LifeGainUnixTimeValidation(s.unixtime))
						{
							NGUITools.AddChild(Singleton<TempWindowController>.Instance.gameObject, dailyBonusPrefab);
							CloudController c = GameObject.Find("CloudRistrictPanel").GetComponent<CloudController>();
							// The score and index given to the panel are the same ones that were
							// sent and added to life.
							c.GainingPoint = scoreArray[finalScoreIndex];
							c.FinalScoreIndex = finalScoreIndex;
							SaveManager.Instance.GainLife(scoreArray[finalScoreIndex]);
							// Removes this dialog once the bonus has been granted.
							NGUITools.Destroy(gameObject);
						}
						else
						{
							dc.ShowYesDialog(
							"The time of your device is illegal. Please correct it.",
							"OK", dc.JustVanishAct);
							SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.GeneralError);
						}
					},
					(string e) => {
						dc.ShowYesNoDialog(
						"Failed to access the server. Retry?",
						"Yes", () => {dc.JustVanishAct(); sendDailyCheckAct();},
						"No", dc.JustVanishAct);
						SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.NetworkError);
					}
					);
				};

				transform.FindChild("GetPointButton_1").GetComponent<UIButton>().onClick.Add(
					new EventDelegate(() => {
						sendDailyCheckAct();
					})
				);
			}
			else
			{
				untilGetDailyBonus = SaveManager.Instance.TimeSpanToNextDay();
				transform.FindChild("GetPointButton_1").GetComponentInChildren<UILabel>().text
				= new DateTime(0).Add(untilGetDailyBonus).ToString("HH:mm") + " later";
			}
		}
		
		public void ShowPointGetWallDialog()
		{
			OfferOpenFunc("Tapjoy").Invoke();
			this.HideDialogue();
		}
		
		/// <summary>ゲット画面を開くメソッドを渡す</summary>
		public static Action OfferOpenFunc(string offerName)
		{
			DialogController dc = Singleton<DialogController>.Instance;
			// Unknown names return null, so the caller's Invoke would throw. "Payment" returns an
			// action that does nothing.
			switch(offerName)
			{
			case "Tapjoy":
				return () => {
					// The offers screen opens only in the Sent state; the NotSent and Failed
					// states show an explanation instead.
					switch(SaveManager.Instance.tapjoyState)
					{
					case SaveManager.TapjoyConnectInfo.NotSent:
						dc.ShowYesDialog(
						"Offer information and your device is not associated yet. Wait a while...",
						"OK", dc.JustVanishAct);
						break;
					case SaveManager.TapjoyConnectInfo.Failed:
						dc.ShowYesDialog(
						"Associating offer information with your device is failed. Re-launching your device might solve this problem.",
						"OK", dc.JustVanishAct);
						break;
					case SaveManager.TapjoyConnectInfo.Sent:
						TapjoyPlugin.viewOpened += (TapjoyViewType obj) => Debug.Log("tapjoy view opened");
						TapjoyPlugin.viewClosed += (TapjoyViewType v) => Debug.Log("tapjoy view closed");
						TapjoyPlugin.ShowOffers();
						break;
					default: break;
					}
				};
				
			case "Deeplink":
				// Opens a web page whose query carries the novel id, user id and app version.
				return () => Application.OpenURL("https://novel.example/novel/api/webview/deeplink.php?novel_id=" + GeneralConfig.Instance.NovelId.ToString() + "&secret=" + SaveManager.Instance.GetUserId() + "&version=" + GeneralConfig.Instance.Version.ToString());
				
			case "Payment":
				return () => {return;};
			default: return null;
			}
		}

		private void OnApplicationFocus(bool focusFlag)
		{
			// Runs only when focus is gained and the "Novel" scene is not loaded. A successful
			// resume lets presents be shown again, and errors are ignored.
			if(Application.loadedLevelName != "Novel" && focusFlag)
			{
				Debug.Log("Focus");
				NovelAPI.SendResume((DataDefault s) => {
					Singleton<PresentQueue>.Instance.SetCanShowPresent(true, null);
				}, (string e) => {return;});
			}
		}
	}
}
