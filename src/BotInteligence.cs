using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the opponent's two characters (Bot1 and Bot2) the way a player works the Y and T keys:
/// press a leg, hold it a short time, release, wait, again. The leg is chosen by the side of the
/// ball, so that they play toward the user's goal on the positive x side.
/// </summary>
public class BotInteligence : MonoBehaviour
{
    public bool active;
    public bool training;

    private PlayerSol bot1;
    private PlayerSol bot2;
    private GameObject ball;
    private IEnumerator routine;

    void Start()
    {
        bot1 = GameObject.Find("Bot1").GetComponent<PlayerSol>();
        bot2 = GameObject.Find("Bot2").GetComponent<PlayerSol>();
        ball = gameObject.GetComponent<Controller>().ball;
    }

    public void StartRoutine()
    {
        StopRoutine();
        routine = Play();
        StartCoroutine(routine);
    }

    /// <summary>
    /// Stops the routine and releases both opponents' legs.
    /// </summary>
    public void StopRoutine()
    {
        if (routine != null)
        {
            StopCoroutine(routine);
            routine = null;
        }
        Release(bot1);
        Release(bot2);
    }

    /// <summary>
    /// While active is false nothing is pressed, but the routine goes on, so setting active again
    /// resumes play.
    /// </summary>
    IEnumerator Play()
    {
        while (true)
        {
            if (active)
            {
                Press(bot1);
                Press(bot2);
                yield return new WaitForSeconds(Random.Range(0.1f, 0.4f));
                Release(bot1);
                Release(bot2);
            }
            yield return new WaitForSeconds(Random.Range(0.2f, 0.7f));
        }
    }

    /// <summary>
    /// Y (PressRight) when the ball is ahead of the bot toward the user's goal, T (PressLeft) when
    /// it is behind.
    /// </summary>
    void Press(PlayerSol bot)
    {
        if (ball.GetComponent<Transform>().position.x >= bot.GetComponent<Transform>().position.x)
        {
            bot.PressRight();
        }
        else
        {
            bot.PressLeft();
        }
    }

    void Release(PlayerSol bot)
    {
        bot.ReleaseRight();
        bot.ReleaseLeft();
    }
}
