/*
 * Checks the menu screens through commands and printed output. It covers the main menu with its
 * music and banner, the buttons to team selection, settings and leaderboards, and Escape quitting.
 * It also covers the country carousel, the group screen, the versus countdown and the settings
 * toggles. Most checks read screen names and object lines from look, and sound lines such as
 * [sound] Main volume 1.
 */
using System;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		[Fact]
		public void TheMainMenuShowsWithItsMusicAndTheBanner()
		{
			string output = Play.Run("wait 2", "look");

			Assert.Contains("screens: mainMenu\n", output);
			// The Main music line and the banner line must both print before the look output
			// starts, that is, during the first 2 seconds.
			int look = output.IndexOf("screens:");
			Assert.InRange(output.IndexOf("[sound] Main volume 1"), 0, look);
			Assert.Matches(@"\[ad\] banner \d+ shown", output.Substring(0, look));
			Assert.Contains("MusicSource audio clip=Main volume=1 playing", output);
		}

		[Fact]
		public void TheMainMenuOpensTeamSelectionAndSettingsAndEscapeQuits()
		{
			Assert.Contains("screens: teamSelection\n", Play.Run("wait 1", "tap StartButton", "wait 2", "look"));
			Assert.Contains("settingsScreen", Play.Run("wait 1", "tap OptionsButton", "look"));

			// The handler is removed right after the run, so quits in later tests don't reach this
			// test's flag.
			bool quit = false;
			Action quitting = () => quit = true;
			Application.quitting += quitting;
			string output = Play.Run("wait 1", "key Escape");
			Application.quitting -= quitting;

			Assert.Contains("[quit]", output);
			Assert.True(quit);
		}

		[Fact]
		public void ASwipeTurnsTheCarouselToTheNextCountryWhichStartsTheCup()
		{
			// A swipe of -120 pixels is expected to turn the carousel from Brazil to Croatia. The
			// cup then starts with the chosen country, and each Back steps back one screen.
			string look = Play.Run("wait 1", "tap StartButton", "wait 2", "swipe -120 0", "wait 1", "look");

			Assert.Contains("SelectedName \"CROATIA\"", look);
			Assert.Equal("CRO", GameBuilder.GetPlayerCountry().countryCode);
			Assert.Contains("screens: groupScreen\n", Play.More("tap StartButton", "wait 2", "look"));
			Assert.Same(GameBuilder.GetPlayerCountry(), GameBuilder.GetCurrentMatch().c1);
			Assert.Contains("screens: teamSelection\n", Play.More("tap Back", "wait 2", "look"));
			Assert.Contains("screens: mainMenu\n", Play.More("tap Back", "wait 2", "look"));

			// Once the shields have settled, the last country can be turned to the centre.
			Play.Run("wait 1", "tap StartButton", "wait 50", "swipe -1280 0", "wait 1", "swipe -1280 0", "wait 6");
			Assert.Equal("KOR", GameBuilder.GetPlayerCountry().countryCode);
		}

		[Fact]
		public void TheGroupScreenShowsThePlayersGroupAndGoesBackBeforeTheCupStarts()
		{
			Play.Run(Play.ToGroupScreen);
			string look = Play.More("look");

			Assert.Contains("background texture=A ", look);
			Assert.Contains("shield texture=brazil ", look);
			Assert.NotNull(Play.Line(look, "Back"));
			Assert.Contains("screens: teamSelection\n", Play.More("tap Back", "wait 2", "look"));
		}

		[Fact]
		public void TheVersusScreenCountsDownToKickOffAndTheCupCountsAsStarted()
		{
			Play.Run(Play.ToGroupScreen);
			// The versus screen counts 3, 2, 1 a second apart. Three more seconds reach the HUD,
			// with the clock under two minutes and both country codes shown.
			string versus = Play.More("tap StartButton", "wait 0.5", "look");
			string two = Play.More("wait 1", "look");
			string one = Play.More("wait 1", "look");
			string hud = Play.More("wait 3", "look");

			Assert.Contains("screens: versusScreen\n", versus);
			Assert.Contains("Title texture=groupmatch1 ", versus);
			Assert.Contains("[sound] Match volume 1", versus);
			Assert.Contains("CountDown \"3\"", versus);
			Assert.Contains("CountDown \"2\"", two);
			Assert.Contains("CountDown \"1\"", one);
			Assert.Null(Play.Line(hud, "CountDown"));
			Assert.Contains("screens: hudScreen\n", hud);
			Assert.Matches("timer \"01:5[0-9]\"", hud);
			Assert.Contains("playerName \"BRA\"", hud);
			Assert.Contains("opponentName \"CRO\"", hud);

			// Once a group match has been played, the group screen is expected without its Back
			// button.
			Play.More(Play.Goals(4, "OpponentGoal"));
			string group = Play.More("wait 2", "tap continueButton", "wait 2", "look");
			Assert.Contains("screens: groupScreen\n", group);
			Assert.Null(Play.Line(group, "Back"));
		}

		[Fact]
		public void SettingsToggleSoundMusicAndControlsAndClose()
		{
			Play.Run("wait 1", "tap OptionsButton");
			Assert.Equal(0, Time.timeScale);

			// Muting is expected to set volume 0 on both sources and to leave no soundsToggle or
			// musicToggle line in look. A later contactUS tap prints no sound.
			string output = Play.More("tap soundsToggle", "tap musicToggle", "tap contactUS", "tap facebookLogin", "look");
			Assert.Contains("SoundsSource audio clip=button volume=0", output);
			Assert.Contains("MusicSource audio clip=Main volume=0", output);
			Assert.Null(Play.Line(output, "soundsToggle"));
			Assert.Null(Play.Line(output, "musicToggle"));
			Assert.Contains("Contact Us", output);
			Assert.Contains("Facebook login", output);
			Assert.DoesNotContain("[sound]", Play.More("tap contactUS"));

			// invertControls is static, so the finally block clears it for the tests that follow.
			try {
				Assert.Contains("controlsToggle", Play.More("tap controlsToggle", "look"));
				Assert.True(SettingsScreen.invertControls);
			} finally {
				SettingsScreen.invertControls = false;
			}
			Assert.Contains("screens: mainMenu\n", Play.More("tap closeButton", "wait 1", "look"));
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void TheLeaderboardsButtonOpensTheWebPage()
		{
			Assert.Contains("[url] http://www.tablegame.example", Play.Run("wait 1", "tap LeaderboardButton"));
		}
	}
}
