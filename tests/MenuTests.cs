using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMenuAfterItsDurationAndNotBefore()
	{
		Play.Load(0);
		float duration = Play.Get<SplashScript>("Splash").SplashDuration;
		Play.Frames((int)(duration * 60) - 1);
		Assert.Equal(0, Application.loadedLevel);
		Play.Frames(1);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Scenes.Get("HomeScreen").GetComponent<HomeScreen>());
	}
}
