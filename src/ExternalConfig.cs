/*
 * Builds static game data from two XML text assets on Awake. Each country element becomes a
 * Country. Countries are then put into Group objects keyed by group name, created in order of
 * first appearance, and each match element becomes a MatchLayout. Country loads its textures from
 * Resources by name only when first asked. The static arrays are empty until Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

public class Country {
		public string name;
		public string image;
		public string group;
		public string shirt;
		public string countryCode;
		
		public Group groupRef;
		
		private Texture2D shieldText;
		private Texture2D groupText;
		private Texture2D shirtText;
		private Texture2D flagText;
	 	public Country(string name, string image, string group, string shirt, string countryCode) {
			this.name = name;
			this.image = image;
			this.group = group;
			this.shirt = shirt;
			this.countryCode = countryCode;
		}
		
		/// <summary>
		/// Compares country codes only. This is an overload rather than an override of
		/// object.Equals, so List.Contains and Remove in Group still compare references.
		/// </summary>
		public bool Equals(Country p) {
			return countryCode==p.countryCode;
		}
		
		public Texture2D shieldTexture {
			get {
				// Resources.Load gives null for a missing asset, so the load is tried again on
				// every access until it succeeds.
				if(shieldText==null) shieldText = Resources.Load("Texturas/UI/Shields/"+this.image) as Texture2D;
				return shieldText;
			}
		}
		
		public Texture2D groupTexture {
			get {
				if(groupText==null) groupText = Resources.Load("Texturas/UI/Groups/"+this.group) as Texture2D;
				return groupText;
			}
		}
		public Texture2D shirtTexture {
			get {
				if(shirtText==null) shirtText = Resources.Load("Texturas/Shirts/"+this.shirt) as Texture2D;
				return shirtText;
			}
		}
		public Texture2D flagTexture {
			get {
				// Uses the same image name as the shield, but from the Flags folder.
				if(flagText==null) flagText = Resources.Load("Texturas/Flags/"+this.image) as Texture2D;
				return flagText;
			}
		}
}
/// <summary>
/// Holds at most four countries in the order they were added, and links each one back to its group.
/// </summary>
public class Group {
	private Country[] countries;
	int countriesCount;
	public string name;
		public Group(string name) {
			this.name = name;
			countries = new Country[4];
		}
		
		public void addCountry(Country country) {
			// The array has four slots, so a fifth addCountry throws IndexOutOfRangeException.
			countries[countriesCount] = country;
			countriesCount++;
			country.groupRef = this;
		}
		
		public bool isGroup(string name) {
			return this.name==name;
		}
		
		/// <summary>
		/// Empty slots stay in the list as nulls, so a group with fewer than four countries can
		/// return null even when Count is above zero.
		/// </summary>
		public Country getCountry(params Country[] exclude) {
			List<Country> list = new List<Country>(countries);
			foreach(Country c in exclude) {
				// Remove takes out only one matching entry for each excluded country.
				if(list.Contains(c)) { list.Remove(c); }
			}
			if(list.Count>0) {
				return list[0];
			} 
			return null;
		}
		public Country getRandomCountry(params Country[] exclude) {
			List<Country> list = new List<Country>(countries);
			foreach(Country c in exclude) {
				if(list.Contains(c)) { list.Remove(c); }
			}
			if(list.Count>0) {
				// Scales Random.value by the count and floors it; e.g. 3 entries and 0.5 give
				// index 1.
				return list[Mathf.FloorToInt(list.Count*Random.value)];
			} 
			return null;
		}
}

public class MatchLayout {
		public string id;
		public string player1;
		public string player2;
	 	
		public MatchLayout(string id, string player1, string player2) {
			this.id = id;
			this.player1 = player1;
			this.player2 = player2;
		}
}

public class ExternalConfig : MonoBehaviour {
	public static ExternalConfig instance;
	
	public TextAsset configFile;
	
	public TextAsset matchesFile;
	public static string PATH = "Assets/Config.xml";

	public static Country[] Countries;
	public static Group[] Groups;
	public static MatchLayout[] MatchesLayout;
	
	// Use this for initialization
	void Awake () {
		instance = this;
		
		// Each country element needs name, image, group, shirt and countrycode children; for a
		// missing child, Element returns null and .Value throws.
		XDocument xmlDocument = XDocument.Parse(configFile.text);
		
		var countries = from element in xmlDocument.Root.Elements("country")
		select 
			new Country(element.Element("name").Value, element.Element("image").Value, element.Element("group").Value,element.Element("shirt").Value, element.Element("countrycode").Value)
		;
		Countries = countries.ToArray();
		
		// groupsList must be reset before this loop because getGroup reads and grows it.
		groupsList = new List<Group>();
		foreach(Country c in Countries) {
			Group g = getGroup(c.group);
			g.addCountry(c);
		}
		Groups = groupsList.ToArray();
		
		XDocument matches = XDocument.Parse(matchesFile.text);
		var layouts = from element in matches.Root.Elements("match")
		select 
			new MatchLayout(element.Element("id").Value, element.Element("team1").Value, element.Element("team2").Value)
		;
		MatchesLayout = layouts.ToArray();
	}
	
	static List<Group> groupsList;
	
	/// <summary>
	/// Linear search by name that creates and registers a new group the first time a name appears.
	/// </summary>
	private Group getGroup(string name) {
		foreach(Group g in groupsList) {
			if(g.isGroup(name)) {
				return g;				
			}
		}
		var group = new Group(name);
		groupsList.Add(group);
		return group;
	}
	
	/// <summary>
	/// Searches only the finished Groups array and returns null for an unknown name.
	/// </summary>
	public Group getExistentGroup(string name) {
		foreach(Group g in Groups) {
			if(g.isGroup(name)) {
				return g;				
			}
		}
		return null;
	}

}
