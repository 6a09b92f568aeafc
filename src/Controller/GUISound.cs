/*
 * Keeps one persistent GUI sound object across scene loads and plays effects through its child
 * AudioSources. Each play looks up a named child and applies the configured effect volume first.
 */
namespace Controller
{
	using UnityEngine;
	
	/// <summary>
	/// 名前のとおりGUIのサウンド制御を司る。
	/// SEがPauseしても鳴っているように細工をしたり、ボリュームをまとめて設定できるようにしたり。
	/// 他とは違ってシングルトンを用いない。
	/// </summary>
	public class GUISound : MonoBehaviour
	{
		/// <summary>SE再生時デバイス内に含まれる同名オブジェクトとは絶対に被らない、固有の名前を指定せねばならぬ</summary>
		public static readonly string PressSoundObjectName = "UIAudiosys01";
		/// <summary>
		/// These are names of child objects holding AudioSources; PlayGeneralSE uses the general
		/// one.
		/// </summary>
		public static readonly string ClickSoundObjectName = "UIAudiosys03";
		public static readonly string GeneralSoundObjectName = "GeneralAudio";
	
		private void Awake()
		{
			//一つしか無い時はそのままAwakeさせる。
			if(GameObject.Find("GUISound_Single") != null && GameObject.Find("GUISound_Single") != this.gameObject)
			{
				NGUITools.Destroy(this.gameObject);
				return;
			}
			gameObject.name = "GUISound_Single";
		
			DontDestroyOnLoad(this.gameObject);

			//デバイスAudioSourceのボリューム値を調整する
			foreach(AudioSource seCom in GetComponentsInChildren<AudioSource>())
			seCom.volume = Singleton<ConfigCenter>.Instance.SeVolume;
		}

		/// <summary>名前で指定したボタン用デバイスを見つけ、音声を再生する。ボタン用のデバイス型にする、名前を絶対に被らないモノにする</summary>
		public void PlayGUISE(string objectName)
		{
			// A child with this name and an AudioSource must exist, or this line throws.
			AudioSource buttonSE = transform.FindChild(objectName).audio;
			buttonSE.volume = Singleton<ConfigCenter>.Instance.SeVolume;
			buttonSE.Play();
		}

		/// <summary>デバイスに設定されたオーディオクリップを再生する</summary>
		public void PlayGeneralSE(AudioClip audioClip)
		{
			Debug.Log("Play sound: " + audioClip.name);
			AudioSource seCom = transform.FindChild(GeneralSoundObjectName).audio;
			// All general effects share one source, so a new call replaces the clip of any sound
			// that is still playing.
			seCom.clip = audioClip;
			seCom.volume = Singleton<ConfigCenter>.Instance.SeVolume;
			seCom.Play();
		}
	}
}
