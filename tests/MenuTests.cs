/*
 * Drives the main menu after a full load: the loading bar, services, screen switching, badges,
 * assignments, the play button and more games. Screens are opened either by sending LoadScreen to
 * a button object or through the static MainMenuManager.LoadScreen. Results are read from text
 * meshes, sprite names, active flags and the analytics screen list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void LoadingFillsTheBarStartsTheServicesAndOpensTheFacebookReminder()
	{
		// The Facebook reminder day is set to today's day of the month, which makes the reminder
		// pop-up due at this load.
		PlayerPrefs.SetInt("RemindDaysFacebook", System.DateTime.Today.Day);
		int started = 0;
		// The Facebook and Twitter start-up events each add one, so a count of two means both
		// services were started.
		FBIntegrate.OnInitComplete += () => started++;
		TwitterManager.IsUserlogin += error => started++;
		Load();
		Assert.Equal(2, started);
		// The bar is compared to three decimal places and is expected to be full after the default
		// five-second load.
		Assert.Equal(1f, Scene.Find("LoadBar").transform.localScale.x, 3);
		Assert.True(BankIntializer.Instance.IsBillingReady);
		Assert.True(GoogleServiceManager.Instance.Authenticated);
		Assert.False(Scene.Find("Loading").activeSelf);
		Assert.True(Shown("FacebookReminder"));
		Assert.True(PopUpManager.Instance.IsPopOn);
	}

	[Fact]
	public void AMenuButtonShowsItsScreenWithItsTitleAndScreenName()
	{
		Load();
		Scene.Find("02Bank").SendMessage("LoadScreen");
		Assert.True(Shown("BankScreen"));
		Assert.False(Shown("MainMenuScreen"));
		Assert.Equal("Bank", Text("ScreenTitle"));
		Assert.Equal("Bank", GoogleAnalytics.instance.Screens.Last());
		Scene.Find("09Store").SendMessage("LoadScreen");
		Assert.True(Shown("Store"));
		// The selected character is read again when the main menu reopens, and 2 is expected to
		// show the kid sprite and title.
		PlayerPrefs.SetInt("SelectedCharacter", 2);
		Scene.Find("00MainMenu").SendMessage("LoadScreen");
		Assert.Equal("kid_profile", Get<tk2dSprite>("MenuSprite").spriteName);
		Assert.Equal("Kid", Text("PlayerTitle"));
	}

	[Fact]
	public void OnlyTheButtonWithANotificationKeepsItsBadge()
	{
		Load();
		// Exactly one Badge object must exist, so no other button kept one.
		GameObject badge = Host.Objects.Single(o => o.name == "Badge");
		Assert.Equal("01Assignment", badge.transform.parent.name);
		Assert.Equal("1", badge.GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void PlayAnimationZeroPlaysTheMainMenuAnimation()
	{
		Load();
		MainMenuManager.Instance.PlayAnimation(0);
		Assert.True(MainMenuManager.Instance.Screens[0].animation.IsPlaying("Mainmenu"));
	}

	[Fact]
	public void TheAssignmentsScreenShowsTheLevelsMissionsTicksAndSlider()
	{
		// With AssignmentLevel 2 and these two mission flags set, the test expects the last two of
		// the three buttons to be cleared and the header to read Level 3.
		PlayerPrefs.SetInt("AssignmentLevel", 2);
		PlayerPrefs.SetInt("Mission22", 1);
		PlayerPrefs.SetInt("Mission42", 1);
		Load();
		MainMenuManager.LoadScreen("01Assignment");
		Host.Run(0.1f);
		AssignmentBtn[] buttons = AssignmentLevelManager.Instance.Btns;
		Assert.Equal(new[] { "No Funds", "I See U", "Missing Out" }, buttons.Select(b => b.Title.text));
		Assert.Equal("Run 500 meters without a coin", buttons[0].Description.text);
		Assert.Equal(500, buttons[0].Goal);
		Assert.Equal(new[] { false, true, true }, buttons.Select(b => b.IsCleared));
		Assert.Equal(new[] { "pendingicon", "right_sign", "right_sign" }, buttons.Select(b => b.Tick.spriteName));
		// Two cleared buttons of three are expected to give 0.66, and one cleared button gives
		// 0.33 further down.
		Assert.Equal(0.66f, AssignmentLevelManager.Instance.Slider.Value, 3);
		Assert.Equal("Level 3", Text("LevelText"));
		Assert.True(Shown("Level 3"));

		// After one flag is cleared, reopening the screen must refresh the same three buttons
		// rather than clone new ones.
		PlayerPrefs.SetInt("Mission22", 0);
		MainMenuManager.LoadScreen("00MainMenu");
		MainMenuManager.LoadScreen("01Assignment");
		Assert.Equal(buttons, AssignmentLevelManager.Instance.Btns);
		Assert.Equal(3, Host.Objects.Count(o => o.name == "AssignmentBtn(Clone)"));
		Assert.False(buttons[1].IsCleared);
		Assert.Equal(0.33f, AssignmentLevelManager.Instance.Slider.Value, 3);
	}

	[Fact]
	public void ThePlayButtonSwapsItsSpritesPlaysTheAnimationsAndStartsTheGame()
	{
		Load();
		GameObject play = Scene.Find("PlayButton");
		// Pressing and releasing swaps the sprite; ToLoadLevel then starts the four animations and
		// reports PlayGame.
		play.SendMessage("OnMouseDown");
		Assert.Equal("playbtn_activel", play.GetComponent<tk2dSprite>().spriteName);
		play.SendMessage("OnMouseUp");
		Assert.Equal("playbtn_normal", play.GetComponent<tk2dSprite>().spriteName);
		play.SendMessage("ToLoadLevel");
		Assert.True(BgAnimation.instance.animation.IsPlaying("BgAnimation"));
		Assert.True(FatherAnimation.instance.animation.IsPlaying("FatherAnimation"));
		Assert.True(CharactersAnimation.instance.animation.IsPlaying("CharactersAnimation"));
		Assert.True(CharactersAnimationStay.instance.animation.IsPlaying("CharactersAnimationStay"));
		Assert.Equal("PlayGame", GoogleAnalytics.instance.Screens.Last());
		// After one second, the menu layout, menu and intro video are expected off and the game
		// shown.
		Host.Run(1f);
		Assert.False(Scene.Find("Layout").activeSelf);
		Assert.False(Shown("Menu"));
		Assert.True(Shown("Game"));
		Assert.False(Scene.Find("IntroVideo").activeSelf);
	}

	[Fact]
	public void MoreGamesReportsTheCandyFactoryScreen()
	{
		Load();
		MainMenuManager.LoadScreen("06MoreGames");
		Scene.Find("MoreGameManager").SendMessage("CandyFactory");
		Assert.Equal("MoreGames.candy-factory-city-epic", GoogleAnalytics.instance.Screens.Last());
	}
}
