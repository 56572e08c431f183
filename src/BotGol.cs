/*
 * When a collider tagged ball enters this trigger, sets BotGoal on the Controller of dontdestroy,
 * then calls AfterGoal.
 */
using UnityEngine;

public class BotGol : MonoBehaviour {
	private Controller controller;
	// Use this for initialization
	void Start () {
		controller = GameObject.Find("dontdestroy").GetComponent<Controller>();
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "ball")
		{
			controller.BotGoal = true;
			controller.AfterGoal();
			}
	}
}
