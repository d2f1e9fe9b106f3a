/*
 * When a collider carrying a Ball in its children enters this trigger, plays the goal sound, has
 * the linked ServePoint serve that ball and calls the ScoreKeeper's Score with isPlayer.
 */
using UnityEngine;

public class GoalArea : MonoBehaviour {

	public GameObject servePoint;
	public GameObject scoreKeeper;
	public bool isPlayer;

	void Start ()
	{
	}

	void Update ()
	{
	}

	void OnTriggerEnter(Collider col)
	{
		Ball ball = col.gameObject.GetComponentInChildren(typeof(Ball)) as Ball;
		if (ball != null)
		{
            SoundsController.instance.playSFX(SFX.goal);
			ServePoint point = servePoint.GetComponent(typeof(ServePoint)) as ServePoint;
			point.Serve(ball);

			ScoreKeeper scorekeeper = scoreKeeper.GetComponent(typeof(ScoreKeeper)) as ScoreKeeper;
			scorekeeper.Score(isPlayer);
		}
	}
}
