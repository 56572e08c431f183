using UnityEngine;

/// <summary>
/// Out-of-bounds trigger. The ball calls AfterOut; Player and Bot colliders go back to fixed start
/// points and are reset.
/// </summary>
public class Out : MonoBehaviour {

    private Controller controller;
    private Vector3 player1start = new Vector3(9f, -1.5f, 0);
    private Vector3 bot1start = new Vector3(-9.28f, -1.5f, 0);

	// Use this for initialization
	void Start () {
        // An object named "dontdestroy" with a Controller must exist at start.
        controller = GameObject.Find("dontdestroy").GetComponent<Controller>();
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "ball")
        {
            controller.AfterOut();
        }
        else if(col.tag == "Player")
        {
            col.gameObject.GetComponent<Transform>().position = player1start;
            col.gameObject.GetComponent<PlayerSag>().Reset();

        }
        else if (col.tag == "Bot")
        {
            col.gameObject.GetComponent<Transform>().position = bot1start;
            col.gameObject.GetComponent<PlayerSol>().Reset();

        }
    }
}
