// Local-notification device stand-in: keeps the one alarm registered and logs what is registered and removed (no notification is shown).
using System;

public class Alarm
{
	public static Alarm Instance { get; } = new Alarm();

	// The registered alarm; Time is null when none is.
	public DateTime? Time { get; private set; }
	public string Message { get; private set; }
	public string SoundFile { get; private set; }

	public void Register(DateTime time, string title, string message, string subMessage, string soundFile)
	{
		Time = time;
		Message = message;
		SoundFile = soundFile;
		UnityEngine.Debug.Log("Alarm registered: " + time.ToString("yyyy-MM-dd HH:mm") + " \"" + message + "\" " + soundFile);
	}

	public void UnRegister()
	{
		Time = null;
		Message = SoundFile = null;
		UnityEngine.Debug.Log("Alarm removed");
	}
}
