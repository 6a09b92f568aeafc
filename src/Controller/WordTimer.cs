using UnityEngine;

namespace Controller
{
	/// <summary>
	/// Auto play: once a message is shown in full, moves on after a wait that the auto-play speed of
	/// ConfigCenter shortens (maxWait at speed 0, none at 1).
	/// </summary>
	public class WordTimer : MonoBehaviour
	{
		[SerializeField]
		float maxWait = 4f;

		bool autoPlay;
		float counter = -1f;

		public bool AutoPlay
		{
			get { return autoPlay; }
			set
			{
				autoPlay = value;
				if (value)
					Singleton<MessageWindowController>.Instance.ShowAuto();
				else
					Singleton<MessageWindowController>.Instance.HideAuto();
			}
		}

		// The message being shown is complete.
		public void StartTimer()
		{
			counter = 0f;
		}

		public void StopTimer()
		{
			counter = -1f;
		}

		void Start()
		{
			AutoPlay = autoPlay;
		}

		void Update()
		{
			if (!autoPlay || counter < 0f)
				return;
			counter += Time.deltaTime;
			if (counter >= maxWait * (1f - Singleton<ConfigCenter>.Instance.AutoPlaySpeed)) {
				counter = -1f;
				Singleton<MainThreadController>.Instance.OnProceed(Vector2.zero);
			}
		}
	}
}
