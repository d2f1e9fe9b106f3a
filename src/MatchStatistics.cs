/// <summary>
/// Summary of a match from the player's side, built from the Match, the player's country, a time
/// string, a stage name and a golden-goal flag. isWinner compares the match winner with
/// playerCountry, so it is false while the match has not ended. opponent and playerGoals treat the
/// player as c2 whenever playerCountry is not c1. opponentGoals tests against c2 instead.
/// </summary>
public class MatchStatistics
{
   public MatchStatistics(Match match, Country playerCountry, string matchTime, string stage, bool goldenGoal)
    {
        this.match = match;
        this.playerCountry = playerCountry;
        this.matchTime = matchTime;
        this.stage = stage;
        this.goldenGoal = goldenGoal;
    }

    public Match match;

    public Country playerCountry;
    public string matchTime;
    public string stage;
    public bool goldenGoal;

    public bool isWinner
    {
        get
        {
            return match.winner == playerCountry;

        }

    }


    public Country opponent
    {
        get
        {
            if (playerCountry == match.c1)
            {
                return match.c2;
            }
            else
            {
                return match.c1;
            }
        }

    }

    public string playerGoals
    {
        get
        {
            if (playerCountry == match.c1)
            {
                return match.c1Goals.ToString();
            }
            else
            {
                return match.c2Goals.ToString();
            }
        }
    }


    public string opponentGoals
    {
        get
        {
            if (playerCountry == match.c2)
            {
                return match.c1Goals.ToString();
            }
            else
            {
                return match.c2Goals.ToString();
            }
        }
    }
}
