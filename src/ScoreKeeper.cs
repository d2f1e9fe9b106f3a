/*
 * Runs one timed match. BeginGame resets the score, starts a two-minute countdown and serves the
 * ball from a random serve point. Score counts goals, and Update ticks the clock down once per
 * accumulated second. evalGoals ends the match when a side reaches MAX_GOALS or time runs out, but
 * a tie switches once to a golden-goal minute that ends at the next goal. EndGame reports the
 * score and elapsed time and shows game over.
 */
using UnityEngine;

public class ScoreKeeper : MonoBehaviour {
	public const int MAX_GOALS = 4;
	public int serverGoals = 0;
	public int clientGoals = 0;
	float mins = 0;
	float segs = 0;
	float segCount = 0;
	public static bool gameRunning = false;

	string message;

	public GameObject[] serverPlaces;
	public GameObject ballGO;

	public bool goldenGoal = false;

	public float lastEvalTime = 0;

	public static ScoreKeeper instance;

	// Use this for initialization
	void Start () {
		instance = this;
		gameRunning = false;
		lastEvalTime = 0;
	}
	
	public void BeginGame () {
		//seta status para jogo rodando
		SoundsController.instance.playSFX(SFX.start);

		GoldenGoalController.StopGoldenGoal();
		goldenGoal = false;

		serverGoals = 0;
		clientGoals = 0;
		
		mins = 2;
		segs = 0;
		segCount = 1;
		
		gameRunning = true;
		
		// Random.value rounded to the nearest whole number picks index 0 or 1, so at least two
		// serve places are required.
		GameObject serverPlace = serverPlaces[Mathf.RoundToInt(Random.value)];
		ServePoint serverPoint = serverPlace.GetComponent(typeof(ServePoint)) as ServePoint;
		Ball ball = ballGO.GetComponentInChildren(typeof(Ball)) as Ball;
		serverPoint.Serve(ball);

		evalGoals();
	}
	
	public void Score(bool isServer) {
		GameHud hud = MenuController.instance.hudScreen as GameHud;
		hud.ShowGoal();

		// A goal within 0.2 seconds of the last counted one still shows the goal banner but is not
		// counted.
		if (Time.time > lastEvalTime + 0.2f) {
			lastEvalTime = Time.time;

			if (isServer) {
				serverGoals += 1;
			} else {
				clientGoals += 1;
			}

			evalGoals();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameRunning) { return; }
		if (mins > 0 || segs > 0) {
			// segCount starts at 1, so the first frame already removes a second. With mins 2 and
			// segs 0, segs drops to -1 and is then rolled over to 01:59.
			if (segCount >= 1) {
				segCount -= 1;
				segs -= 1;
				if (mins == 0 && segs == 3) {
					SoundsController.instance.playSFX(SFX.end);
				}
			}
			if (segs <= 0) {
				if (mins > 0) {
					segs = 59;
					mins-=1; 
				} else {
					// Time is up, so the match is forced to finish; a tie here leads to golden
					// goal.
					evalGoals(true);
				}
			}

			segCount += Time.deltaTime;
			
			timerText = mins.ToString("00") + ":" + segs.ToString("00");
		}
	}
	
	public string timerText;

	public void evalGoals() { evalGoals(false); }
	public void evalGoals(bool forceFinish) {
		if (!gameRunning) { return; }
		if (clientGoals >= MAX_GOALS || serverGoals >= MAX_GOALS) { forceFinish = true; }

		// Only the first tied finish extends the match. It sets mins to 1, which the next Update
		// rolls over to 00:59, and serves with wait time 0, which is already past, so the ball
		// launches right away.
		if (clientGoals == serverGoals && forceFinish && !goldenGoal) {
			forceFinish = false;
			goldenGoal = true;
			mins = 1;
			GameObject serverPlace = serverPlaces[Mathf.RoundToInt(Random.value)];
			ServePoint serverPoint = serverPlace.GetComponent(typeof(ServePoint)) as ServePoint;
			Ball ball = ballGO.GetComponentInChildren(typeof(Ball)) as Ball;
			serverPoint.Serve(ball, 0.0f);
			GoldenGoalController.StartGoldenGoal();
		}

		// During golden goal any lead ends the match. A tie when that minute runs out skips the
		// branch above, so the match ends level.
		if (goldenGoal && clientGoals != serverGoals) {
			forceFinish = true;
		}

		if (forceFinish) {
			EndGame();
		}
	}

	public void EndGame() {
		// The clock shows 01:59 from the first frame, and golden goal's 00:59 follows the 2 minutes.
		string time = ((goldenGoal ? 2 : 1) - mins).ToString("00") + ":" + ( 59 - segs).ToString("00");
		GameBuilder.EndMatch(serverGoals, clientGoals, time);
		
		gameRunning = false;
		MenuController.ShowGameOverScreen();
	}
}
