using UnityEngine;

public enum SystemSoundsEnum
{
	Splash,
	OpenCGTab,
	OpenMovieTab,
	OpenCGView,
	CloseCGView,
	OpenCredit,
	Load,
	Overwrite,
	GotPoint,
	DailyBonusStart,
	GeneralError,
	NetworkError,
	EnterEnding,
	ReturnTitleFromEnding,
	ReturnTitleFromNovel,
}

/// <summary>
/// Plays the system sound effects through GUISound, each from the clip "SystemSounds/" + its name.
/// </summary>
public class SystemSounds
{
	private static readonly SystemSounds instance = new SystemSounds();

	public static SystemSounds Instance
	{
		get { return instance; }
	}

	public void PlaySystemSound(SystemSoundsEnum sound)
	{
		Singleton<Controller.GUISound>.Instance.PlayGeneralSE(Resources.Load<AudioClip>("SystemSounds/" + sound));
	}
}
