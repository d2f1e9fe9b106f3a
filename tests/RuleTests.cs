/*
 * Checks the cup rules directly on PlayerGameProgress, Match, GameBuilder, MatchStatistics and the
 * group, and checks GameInput's tap and swipe through the mouse. NewCup rebuilds the scene with
 * Brazil as the player's country. Result sets the next match's goals and ended flag, then passes
 * the match to EndMatch.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RuleTests
	{
		static Country Brazil { get { return ExternalConfig.Countries[0]; } }
		static Country Croatia { get { return ExternalConfig.Countries[1]; } }

		/// <summary>A new cup for Brazil.</summary>
		static PlayerGameProgress NewCup()
		{
			Scene.Build();
			GameBuilder.SetPlayerCountry(Brazil);
			return new PlayerGameProgress();
		}

		/// <summary>Plays the player's next match to the score given, the player first.</summary>
		static Match Result(PlayerGameProgress progress, int playerGoals, int opponentGoals)
		{
			var match = progress.getNextMatch(Brazil);
			match.c1Goals = playerGoals;
			match.c2Goals = opponentGoals;
			match.ended = true;
			progress.EndMatch(match);
			return match;
		}

		[Fact]
		public void GroupPlacingByWinsPicksTheRoundOf16Game()
		{
			var progress = NewCup();
			// Three wins place Brazil first and lead to game 49. One win in three places it
			// second, with game 51. Three losses end the cup with no next match.
			for (int i = 0; i < 3; i++) { Result(progress, 1, 0); }
			var match = progress.getNextMatch(Brazil);
			Assert.Equal(1, progress.playerGroupPossition);
			Assert.Equal("49", match.id);
			Assert.Equal(8, progress.GetRoundOf16().Length);

			progress = NewCup();
			Result(progress, 0, 1);
			Result(progress, 1, 0);
			Result(progress, 0, 1);
			match = progress.getNextMatch(Brazil);
			Assert.Equal(2, progress.playerGroupPossition);
			Assert.Equal("51", match.id);
			Assert.Same(Brazil, match.c1);

			progress = NewCup();
			for (int i = 0; i < 3; i++) { Result(progress, 0, 1); }
			Assert.Null(progress.getNextMatch(Brazil));
			Assert.False(progress.passedClassification);
		}

		[Fact]
		public void TheKnockoutRoundsDecideTheOtherGamesAndEndInTheFinal()
		{
			var progress = NewCup();
			// Winning every match walks the titles from the group games to the final. Group games
			// have null ids, and the knockout ids run 49, 57, 61, 64.
			string[] titles = { "groupmatch1", "groupmatch2", "groupmatch3", "roundof16", "roundof8", "semifinal", "final" };
			string[] ids = { null, null, null, "49", "57", "61", "64" };
			for (int i = 0; i < titles.Length; i++) {
				Assert.Equal(titles[i], progress.GetCurrentMatchTitle());
				var match = Result(progress, 1, 0);
				Assert.Equal(ids[i], match.id);
				Assert.Equal(i == 6, match.isFinal);
			}
			Assert.Equal("No Match", progress.GetCurrentMatchTitle());

			// Every other game is expected to be decided too, each won by its c1. The second
			// round-of-16 winner is expected as c2 of the first round-of-8 game.
			foreach (var match in progress.GetRoundOf16()) {
				Assert.True(match.ended);
				Assert.Same(match.c1, match.winner);
			}
			Assert.Same(progress.GetRoundOf16()[1].c1, progress.GetRoundOf8()[0].c2);
		}

		[Fact]
		public void EndMatchGivesTheWinOnlyToMoreGoals()
		{
			Scene.Build();
			var match = new Match(Brazil, Croatia);
			GameBuilder.SetCurrentMatch(match);

			// 2-1 wins. 1-2 and the 1-1 draw don't, since only more goals give the win.
			GameBuilder.EndMatch(2, 1, "01:00");
			Assert.True(GameBuilder.winner);
			Assert.True(match.ended);
			Assert.Same(match, GameBuilder.finishedMatch);
			Assert.Equal(2, match.c1Goals);
			GameBuilder.EndMatch(1, 2, "01:00");
			Assert.False(GameBuilder.winner);
			GameBuilder.EndMatch(1, 1, "01:00");
			Assert.False(GameBuilder.winner);
		}

		[Fact]
		public void GameInputTellsATapFromASwipeBy20Pixels()
		{
			Play.Run("wait 1");
			// A 15-pixel move while pressed stays a tap, which isTaping reports once after release
			// and not after the next wait. A 40-pixel move is a swipe, and its release gives no
			// tap.
			Host.mousePosition = new Vector3(100, 100, 0);
			Play.More("wait 0.02");
			Host.mouseButton = true;
			Play.More("wait 0.02");
			Assert.True(GameInput.isTouching());
			Host.mousePosition = new Vector3(115, 100, 0);
			Play.More("wait 0.04");
			Assert.False(GameInput.isSwiping());
			Host.mouseButton = false;
			Play.More("wait 0.02");
			Assert.True(GameInput.isTaping());
			Play.More("wait 0.02");
			Assert.False(GameInput.isTaping());

			Host.mouseButton = true;
			Play.More("wait 0.02");
			Host.mousePosition = new Vector3(140, 100, 0);
			Play.More("wait 0.04");
			Assert.True(GameInput.isSwiping());
			Host.mouseButton = false;
			Play.More("wait 0.02");
			Assert.False(GameInput.isTaping());
			Assert.False(GameInput.isSwiping());
		}

		[Fact]
		public void AMatchHasAWinnerAndALoserOnlyOnceEnded()
		{
			Scene.Build();
			// winner and loser stay null until ended is set, then follow the goals, so 1-3 makes
			// Croatia the winner.
			var match = new Match(Brazil, Croatia) { c1Goals = 1, c2Goals = 3 };
			Assert.Null(match.winner);
			Assert.Null(match.loser);
			match.ended = true;
			Assert.Same(Croatia, match.winner);
			Assert.Same(Brazil, match.loser);
		}

		[Fact]
		public void MatchStatisticsSeeTheMatchFromThePlayersSide()
		{
			Scene.Build();
			// Brazil is passed second, so its 3 goals set as c2Goals come back as playerGoals,
			// along with the win.
			var match = new Match(Croatia, Brazil) { c1Goals = 1, c2Goals = 3, ended = true };
			var statistics = new MatchStatistics(match, Brazil, "02:00", "final", false);

			Assert.True(statistics.isWinner);
			Assert.Same(Croatia, statistics.opponent);
			Assert.Equal("3", statistics.playerGoals);
			Assert.Equal("1", statistics.opponentGoals);
		}

		[Fact]
		public void AGroupDrawsOnlyCountriesNotExcluded()
		{
			Scene.Build();
			var group = Brazil.groupRef;
			Assert.Same(Croatia, group.getCountry(Brazil));
			// With the first four countries excluded, getCountry has nothing to return. Twenty
			// random draws never give the excluded Brazil and stay within its group.
			Assert.Null(group.getCountry(ExternalConfig.Countries[0], ExternalConfig.Countries[1], ExternalConfig.Countries[2], ExternalConfig.Countries[3]));
			for (int i = 0; i < 20; i++) {
				var drawn = group.getRandomCountry(Brazil);
				Assert.NotSame(Brazil, drawn);
				Assert.Same(group, drawn.groupRef);
			}
		}
	}
}
