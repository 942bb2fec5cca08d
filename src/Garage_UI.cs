/*
 * Closes the garage's purchase panel and resets its nine offer tiles and nine buy buttons from the
 * Player flags. OnClose moves the panel, hides the extra button and sets LB_num to 1, then uses
 * isshow to choose between suffixed and plain tile sprites and to show or hide the second gold_29
 * tile, and uses isBuy to give every button one of three faces.
 */
using UnityEngine;

public class Garage_UI : MonoBehaviour {

    public UIPanel panel;
    public UISprite gold_1;
    public UISprite gold_2;
    public UISprite gold_3;
    public UISprite gold_4;
    public UISprite gold_29;
    public UISprite gold_29_2;
    public UISprite libao_29_1;
    public UISprite libao_29_2;
    public UISprite libao_10;
    public UIButton gold_b1;
    public UIButton gold_b2;
    public UIButton gold_b3;
    public UIButton gold_b4;
    public UIButton gold_b29;
    public UIButton gold_b29_2;
    public UIButton libao_b10;
    public UIButton libao_b29_1;
    public UIButton libao_b29_2;
    public UISprite button;

    public void OnClose()
    {
        // The panel moves to local y 12000 while staying active, and the extra button is scaled to
        // zero.
        panel.transform.localPosition = new Vector3(0f, 12000f, 0f);
        button.transform.localScale = Vector3.zero;
        Player player = Player.GetInstance();
        // Set to 1 on every close, before and regardless of either flag.
        Player.GetInstance().LB_num = 1;
        // Only the exact string "false" selects the _1 variants; any other value, null included,
        // selects the plain names.
        if (player.isshow == "false")
        {
            gold_1.spriteName = "qian_1_1";
            gold_2.spriteName = "qian_2_1";
            gold_3.spriteName = "qian_3_1";
            gold_4.spriteName = "qian_4_1";
            gold_29.spriteName = "libao_29_1";
            // With isshow "false" the second gold_29 tile is scaled to zero instead of getting a
            // sprite; the other branch restores it with Vector3.one, so the two branches must stay
            // paired.
            gold_29_2.transform.localScale = Vector3.zero;
            // Both libao_29 tiles share one sprite name in each branch.
            libao_29_1.spriteName = "libao_29_1";
            libao_29_2.spriteName = "libao_29_1";
            libao_10.spriteName = "libao_10_1";
        }
        else
        {
            gold_1.spriteName = "qian_1";
            gold_2.spriteName = "qian_2";
            gold_3.spriteName = "qian_3";
            gold_4.spriteName = "qian_4";
            gold_29.spriteName = "libao_29";
            gold_29_2.transform.localScale = Vector3.one;
            libao_29_1.spriteName = "libao_29";
            libao_29_2.spriteName = "libao_29";
            libao_10.spriteName = "libao_10";
        }
        // Only "1" and "0" are matched; any other value, null included, gives all nine buttons the
        // third face.
        if (player.isBuy == "1")
        {
            gold_b1.normalSprite = "libao_goumai";
            gold_b2.normalSprite = "libao_goumai";
            gold_b3.normalSprite = "libao_goumai";
            gold_b4.normalSprite = "libao_goumai";
            gold_b29.normalSprite = "libao_goumai";
            gold_b29_2.normalSprite = "libao_goumai";
            libao_b10.normalSprite = "libao_goumai";
            libao_b29_1.normalSprite = "libao_goumai";
            libao_b29_2.normalSprite = "libao_goumai";
        }
        else if (player.isBuy == "0")
        {
            gold_b1.normalSprite = "lingquanniuAYX";
            gold_b2.normalSprite = "lingquanniuAYX";
            gold_b3.normalSprite = "lingquanniuAYX";
            gold_b4.normalSprite = "lingquanniuAYX";
            gold_b29.normalSprite = "lingquanniuAYX";
            gold_b29_2.normalSprite = "lingquanniuAYX";
            libao_b10.normalSprite = "lingquanniuAYX";
            libao_b29_1.normalSprite = "lingquanniuAYX";
            libao_b29_2.normalSprite = "lingquanniuAYX";
        }
        else
        {
            gold_b1.normalSprite = "lijiqianggou";
            gold_b2.normalSprite = "lijiqianggou";
            gold_b3.normalSprite = "lijiqianggou";
            gold_b4.normalSprite = "lijiqianggou";
            gold_b29.normalSprite = "lijiqianggou";
            gold_b29_2.normalSprite = "lijiqianggou";
            libao_b10.normalSprite = "lijiqianggou";
            libao_b29_1.normalSprite = "lijiqianggou";
            libao_b29_2.normalSprite = "lijiqianggou";
        }
    }
}
