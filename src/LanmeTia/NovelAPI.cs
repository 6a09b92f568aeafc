/*
 * Wraps each server endpoint of the novel API as a static method that builds form parameters and
 * posts them. Every Send method copies base_params, adds since_id and its own fields, and calls
 * SendPostRequest. SendPostRequest prefixes base_url and hands the decoded reply to checkResult.
 * checkResult queues presents newer than the stored sinceID, then calls the success or error
 * callback. base_params is shared state set by Init or SendStart, so one of those must run before
 * any other Send method.
 */
using LanmeTia.Json;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace LanmeTia
{
    public class NovelAPI
    {
        /// <summary>
        /// Default endpoint root. Init replaces it, and SendPostRequest prepends it to each target
        /// file name.
        /// </summary>
        static string base_url = "http://novel-api.example/novel/api/";
		
		/// <summary>
		/// Set only from the start reply in SendStart; it stays false until that call succeeds.
		/// </summary>
		static bool isSafeMode = false;
		/// <summary>
		/// Common fields (secret, novel_id, version) copied into every request. It is null until
		/// Init or SendStart runs, and copying null throws ArgumentNullException.
		/// </summary>
		static Dictionary<string, string> base_params;

        /// <summary>
        /// Fallback error handler used when a caller passes no onError; it only logs.
        /// </summary>
        public static System.Action<string> onErrorDefault = (message) =>
        {
            Debug.LogError(message);
        };

		/// <summary>
		/// Starts as a no-op. checkPresent uses only whether it is null, so setting it to null
		/// stops present queuing.
		/// </summary>
		public static Action<int> AddPoint = (p) =>
		{

		};

		public static bool IsSafeMode
		{
			get
			{
				return isSafeMode;
			}
		}

		public static DataStart CachedDataStart { get; private set; }
		public static DataPurchase CachedDataPurchase { get; private set; }
		
		#region 通信系
        //通信の部分はNetworkクラスに移動
        //APIごとの機能を書く場所
		static void SendPostRequest<T>(string target, Dictionary<string, string> param, Action<T> onSuccess, Action<string> onError) where T : DataDefault
		{
            // Transport errors go to onError or the default handler. Replies that decode go
            // through checkResult, which also handles server-reported failures.
            Network.SendPostRequest<T>(base_url + target, param, (d) =>
            {
                checkResult<T>(d, onSuccess, onError);
            }, onError !=null ? onError : onErrorDefault);
		}
		
		/// <summary>
		/// Present-id threshold kept in PlayerPrefs and sent as since_id by every Send method.
		/// GetInt yields 0 when the key was never set, so every present then counts as new.
		/// </summary>
		public static int sinceID
		{
			get
			{
				return PlayerPrefs.GetInt("sinceID");
			}
			
			set
			{
				PlayerPrefs.SetInt("sinceID", value);
			}
		}

		/// <summary>
		/// Pushes each present whose id is above sinceID onto the present queue, in reply order;
		/// ids equal to or below it are skipped.
		/// </summary>
		static void checkPresent(IEnumerable<Present> presents)
		{
			if(AddPoint == null) return;

			// Read once so all presents in a reply are compared to the same threshold. For
			// example, sinceID 10 with ids 9, 11 and 12 queues 11 and 12. The stored value is not
			// changed here.
			int id = sinceID;
			foreach(var present in presents)
			{
				if(present.id > id)
				{
					//プレゼントチェック開始
					Singleton<Controller.PresentQueue>.Instance.PushPresent(present);
				}
			}
		}


        /// <summary>
        /// チェック済み、DataDefaultのresultを返す
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="onSuccess">On success.</param>
        /// <param name="onError">On error.</param>
        static bool checkResult<T>(T data, Action<T> onSuccess, Action<string> onError) where T : DataDefault
        {
			// A null reply calls neither callback and counts as a failure.
			if(data == null)
				return false;

			// On success, presents are queued before onSuccess runs, so the callback runs with the
			// queue already filled.
			if(data.result)
			{
				if(data.present != null)
				{
					checkPresent(data.present);
				}
				
				if(onSuccess != null)
				{
					onSuccess(data);
				}
			}
			else
			{
				if(onError != null)
				{
					// The server's error text goes to the caller's handler, or to onErrorDefault
					// when none was given.
					onError(data.error);
				}
				else
				{
                    onErrorDefault(data.error);
				}
			}

            // SendPostRequest ignores this flag; callers learn the outcome only through the
            // callbacks.
            return data.result;
        }

#endregion

		#region APIs

		//接続先と端末識別IDを設定（startより前のAPIにも要る）
		public static void Init(string apiBaseUrl, string userId, string novelId, int version)
		{
			// Replaces the shared fields outright. SendStart later rebuilds them from its own
			// arguments, overriding these values.
			base_url = apiBaseUrl;
			base_params = new Dictionary<string, string>();
			base_params.Add("secret", userId);
			base_params.Add("novel_id", novelId);
			base_params.Add("version", version.ToString());
		}

		/*
hardware&since_id=1発送

		result=success&present[]=1&present[]=1&present[]=1&present[]=1&present[]=2&present[]=1&present[]=1
		//*/
		public static void SendHardwareInformation(System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			// Reports the display's current resolution, separately from the window size sent as
			// width and height.
			string current_resolution = Screen.currentResolution.width + "x" + Screen.currentResolution.height;
			string resolutions = string.Empty;
			// Joins every supported resolution with commas, adding a comma only once the string is
			// non-empty. For example, 800x600 then 1280x720 gives "800x600,1280x720".
			foreach(Resolution r in Screen.resolutions)
			{
				if(!string.IsNullOrEmpty(resolutions))
				{
					resolutions += ",";
				}
				resolutions += r.width + "x" + r.height;
			}
			
			// The int cast truncates the float DPI, so 326.6 is sent as "326".
			string dpi = ((int)Screen.dpi).ToString();
			
			// Copying keeps request-specific keys out of the shared dictionary. Add throws on a
			// duplicate key, so no key added here may reuse secret, novel_id or version.
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			param.Add("dpi", dpi);
			param.Add("current_resolution", current_resolution);
			
			param.Add("resolutions", resolutions );
			param.Add("width", Screen.width.ToString());
			param.Add("height", Screen.height.ToString());
			
			param.Add("device_model", SystemInfo.deviceModel);
			param.Add("device_name", SystemInfo.deviceName);
			param.Add("device_type", SystemInfo.deviceType.ToString());
			
			param.Add("graphics_device_id", SystemInfo.graphicsDeviceID.ToString());
			
			param.Add("graphics_device_name", SystemInfo.graphicsDeviceName);
			param.Add("graphics_device_vendor", SystemInfo.graphicsDeviceVendor);
			param.Add("graphics_device_vendor_id", SystemInfo.graphicsDeviceVendorID.ToString());
			
			param.Add("graphics_device_version", SystemInfo.graphicsDeviceVersion);
			param.Add("graphics_memory_size", SystemInfo.graphicsMemorySize.ToString());
			param.Add("graphics_pixel_fillrate", SystemInfo.graphicsPixelFillrate.ToString());
			
			param.Add("graphics_shader_level", SystemInfo.graphicsShaderLevel.ToString());
			param.Add("npot_support", SystemInfo.npotSupport.ToString());
			param.Add("operating_system", SystemInfo.operatingSystem);
			
			param.Add("processor_count", SystemInfo.processorCount.ToString());
			param.Add("processor_type", SystemInfo.processorType);
			param.Add("supported_render_target_count", SystemInfo.supportedRenderTargetCount.ToString());
			
			param.Add("supports_3d_textures", SystemInfo.supports3DTextures.ToString());
			param.Add("supports_accelerometer", SystemInfo.supportsAccelerometer.ToString());
			param.Add("supports_computer_shaders", SystemInfo.supportsComputeShaders.ToString());
			
			param.Add("supports_gyroscope", SystemInfo.supportsGyroscope.ToString());
			param.Add("supports_image_effects", SystemInfo.supportsImageEffects.ToString());
			param.Add("supports_instancing", SystemInfo.supportsInstancing.ToString());
			
			param.Add("supports_location_service", SystemInfo.supportsLocationService.ToString());
			
			param.Add("supports_render_textures", SystemInfo.supportsRenderTextures.ToString());
			param.Add("supports_render_to_cubemap", SystemInfo.supportsRenderToCubemap.ToString());
			param.Add("supports_shadows", SystemInfo.supportsShadows.ToString());
			param.Add("supports_stencil", SystemInfo.supportsStencil.ToString());
			param.Add("supports_vibration", SystemInfo.supportsVibration.ToString());
			param.Add("system_memory_size", SystemInfo.systemMemorySize.ToString());
			
			// Every value is sent as a string; booleans go through ToString and become True or
			// False.
			SendPostRequest<DataDefault> ("api_hardware.php", param, onSuccess, onError);
		}

		/*
id&since_id=10
		result=success&present[]=1
		//*/
		public static void SendNotificationID(string notificationID, System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			param.Add("device_id", notificationID);
			SendPostRequest<DataDefault> ("api_device_id.php", param, onSuccess, onError);
		}

		/*
start&since_id=10&secret=deviceID&os=Android&version=1.00&os=iOS、Android&language=ja
		result=success&safe=safe&server_time=2013-4-2%2011:50:52&present[]=1&present[]=1&present[]=1
		//*/
		public static void SendStart(string deviceID, string novelID, string version, string os, string lang, System.Action<DataStart> onSuccess, System.Action<string> onError)
		{
			//GUIDおよびゲームのバージョンはstart専用
			base_params = new Dictionary<string, string>();
			// These replace whatever Init set, and all later requests copy them, so the device id
			// and version given to start are the ones every following call sends.
			base_params.Add("secret", deviceID);
			base_params.Add("novel_id", novelID);
			base_params.Add("version", version);

			//本来これはsinceIDさんの機能・・
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			param.Add("os", os);
			param.Add("language", lang);

			// Safe mode and the start data are cached before onSuccess runs. onSuccess is called
			// without a null check, so it must not be null.
			Action<DataStart> onAfterDecode = (s) =>
			{
				isSafeMode = s.safe_mode;
				CachedDataStart = s;
				onSuccess(s);
			};
			SendPostRequest<DataStart> ("api_start.php", param, onAfterDecode , onError);
		}

		/*
read&since_id=1&point=10&secret=端末識別ID&scenario_id=101
		result=success&present[]=1&present[]=1&present[]=1
		//*/
		public static void SendRead(string scenarioID, System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			// point carries the current life value read from SaveManager at the moment of the
			// call.
			param.Add("point", SaveManager.Instance.GetCurrentLife().ToString());
			param.Add("since_id", sinceID.ToString());
			param.Add("scenario_id", scenarioID);
			SendPostRequest<DataDefault> ("api_read.php", param, onSuccess, onError);
		}
		
		/*
daily_check&since_id&secret=端末識別ID&point=10
		result=success&point=2&continue=3&present[]=1
		//*/
		public static void SendDailyCheck(int gainingPoint, System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			param.Add("point", gainingPoint.ToString());
			SendPostRequest<DataDefault> ("api_daily_check.php", param, onSuccess, onError);
		}
		
		/*
daily_register&since_id=1&secret=端末識別ID&point=2
		result=success&present[]=1
		//*/
		public static void SendDailyRegister(int point, System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			param.Add("point", point.ToString());
			SendPostRequest<DataDefault> ("api_daily_register.php", param, onSuccess, onError);
		}
		
		/*
purchase&since_id&restore=0&secret=デバイスID&item_id=100
		result=success&present[]=1
		//*/
		public static void SendPurchase (string item_id, int restore, string token, string signature, System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			param.Add("item_id", item_id);
			// restore is sent as its integer text, so 0 becomes "0".
			param.Add("restore", restore.ToString());
			param.Add("token", token);
			param.Add("signature", signature);
			SendPostRequest<DataDefault> ("api_purchase.php", param, onSuccess, onError);
		}

		//課金アイテム一覧
		public static void SendPurchaseList (System.Action<DataPurchase> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			// The purchase list is cached before onSuccess runs, and here too onSuccess must not
			// be null.
			Action<DataPurchase> onAfterDecode = (s) =>
			{
				CachedDataPurchase = s;
				onSuccess(s);
			};
			SendPostRequest<DataPurchase> ("api_purchase_list.php", param, onAfterDecode, onError);
		}
		
		/*
contact&since_id&secret=端末識別ID&email=aa@ss&body=hogehogehogehogehoget
		result=success&present[]=1&present[]=1&present[]=1
		//*/
		public static void SendContact (string email, string body, System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			param.Add("email", email);
			param.Add("body", body);
			SendPostRequest<DataDefault> ("api_contact.php", param, onSuccess, onError);
		}
		
		/*
profile&since_id100&icon_file=icon1.jpg&secret=端末識別ID&player_name=iconname&system_name=sysnameo
		result=success&present[]=1
		//*/
		public static void SendProfile (string icon_file, string player_name, string system_name, System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			param.Add("icon_file", icon_file);
			param.Add("player_name", player_name);
			param.Add("system_name", system_name);
			SendPostRequest<DataDefault> ("api_profile.php", param, onSuccess, onError);
		}

		/*
resume&since_id100&secret=端末識別ID
		result=success&present[]=1
		//*/
		public static void SendResume (System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			SendPostRequest<DataDefault> ("api_resume.php", param, onSuccess, onError);
		}
		
		//SNSレビュー
		//Appアクセス(已投稿)
		/*
reviewed&since_id10&secret=端末識別ID
		result=success&present[]=1
		//*/
		public static void SendReviewed (System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			SendPostRequest<DataDefault> ("api_reviewed.php", param, onSuccess, onError);
		}
		
		//Web設置ページ(不許可)
		/*
review_denied&since_id1&secret=端末識別ID
		result=success&present[]=1
		//*/
		public static void SendReviewDenied (System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			SendPostRequest<DataDefault> ("api_review_denied.php", param, onSuccess, onError);
		}
		
		//Web設置ページ(キャンセル)
		/*
review_canceled&since_id1&secret=端末識別ID
		result=success&present[]=1
		//*/
		public static void SendReviewCanceled (System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			SendPostRequest<DataDefault> ("api_review_canceled.php", param, onSuccess, onError);
		}
		
		/*
message_send&since_id1000&secret=端末識別ID&to_name=名前&icon_file=アイコンファイル名&sound_file=サウンドファイル名&name=キャラクター名&message=アプリ内通知してくる子は許さない
		result=success&present[]=1
		//*/
		public static void SendMessage (string to_name, string icon_file, string sound_file, string name, string message, System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			param.Add("to_name", to_name);
			param.Add("icon_file", icon_file);
			param.Add("sound_file", sound_file);
			param.Add("name", name);
			param.Add("message", message);
			SendPostRequest<DataDefault> ("api_message_send.php", param, onSuccess, onError);
		}
		
		//ギャラリー確認（達成率43.2%）
		//since_id100&secret=端末識別ID
		//result=success&present[]=1
		public static void SendCheckGallary (System.Action<DataSpecial> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			// This call decodes the reply as DataSpecial, which checkResult still handles through
			// its DataDefault fields.
			SendPostRequest<DataSpecial> ("api_special.php", param, onSuccess, onError);
		}
		
		//アプリ内通知設定
		/*
timer&since_id30&secret=端末識別ID&unix=1410756606
		result=success&present[]=1
		//*/
		public static void SendTimerSetting (string unixtime, System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			// The time string is passed through unchanged, so the caller must supply it already
			// formatted.
			param.Add("unix", unixtime);
			SendPostRequest<DataDefault> ("api_timer.php", param, onSuccess, onError);
		}
		
		//プッシュ通知設定
		/*
setting&since_id10&secret=端末識別ID&on=1
		result=success&present[]=1
		//*/
		public static void SendPushEnable (bool isEnable, System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			// The flag is sent as "1" or "0" rather than as True or False.
			param.Add("on", isEnable ? "1" : "0");
			SendPostRequest<DataDefault> ("api_setting.php", param, onSuccess, onError);
		}
		
		public static void SendEvent (System.Action<DataDefault> onSuccess, System.Action<string> onError)
		{
			Dictionary<string, string> param = new Dictionary<string, string>(base_params);
			param.Add("since_id", sinceID.ToString());
			// The event id is fixed at "1"; callers cannot choose it.
			param.Add("event_id", "1");
			SendPostRequest<DataDefault> ("api_event.php", param, onSuccess, onError);
		}
		#endregion

	}

}
