/*
 * Closes a purchase panel and resets the art of its offer tiles and buy buttons from two string
 * flags on the Player singleton. Button_Close moves the panel, shrinks the extra button to
 * nothing, then picks one of two sprite sets from isshow and one of three button faces from isBuy,
 * so the panel reflects the current flags the next time it is shown.
 */
using UnityEngine;

public class CarIntensify_UI : MonoBehaviour {

    public UIPanel panel;
    public UISprite gold_1;
    public UISprite gold_2;
    public UISprite gold_3;
    public UISprite gold_4;
    public UISprite gold_29;
    public UISprite libao_1;
    public UISprite libao_2;
    public UIButton gold_b1;
    public UIButton gold_b2;
    public UIButton gold_b3;
    public UIButton gold_b4;
    public UIButton libao_b29;
    public UIButton libao_b1;
    public UIButton libao_b2;
    public UISprite button;

    /// <summary>
    /// Takes no parameters and reads all its input from Player.GetInstance() at the moment of the
    /// call.
    /// </summary>
    public void Button_Close()
    {
        // The panel is shifted to local y 12000 rather than deactivated, so its GameObject stays
        // active; the button is scaled to zero instead of being disabled.
        panel.transform.localPosition = new Vector3(0f, 12000f, 0f);
        button.transform.localScale = Vector3.zero;
        Player player = Player.GetInstance();
        // Only the exact string "false" selects the sprite names with the _1 suffix; "true", null
        // or any other text falls to the plain names.
        if (player.isshow == "false")
        {
            gold_1.spriteName = "qian_1_1";
            gold_2.spriteName = "qian_2_1";
            gold_3.spriteName = "qian_3_1";
            gold_4.spriteName = "qian_4_1";
            gold_29.spriteName = "libao_29_1";
            // Both gift tiles share one sprite name in each branch.
            libao_1.spriteName = "libao_10-2_1";
            libao_2.spriteName = "libao_10-2_1";
        }
        else
        {
            gold_1.spriteName = "qian_1";
            gold_2.spriteName = "qian_2";
            gold_3.spriteName = "qian_3";
            gold_4.spriteName = "qian_4";
            gold_29.spriteName = "libao_29";
            libao_1.spriteName = "libao_10-2";
            libao_2.spriteName = "libao_10-2";
        }
        // A three-way choice on a string: "1" and "0" each pick a face, and any other value, null
        // included, ends in the last branch; all seven buttons always get the same normalSprite.
        if (player.isBuy == "1")
        {
            gold_b1.normalSprite = "libao_goumai";
            gold_b2.normalSprite = "libao_goumai";
            gold_b3.normalSprite = "libao_goumai";
            gold_b4.normalSprite = "libao_goumai";
            libao_b29.normalSprite = "libao_goumai";
            libao_b1.normalSprite = "libao_goumai";
            libao_b2.normalSprite = "libao_goumai";
        }
        else if (player.isBuy == "0")
        {
            gold_b1.normalSprite = "lingquanniuAYX";
            gold_b2.normalSprite = "lingquanniuAYX";
            gold_b3.normalSprite = "lingquanniuAYX";
            gold_b4.normalSprite = "lingquanniuAYX";
            libao_b29.normalSprite = "lingquanniuAYX";
            libao_b1.normalSprite = "lingquanniuAYX";
            libao_b2.normalSprite = "lingquanniuAYX";
        }
        else
        {
            gold_b1.normalSprite = "lijiqianggou";
            gold_b2.normalSprite = "lijiqianggou";
            gold_b3.normalSprite = "lijiqianggou";
            gold_b4.normalSprite = "lijiqianggou";
            libao_b29.normalSprite = "lijiqianggou";
            libao_b1.normalSprite = "lijiqianggou";
            libao_b2.normalSprite = "lijiqianggou";
        }
    }
}
