/// <summary>
/// Record of one fixture between two countries, with goal counts and stage flags. winner and loser
/// return null until ended is set, and when goals are equal winner falls through to c2. Equals
/// compares only the two country codes in order, not id or score.
/// </summary>
public class Match {
	public string id;
	public Country c1;
	public Country c2;

	public int c1Goals;
	public int c2Goals;
    public bool ended;

    public Match(Country country1, Country country2) {
		ended = false;
		c1Goals = 0;
		c2Goals = 0;
		c1 = country1;
		c2 = country2;
		isFinal = false;
		isGroup = false;
	}

	public bool isFinal;
	public bool isGroup;
	
	public Country winner {
		get {
			if (!ended) {
				return null;
			}
			if (c1Goals > c2Goals) {
				return c1;
			}
			return c2;
		}
	}

	public Country loser {
		get {
			if (!ended) {
				return null;
			}
			if (c1Goals < c2Goals) {
				return c1;
			}
			return c2;
		}
	}
	
	public Country[] countries {
		get {
			return new Country[]{c1, c2};
		}
	}
	
	public bool Equals(Match p){
		return c1.countryCode == p.c1.countryCode && c2.countryCode == p.c2.countryCode;
	}
}
