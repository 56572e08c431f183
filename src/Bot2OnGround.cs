/*
 * Does the same ground check as Bot1OnGround, but sets OnGround on the PlayerSol of the object
 * named Bot2.
 */
using UnityEngine;

public class Bot2OnGround : MonoBehaviour {
	private PlayerSol player;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Bot2").GetComponent<PlayerSol>();
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "Ground")
		{player.OnGround = true;}
		}
	void OnCollisionExit2D(Collision2D col)
	{
		if(col.gameObject.tag == "Ground")
		{player.OnGround = false;}
		
	}
}
