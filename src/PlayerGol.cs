/*
 * Goal trigger: when a collider tagged "ball" enters, it sets the shared Controller's PlayerGoal
 * flag and then calls AfterGoal.
 */
using UnityEngine;

public class PlayerGol : MonoBehaviour {

    private Controller controller;

    void Start()
    {
        controller = GameObject.Find("dontdestroy").GetComponent<Controller>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "ball")
        {
            controller.PlayerGoal = true;
            controller.AfterGoal();
        }

    }
}
