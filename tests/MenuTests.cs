using PreviewLabs;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void OpeningSavesTheFirstLevelStartsTheMusicOnceAndShowsTheSettings()
	{
		mainMenu menu = Intro.Load();
		Engine.Run(1f);

		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(1, Count("sound ThemeMusic(Clone) theme"));
		Assert.True(menu.arrows[0]);
		Assert.False(menu.arrows[1] || menu.arrows[2] || menu.arrows[3] || GameObject.Find("summer"));
		Assert.Equal("1/20", menu.uchuchchu[0].GetComponent<TextMesh>().text);
		Assert.Same(menu.planet1, menu.planetmain.renderer.sharedMaterial);
		Assert.True(menu.lod_on.renderer.enabled && menu.lan_en.renderer.enabled);
		Assert.False(menu.lod_off.renderer.enabled || menu.lan_uz.renderer.enabled || menu.sound_disable.renderer.enabled);
		Assert.True(menu.secondvideolocker);
		Assert.False(menu.cloudFadeOut);
	}
}
