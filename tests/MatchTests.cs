/*
 * Drives single matches from kickoff through Play.ToMatch, with hit commands for goals, wait for
 * the clock and swipe for the rods. It then reads the printed output, the look lines and static
 * state in GameBuilder and ScoreKeeper. Each test starts with Play.Run, which rebuilds the scene.
 * Tests that turn on the static invertControls set it back in a finally block, so later tests
 * don't inherit it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MatchTests
	{
		[Fact]
		public void GoalsCountWithTheGoalMessageAndFourEndTheMatch()
		{
			Play.Run(Play.ToMatch);
			string first = Play.More("hit OpponentGoal", "wait 0.5", "look");
			// The 2-second waits let the goal message clear before the next goal. A goal in
			// OpponentGoal counts for the player and one in PlayerGoal counts for the opponent.
			string second = Play.More("wait 2", "hit PlayerGoal", "wait 0.5", "look");

			Assert.Contains("[sound] goal volume 1", first);
			Assert.Contains("playerGoals \"1\"", first);
			Assert.NotNull(Play.Line(first, "GoalMessage"));
			Assert.Contains("opponentGoals \"1\"", second);
			Assert.Null(Play.Line(Play.More("wait 2", "look"), "GoalMessage"));

			Play.More(Play.Goals(3, "OpponentGoal"));
			string over = Play.More("wait 2", "look");
			Assert.Contains("screens: gameOverScreen\n", over);
			Assert.Contains("result texture=winner ", over);
			Assert.Equal(4, GameBuilder.finishedMatch.c1Goals);
			Assert.Equal(1, GameBuilder.finishedMatch.c2Goals);
		}

		[Fact]
		public void ATieWhenTimeRunsOutPlaysOneGoldenGoalMinute()
		{
			Play.Run(Play.ToMatch);
			// Waiting 120 seconds runs the clock out at 0-0. The golden goal minute is then
			// expected, with the timer under a minute and a start whistle after the end one.
			string golden = Play.More("wait 120", "look");

			Assert.NotNull(Play.Line(golden, "GoldenGoalHud"));
			Assert.Equal("Gold", Play.Get<Renderer>("GoldenGoalController").material.name);
			Assert.Matches("timer \"00:5[0-9]\"", golden);
			Assert.Contains("[sound] start", golden.Substring(golden.LastIndexOf("[sound] end")));
			Assert.True(ScoreKeeper.gameRunning);

			string over = Play.More("hit OpponentGoal", "wait 2", "look");
			Assert.Contains("screens: gameOverScreen\n", over);
			Assert.True(GameBuilder.winner);
		}

		[Fact]
		public void TheClockEndsAMatchWithoutAGoldenGoalOnlyOnce()
		{
			Play.Run(Play.ToMatch);
			// The two hits come with no wait between them, and only one is expected to count. The
			// clock then ends the match 1-0 at 01:59, with no golden goal.
			string lead = Play.More("hit OpponentGoal", "hit OpponentGoal", "wait 120", "look");
			Assert.Contains("screens: gameOverScreen\n", lead);
			Assert.Equal(1, GameBuilder.finishedMatch.c1Goals);
			Assert.False(ScoreKeeper.instance.goldenGoal);
			Assert.Equal("01:59", GameBuilder.lastMatchTime);

			Play.Run(Play.ToMatch);
			string tie = Play.More("wait 180", "look");
			Assert.Contains("screens: gameOverScreen\n", tie);
			Assert.Contains("result texture=loser ", tie);
			Assert.True(ScoreKeeper.instance.goldenGoal);
			Assert.Equal("02:59", GameBuilder.lastMatchTime);
		}

		[Fact]
		public void ThePlayersRodsSlideAndSpinWithSwipesAndInvertControlsTurnsTheSpin()
		{
			Play.Run(Play.ToMatch);
			var rod = Play.Get<DemoInput>("PlayerStrikers");
			Play.More("swipe 100 60");

			Assert.InRange(rod.transform.position.x, 0.3f, 0.5f);
			Assert.True(rod.deltaRotation < 0);
			Play.More("swipe 0 720");
			Assert.Equal(1, rod.transform.position.x, 3);

			try {
				// Flipping controlsToggle in options is expected to turn the next swipe's rotation
				// the other way. The finally block restores the static flag even when the
				// assertion fails.
				Play.More("tap options", "tap controlsToggle", "tap closeButton", "wait 1", "swipe 100 0");
				Assert.True(rod.deltaRotation > 0);
			} finally {
				SettingsScreen.invertControls = false;
			}
		}

		[Fact]
		public void TheComputersRodsFollowBlockAndKick()
		{
			Play.Run(Play.ToMatch);
			var keeper = Play.Get<BarAI>("OpponentKeeper");

			// The ball's z drives the keeper. At 5.5 it follows idly at the ball's x of 0.5, and
			// at 7.4 it blocks. At 7 it kicks, with its angle first positive and then below -90
			// degrees, and at 3 it returns to idle.
			Play.More("ball 0.5 0.5 5.5", "wait 2");
			Assert.Equal(AIState.followBallIdle, keeper.stateInternal);
			Assert.Equal(0.5f, keeper.transform.position.x, 2);

			Play.More("ball 0.5 0.5 7.4", "wait 0.1");
			Assert.Equal(AIState.followBallBlock, keeper.stateInternal);

			Play.More("ball 0.5 0.5 7", "wait 0.16");
			Assert.Equal(AIState.kicking, keeper.stateInternal);
			Assert.True(Angle(keeper) > 0);
			Play.More("wait 0.4");
			Assert.True(Angle(keeper) < -90);
			Play.More("ball 0.5 0.5 3", "wait 1");
			Assert.Equal(AIState.idle, keeper.stateInternal);
		}

		/// <summary>How far the rod is turned about its axis, in degrees.</summary>
		static float Angle(Component rod)
		{
			var rotation = rod.transform.rotation;
			// For a turn about x alone, x is sin(θ/2) and w is cos(θ/2), so twice atan2(x, w)
			// gives θ back. For example, a 90-degree turn has x = w ≈ 0.707, and atan2 gives 45,
			// doubled to 90.
			return 2 * MathF.Atan2(rotation.x, rotation.w) * Mathf.Rad2Deg;
		}

		[Fact]
		public void TheBallIsServedKeptOnTheTableAndContactsSound()
		{
			string output = Play.Run(Play.ToMatch);
			var ball = Play.Get<Rigidbody>("Ball");

			// Split yields one more piece than there are matches, so subtracting one counts the
			// start sounds.
			Assert.Equal(2, output.Split("[sound] start").Length - 1);
			Assert.Equal(2.8f, Math.Abs(ball.position.x), 3);
			Assert.Equal(6, Math.Abs(ball.velocity.x), 3);

			// A ball placed at z 20 is expected back on the table at z 7.5. A hit on
			// PlayerStrikers sounds a kick, while a hit on Table sounds nothing.
			Play.More("ball 0 0.5 20", "wait 0.5");
			Assert.Equal(new Vector3(0, 0.5f, 7.5f), ball.position);
			Assert.Contains("[sound] kick volume 1", Play.More("hit PlayerStrikers"));
			Assert.DoesNotContain("[sound]", Play.More("hit Table"));
		}

		[Fact]
		public void TheHudCyclesTheCameraPausesForSettingsAndOffersSurrender()
		{
			Play.Run(Play.ToMatch);
			var ball = Play.Get<Rigidbody>("Ball");
			var camera = Play.Get<Camera>("MainCamera");

			// The first cameraButton tap is expected to follow the ball from height 35. Two more
			// taps give a fixed view at (0, 35, 0) with field of view 18. A fourth tap on a 2560
			// by 1080 screen expects 45.
			Play.More("tap cameraButton", "wait 2");
			Assert.Equal(new Vector3(ball.position.x, 35, ball.position.z), camera.transform.position);
			Play.More("tap cameraButton", "tap cameraButton", "wait 3");
			Assert.Equal(new Vector3(0, 35, 0), camera.transform.position);
			Assert.Equal(18, camera.fieldOfView);
			Play.More("screen 2560 1080", "tap cameraButton", "wait 3");
			Assert.Equal(45, camera.fieldOfView);

			string timer = Play.More("tap options", "look");
			// Options is expected to pause the game: timeScale is 0, and the timer line stays the
			// same over a 2-second wait.
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(Play.Line(timer, "timer"), Play.Line(Play.More("wait 2", "look"), "timer"));
			Play.More("tap closeButton", "wait 1");
			Assert.Equal(1, Time.timeScale);

			Assert.Contains("quitGameScren", Play.More("tap quitButton", "look"));
			Assert.DoesNotContain("quitGameScren", Play.More("tap noButton", "wait 1", "look"));
			Assert.True(ScoreKeeper.gameRunning);

			string over = Play.More("tap quitButton", "tap yesButton", "wait 1", "look");
			Assert.Contains("screens: gameOverScreen\n", over);
			Assert.Equal("surrender", GameBuilder.lastMatchTime);
			Assert.Equal(1, GameBuilder.GetCurrentMatch().c2Goals);
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void ALossOffersRetryAndQuit()
		{
			Play.Run(Play.ToMatch);
			string over = Play.More(Play.Goals(4, "PlayerGoal").Append("wait 2").Append("look").ToArray());

			Assert.Contains("result texture=loser ", over);
			Assert.Contains("[sound] lose", over);
			Assert.NotNull(Play.Line(over, "retryButton"));
			Assert.NotNull(Play.Line(over, "quitButton"));

			string retry = Play.More("tap retryButton", "wait 2", "look");
			Assert.Contains("hudScreen", retry);
			Assert.Contains("opponentGoals \"0\"", retry);
			Assert.False(GameBuilder.GetCurrentMatch().ended);
			Assert.True(ScoreKeeper.gameRunning);

			Play.More(Play.Goals(4, "PlayerGoal"));
			Assert.Contains("screens: mainMenu\n", Play.More("wait 2", "tap quitButton", "wait 2", "look"));
		}
	}
}
