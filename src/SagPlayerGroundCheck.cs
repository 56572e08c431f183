/*
 * Sets OnGround on the PlayerSag of the object named "SagPlayer1" when this collider starts or
 * stops touching a collider tagged "Ground". PlayerSag reads that flag for jumps and Yatmaz.
 */
using UnityEngine;

public class SagPlayerGroundCheck : MonoBehaviour {

    private PlayerSag player;

	// Use this for initialization
	void Start () {
        player = GameObject.Find("SagPlayer1").GetComponent<PlayerSag>();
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
