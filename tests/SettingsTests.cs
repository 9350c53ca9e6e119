/*
 * Checks the sound switch on the settings screen, the water tiles' reports of rendering cameras
 * and the camera's clear-flag log after loading.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest
{
	[Fact]
	public void TheSwitchClickedTwiceTurnsOnThenOffAndStoresEachState()
	{
		Load();
		MainMenuManager.LoadScreen("08Setting");
		OnOffProperties sound = Get<OnOffProperties>("SoundSwitch");
		// The first click turns sound off and stores 1 under Setting0, and the second turns it on
		// and stores 0. Reading with a -1 default shows that the key holds 0 rather than being
		// absent.
		sound.OnClick();
		Assert.True(sound.Off.activeSelf);
		Assert.False(sound.On.activeSelf);
		Assert.Same(sound.OffScript, sound.Btn2Instance.SlideScript);
		Assert.Equal(1, PlayerPrefs.GetInt("Setting0"));
		sound.OnClick();
		Assert.True(sound.On.activeSelf);
		Assert.False(sound.Off.activeSelf);
		Assert.Same(sound.OnScript, sound.Btn2Instance.SlideScript);
		Assert.Equal(0, PlayerPrefs.GetInt("Setting0", -1));
	}

	[Fact]
	public void AWaterTileReportsEachCameraToItsParentOrElseItself()
	{
		Load(0.1f);
		// This tile has no parent, so the test expects it to report to its own water components.
		// The scene's WaterTile reports to the Water object instead.
		GameObject lone = new GameObject("LoneTile");
		lone.AddComponent<PlanarReflection>();
		lone.AddComponent<WaterBase>();
		lone.AddComponent<WaterTile>();
		Host.Run(0.1f);
		// Each list holds a single entry although several frames ran, since each tile and camera
		// pair is recorded once.
		Assert.Equal(new[] { "WaterTile by MainCamera" }, Get<PlanarReflection>("Water").Rendered);
		Assert.Equal(new[] { "WaterTile by MainCamera" }, Get<WaterBase>("Water").Rendered);
		Assert.Equal(new[] { "LoneTile by MainCamera" }, lone.GetComponent<PlanarReflection>().Rendered);
		Assert.Equal(new[] { "LoneTile by MainCamera" }, lone.GetComponent<WaterBase>().Rendered);
	}

	[Fact]
	public void TheCameraLogsItsClearFlagsWhenEnabled()
	{
		Load(0.1f);
		Assert.Contains("SolidColor", Log.ToString());
	}
}
