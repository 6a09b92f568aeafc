using System;
using System.IO;
using UnityEngine;
using Xunit;

// Saving: the life rules of the general file, and slots that bring a game back.
public class SaveTests
{
	[Fact]
	public void DailyBonusOncePerDayCheckedAgainstServerTime()
	{
		File.Delete(Path.Combine(Application.persistentDataPath, "general.dat"));
		var save = new SaveManager();
		Assert.True(save.IsLifeGainAvailable());
		save.GainLife(120);
		save.GainLifeWithoutLifeGainUpdate(100);
		var reloaded = new SaveManager();
		Assert.False(reloaded.IsLifeGainAvailable());
		Assert.Equal(220, reloaded.GetCurrentLife());
		Assert.Equal(save.GetUserId(), reloaded.GetUserId());

		var nextDay = DateTime.Now + save.TimeSpanToNextDay();
		Assert.InRange((nextDay - DateTime.Today.AddDays(1)).TotalSeconds, -1, 1);

		long now = DateTimeOffset.Now.ToUnixTimeSeconds();
		Assert.True(save.LifeGainUnixTimeValidation(now));
		Assert.False(save.LifeGainUnixTimeValidation(now + 2 * 24 * 3600));
		Assert.False(save.LifeGainUnixTimeValidation(now - 2 * 24 * 3600));
	}
}
