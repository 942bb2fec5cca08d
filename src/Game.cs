/*
 * Resumes game time and closes a single-offer panel, refreshing its tile sprite from Player.isshow
 * and its buy button face from Player.isBuy.
 */
using UnityEngine;

public class Game : MonoBehaviour {

    public UIPanel panel;
    public UISprite libao_10;
    public UIButton libao_b10;

    public void OnClose()
    {
        // Restores normal time flow; any earlier timeScale value, such as 0, is overwritten.
        Time.timeScale = 1f;
        panel.transform.localPosition = new Vector3(0f, 12000f, 0f);
        Player player = Player.GetInstance();
        // Only the exact string "false" picks the _1 sprite.
        if (player.isshow == "false")
        {
            libao_10.spriteName = "libao_10_1";
        }
        else
        {
            libao_10.spriteName = "libao_10";
        }
        if (player.isBuy == "1")
        {
            libao_b10.normalSprite = "libao_goumai";
        }
        else if (player.isBuy == "0")
        {
            libao_b10.normalSprite = "lingquanniuAYX";
        }
        else
        {
            libao_b10.normalSprite = "lijiqianggou";
        }
    }
}
