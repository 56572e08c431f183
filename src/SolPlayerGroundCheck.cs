/*
 * Sets OnGround on the PlayerSag component of the object named "SagPlayer2" when contact with a
 * "Ground"-tagged collider begins or ends. Only the latest event counts, so leaving one ground
 * collider clears the flag.
 */
using UnityEngine;

public class SolPlayerGroundCheck : MonoBehaviour {

    private PlayerSag player;

	// Use this for initialization
	void Start () {
        player = GameObject.Find("SagPlayer2").GetComponent<PlayerSag>();
	}
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ground")
        {
            player.OnGround = true;
        }

    }
    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ground")
        {
            player.OnGround = false;
        }
    }
}
