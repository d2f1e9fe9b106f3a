/*
 * Static store for the current match, the player's country and the last result. EndMatch records
 * the goals and the winner on the current match. CloseMatch hands the match to Main.progress,
 * ReplayMatch clears the score and restarts, and LoadNextMatch asks progress for the next match.
 * Everything except the setters reads currentMatch, so it must be set first.
 */
using UnityEngine;

public class GameBuilder : MonoBehaviour {
	
	public static GameBuilder instance;
	
	static Country player;
	
	static Match currentMatch=null;
	
	public static Match finishedMatch;
	
	
	public static bool winner;
	
	public static string lastMatchTime;
	
	public static void SetCurrentMatch(Match match) {
		currentMatch = match;
	}
	
	public static Match GetCurrentMatch() {
		return currentMatch;
	}
	
	public static void SetPlayerCountry(Country country) {
		if(player!=country) {
			player = country;
		}
	}	
	
	public static Country GetPlayerCountry() {
		return player;
	}
	
	public static Country GetOpponentCountry() {
		
		// Compares by reference and returns whichever side of the current match is not the player.
		if(currentMatch.c1==player) {
			return currentMatch.c2;
		}
		return currentMatch.c1;
		
	}
	
	public static void EndMatch(int c1Goals,int c2Goals,string matchTime) {
		lastMatchTime=matchTime;
		// A draw is recorded as not won, the same as a loss.
		if(c2Goals>c1Goals) {
			winner = false;
		} else if(c2Goals<c1Goals) {
			winner = true;
		} else {
			winner = false;
		}
		
			currentMatch.c1Goals=c1Goals;
			currentMatch.c2Goals=c2Goals;
		
		currentMatch.ended = true;
		
		finishedMatch = currentMatch;
	}
	
	public static void CloseMatch() {
		
		
		Main.progress.EndMatch(currentMatch);
			MatchStatistics stats= new MatchStatistics(GameBuilder.GetCurrentMatch(), GameBuilder.GetPlayerCountry(), GameBuilder.lastMatchTime, Main.progress.GetCurrentMatchTitle(), ScoreKeeper.instance.goldenGoal);
		
	}
	
	public static void ReplayMatch() {
		
		currentMatch.c1Goals=0;
		currentMatch.c2Goals=0;
		currentMatch.ended = false;
		
		ScoreKeeper.instance.BeginGame();
		
	}
	
	public static void LoadNextMatch() {
		// After a final, the current match is kept instead of being replaced.
		if(currentMatch==null || !currentMatch.isFinal ) {
			currentMatch = Main.progress.getNextMatch(GetPlayerCountry());
		}
	}

	
}
