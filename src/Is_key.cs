/*
 * Receives string messages and stores them on the Player singleton: two values are copied as
 * given, and one is turned into a bool.
 */
using UnityEngine;

public class Is_key : MonoBehaviour {

    public void OnValue( string str )
    {
        Player player = Player.GetInstance();
        player.Iskey = str;
    }
    public void OnstartLibao(string str)
    {
        Player player = Player.GetInstance();
        player.kaishilibao = str;
    }

    public void OnBaoYouShow(string str)
    {
        Player player = Player.GetInstance();
        // Only the exact string "true" gives true; any other text, null included, sets baoyueshow
        // to false.
        if (str == "true")
        {
            player.baoyueshow = true;
        }
        else 
        {
            player.baoyueshow = false;
        }
    }
}
