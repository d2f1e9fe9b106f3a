/*
 * Tracks one tournament run: the matches each country has finished, the two qualifiers of each
 * group, and lazily built knockout brackets. StartProgress resets the maps and must run before
 * getNextMatch. getNextMatch hands out group matches until three are played, then decides
 * qualification from the player's wins, fills the other groups at random and walks the bracket.
 * EndMatch records a match for both sides, and that count decides which round getNextMatch serves
 * next. Knockout matches come from fixture layouts whose player fields name either a group
 * position or an earlier match whose winner advances.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerGameProgress { 
	/// <summary>
	/// The length of a country's list is its progress index: 0 to 2 for group matches, then 3 to 6
	/// for the knockout rounds.
	/// </summary>
	private Dictionary<Country, List<Match>> matchesPlayed;
	/// <summary>
	/// Index 0 holds the group's first place and index 1 its second; ParseGroupCountry reads
	/// position minus one.
	/// </summary>
	private Dictionary<Group, List<Country>> groupWinners;

	public bool groupMatches = true;
	/// <summary>
	/// Stays 0 until the group stage is decided, then becomes 1 or 2.
	/// </summary>
	public int playerGroupPossition;
	
	public bool worldCupStarted;

	public bool passedClassification;

	/// <summary>
	/// Each array is null until its getter first builds it from the fixture layouts, and it is
	/// cached from then on.
	/// </summary>
	private Match[] roundOf16, roundOf8, roundOf4,final;

	public PlayerGameProgress() {
		StartProgress();
	}
	
	


	/// <summary>
	/// Maps the player's played count to a title key, so one played match gives "groupmatch2" and
	/// six give "final". Any other count falls through to "No Match".
	/// </summary>
	public string GetCurrentMatchTitle() {
		Country playerCountry = GameBuilder.GetPlayerCountry();
		int matchesCount = matchesPlayed[playerCountry].Count;
		
		switch (matchesCount){
			case 0 :
			case 1 : 
			case 2 :
				return "groupmatch"+(matchesCount+1);
			case 3 : return "roundof16";
			case 4 : return "roundof8";
			case 5 : return "semifinal";
			case 6 : return "final";
		}
		
		return "No Match";
	}
	
	/// <summary>
	/// Every configured country and group gets an empty list here, so the dictionary indexers used
	/// later find their keys.
	/// </summary>
	public void StartProgress() {
		GameBuilder.SetCurrentMatch(null);
		matchesPlayed = new Dictionary<Country, List<Match>>();
		groupWinners = new Dictionary<Group, List<Country>>();
		playerGroupPossition = 0;
		
		foreach (Country c in ExternalConfig.Countries) {
			matchesPlayed[c] = new List<Match>();
		}
		
		foreach (Group g in ExternalConfig.Groups ) {
			groupWinners[g] = new List<Country>();
		}
		
		passedClassification = true;
		worldCupStarted = false;
		groupMatches = true;
	}
	

	

	/// <summary>
	/// The country's played count selects the branch. Under three it builds a group match. At three
	/// to six it first settles the previous round where that is needed, then returns the bracket
	/// match that contains the country. It returns null when nothing matches.
	/// </summary>
	public Match getNextMatch(Country country) {

		if (matchesPlayed [country].Count < 3) {
			return GetGroupMatch(country);
		}

		if (matchesPlayed [country].Count == 3) {
			//ACABARAM AS PARTIDAS DE GRUPO
			groupMatches = false;
			// vou calcular o numero de vitorias desse paik
			int wins = 0;
			foreach (Match match in matchesPlayed[country]) {
				if (match.winner == country) { wins += 1;}
			}

			Debug.Log(country.name + " has winned " + wins + " matches");
			// Three wins place the country first, with the rival returned by getCountry second.
			// One or two wins reverse that order. For example, two wins give position 2 and put
			// the rival at index 0.
			if (wins == 3) {
				//player passou em 1o
				passedClassification = true;
				playerGroupPossition = 1;
				groupWinners [country.groupRef].Add (country);
				groupWinners [country.groupRef].Add (country.groupRef.getCountry (country));
			} else if (wins > 0) {
				//player passou em 2o
				passedClassification = true;
				playerGroupPossition = 2;
				groupWinners [country.groupRef].Add (country.groupRef.getCountry (country));
				groupWinners [country.groupRef].Add (country);
			} else {
				//player nao passou
				passedClassification = false;
				// With zero wins no bracket is built and passedClassification becomes false.
				return null;
			}
			
			// The other groups must hold two qualifiers before GetRoundOf16 builds, because
			// ParseGroupCountry returns null for any group with fewer than two.
			PopulateGroupWins ();
			
			foreach (Match match in GetRoundOf16()) {
				if (match.c1 == country || match.c2 == country) {
					return match;
				}
			}

		} else if (matchesPlayed [country].Count == 4) {
			// Every unfinished match in this round gets c1Goals = 1 and is marked ended. This has
			// to happen before GetRoundOf8 first builds and caches its array, because that build
			// reads winners from these matches.
			foreach (Match match in GetRoundOf16()) {
				if (!match.ended) {
					match.c1Goals = 1;
					match.ended = true;
				}
			}

			foreach (Match match in GetRoundOf8()) {
				if (match.c1 == country || match.c2 == country) {
					return match;
				}
			}
		} else if (matchesPlayed [country].Count == 5) {

			//assume que eh a semifinal
			//pra semifinal, precisa executar simul de outros jogos se ainda nao tiver executado
			foreach (Match match in GetRoundOf8()) {
				if (!match.ended) {
					match.c1Goals = 1;
					match.ended = true;
				}
			}

			foreach (Match match in GetRoundOf4()) {
				if (match.c1 == country || match.c2 == country) {
					return match;
				}
			}
		} else if (matchesPlayed [country].Count == 6) {
			// The same settling runs on the semifinals before the final array is first built from
			// their winners.
			foreach (Match match in GetRoundOf4()) {
				if (!match.ended) {
					match.c1Goals = 1;
					match.ended = true;
				}
			}

			foreach (Match match in getFinal()) {
				if (match.c1 == country || match.c2 == country) {
					// The final is the only match flagged isFinal, and it is flagged only when
					// handed to a participating country.
					match.isFinal = true;
					return match;
				}
			}
		}
		
		return null;
	}

	/// <summary>
	/// Only groups that still have no qualifiers are filled, so the player's group keeps the order
	/// set in getNextMatch. The random winner is passed to getRandomCountry when drawing the
	/// runner-up.
	/// </summary>
	public void PopulateGroupWins() {
		foreach (Group g in ExternalConfig.Groups ) {
			if (groupWinners[g].Count <= 0){
				//nao tenho informacao de resultado dos 
				Country winner = g.getRandomCountry();
				Country vice = g.getRandomCountry(winner);
				
				groupWinners[g].Add(winner);
				groupWinners[g].Add(vice);
			}
		}
	}
	
	/// <summary>
	/// The range is inclusive and each number is used as the fixture id string. Fixtures that
	/// cannot be resolved are skipped, and the method returns null when none resolve.
	/// </summary>
	public Match[] getFixtureMatches(int from, int to) {
		List<Match> matches = new List<Match>();
		
		for (int i=from;i<=to;i++) {
			Match matchFixture = GetFixtureMatch (i.ToString());
			if (matchFixture != null) { matches.Add(matchFixture);}
		}
		
		if (matches.Count > 0) {
			return matches.ToArray();
		}
		
		return null;
	}
	
	public Match[] GetRoundOf16() {
		if (roundOf16 == null) {
			roundOf16 = getFixtureMatches (49, 56);
		}
		
		return roundOf16;
	}
	
	public Match[] GetRoundOf8() {
		if (roundOf8 == null) {
			roundOf8 = getFixtureMatches (57, 60);
		}
		
		return roundOf8;
	}
	
	public Match[] GetRoundOf4() {
		if (roundOf4 == null) {
			roundOf4 = getFixtureMatches (61, 62);
		}
		
		return roundOf4;
	}
	
	public Match[] getFinal() {
		if (final == null) {
			// A one-id range, so the final array holds at most one match.
			final = getFixtureMatches (64, 64);
		}
		
		return final;
	}


	/// <summary>
	/// Scans the layouts for the id. A player field containing a comma is read as a group position
	/// such as "1,A". Otherwise the id range picks the previous round, and each field is matched to
	/// an earlier match id whose winner fills that side. The method returns null when either side
	/// stays unresolved.
	/// </summary>
	public Match GetFixtureMatch(string id) {
		int idNumber = 0;
		// A non-numeric id leaves idNumber at 0, so only comma-style layouts can resolve it.
		int.TryParse (id, out idNumber);
		
		Country country1 = null;
		Country country2 = null;

		foreach (MatchLayout match in ExternalConfig.MatchesLayout) {
		
			if (match.id == id) {
				country1 = null;
				country2 = null;
				
				Match[] previousMatches = null;
				
				if (match.player1.IndexOf (",") != -1) {
					country1 = ParseGroupCountry (match.player1);
					country2 = ParseGroupCountry (match.player2);
					
				} else if (idNumber >= 57 && idNumber <= 60) {
					previousMatches = GetRoundOf16();
					
				} else if (idNumber >= 61 && idNumber <= 62) {
					previousMatches = GetRoundOf8();
				} else if (idNumber == 64) {
					previousMatches = GetRoundOf4();
				}
				
				if (previousMatches != null) {
					foreach (Match previousMatch in previousMatches) {
						if (previousMatch != null) {
							if (previousMatch.id == match.player1) { country1 = previousMatch.winner;}
							if (previousMatch.id == match.player2) { country2 = previousMatch.winner;}
						}
					}
				}

				if (country1 != null && country2 != null) {
					// Swaps the sides so the player's country is always c1 whenever it takes part.
					if (country2 == GameBuilder.GetPlayerCountry ()) {
						country2 = country1;
						country1 = GameBuilder.GetPlayerCountry ();
					}
					
					return new Match (country1, country2) {id = id};
				}
				
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// For "1,A", posicao is 1 and the group is A, so this returns groupWinners[A][0], the first
	/// place.
	/// </summary>
	public Country ParseGroupCountry(string matchConfig) {
		//1,A vai virar 0,A
		string[] parts = matchConfig.Split (',');
		int posicao; int.TryParse (parts [0], out posicao);
		string groupName = parts [1];
		
		Group g = ExternalConfig.instance.getExistentGroup (groupName);
		
		if (groupWinners[g].Count >= 2) {
			return groupWinners [g] [posicao-1];
		}

		return null;
	}
	
	
	
	/// <summary>
	/// Excludes the country itself and every country from its finished matches, so each group match
	/// is against a new rival.
	/// </summary>
	public Match GetGroupMatch(Country country) {

		List<Country> countriesToAvoid = new List<Country>();
		
		foreach (Match match in matchesPlayed[country]) {
			countriesToAvoid.AddRange(match.countries);
		}


		countriesToAvoid.Add(country);

		Country adversary = country.groupRef.getCountry(countriesToAvoid.ToArray());
		return new Match (country, adversary){isGroup = true};
	}
	
	/// <summary>
	/// The match is stored under both countries, so both of their counts advance. Once c1 reaches
	/// three matches, groupMatches turns false.
	/// </summary>
	public void EndMatch(Match match) {
		matchesPlayed[match.c1].Add(match);
		matchesPlayed[match.c2].Add(match);

		if (matchesPlayed [match.c1].Count >= 3) {
			groupMatches = false;
		}
	}
}
