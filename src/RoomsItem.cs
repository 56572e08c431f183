/*
 * Starts a match against this item's bot by handing it to the persistent Controller and clearing
 * UIControl's timeout flag.
 */
using UnityEngine;

public class RoomsItem : MonoBehaviour {

    public BotInfo bot ;


    public void RoomsItemSelect()
    {
        GameObject.Find("dontdestroy").GetComponent<Controller>().WhoBot = bot;
        GameObject.Find("dontdestroy").GetComponent<Controller>().StartGame();
        GameObject.Find("UI Root").GetComponent<UIControl>().timeOut = false;
    }

}
