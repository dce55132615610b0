/*
 * Runs the Logo scene and answers its music check with false. It then checks that both sound prefs
 * become 1 and that UI opens after 60 frames.
 */
using UnityEngine;
using Xunit;

public class SplashTests : Start
{
	[Fact]
	public void SplashAsksThePlatformStoresTheSettingAndOpensTheMenu()
	{
		Engine.Load("Logo");
		Type("frames 20", "send Logo MusicControl false");
		Assert.Contains(Engine.Log, l => l.Contains("CheckMusicEnable"));
		Assert.Equal(1, PlayerPrefs.GetInt("MusicIndex"));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundIndex"));
		Assert.Equal("Logo", Engine.Scene);
		Type("frames 40");
		Assert.Equal("UI", Engine.Scene);
	}
}
