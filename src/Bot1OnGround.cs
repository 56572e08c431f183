/*
 * Keeps the OnGround flag of Bot1's PlayerSol true while this object touches a collider tagged
 * Ground, and false after leaving one.
 */
using UnityEngine;

public class Bot1OnGround : MonoBehaviour {
	private PlayerSol player;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Bot1").GetComponent<PlayerSol>();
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
