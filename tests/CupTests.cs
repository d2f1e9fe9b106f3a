/*
 * Plays a whole cup through the Play command lists. Three group wins reach the fixture screen,
 * which is checked for its names, its shown shields and the pulse of the current game. Three more
 * wins reach the final, whose win shows the cup-winner result and ends the cup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class CupTests
	{
		/// <summary>
		/// Each WinMatch starts a match from the group or fixture screen, scores four goals into
		/// OpponentGoal and continues.
		/// </summary>
		static readonly string[] GroupStage = Play.ToGroupScreen.Concat(Play.WinMatch).Concat(Play.WinMatch).Concat(Play.WinMatch).ToArray();

		[Fact]
		public void TheFixtureScreenFillsInAndPulsesTheCurrentGame()
		{
			Play.Run(GroupStage);
			string fixture = Play.More("look");
			var current = Play.Get<MatchRenderer>("Match49");
			var later = Play.Get<MatchRenderer>("Match57");
			Vector3 scale = current.shield1.transform.localScale;

			Assert.Contains("screens: fixtureScreen\n", fixture);
			Assert.Equal("BRA", current.name1.text);
			// Range(49, 8) covers the ids 49 to 56, which are all eight round-of-16 games.
			Assert.Equal(8, Enumerable.Range(49, 8).Count(id => Play.Get<MatchRenderer>("Match" + id).name2.GetComponent<Renderer>().enabled));
			Assert.False(later.shield1.enabled);
			Play.More("wait 0.1");
			Assert.NotEqual(scale, current.shield1.transform.localScale);
			Assert.Equal(Vector3.one, Play.Get<MatchRenderer>("Match50").shield1.transform.localScale);

			Assert.Contains("Title texture=roundof16 ", Play.More("tap StartButton", "wait 1", "look"));
		}

		[Fact]
		public void TheCupIsWonInTheFinalAndThenTheMainMenuShows()
		{
			Play.Run(GroupStage);
			Assert.Equal(1, Main.progress.playerGroupPossition);
			Play.More(Play.WinMatch.Concat(Play.WinMatch).Concat(Play.WinMatch).ToArray());
			Assert.True(GameBuilder.GetCurrentMatch().isFinal);
			Assert.Equal("final", Main.progress.GetCurrentMatchTitle());

			// Dropping the last two commands of WinMatch stops before tap continueButton, so the
			// result screen is still up for look.
			string final = Play.More(Play.WinMatch.Take(Play.WinMatch.Length - 2).Append("look").ToArray());
			Assert.Contains("result texture=cupWinner ", final);
			Assert.Equal("64", GameBuilder.finishedMatch.id);
			Assert.Contains("screens: mainMenu\n", Play.More("tap continueButton", "wait 2", "look"));
			Assert.False(Main.progress.worldCupStarted);
		}
	}
}
