/*
 * Hides a five-tile purchase panel and refreshes its art from two Player flags. OnClose moves the
 * panel, scales the extra button to zero, picks the tile sprites from isshow and the buy button
 * faces from isBuy; the fifth tile here switches between the shoufei_2 names rather than a libao
 * name.
 */
using UnityEngine;

public class DiTuXuanZhe_UI : MonoBehaviour {

    public UIPanel panel;
    public UISprite gold_1;
    public UISprite gold_2;
    public UISprite gold_3;
    public UISprite gold_4;
    public UISprite gold_22;
    public UIButton gold_b1;
    public UIButton gold_b2;
    public UIButton gold_b3;
    public UIButton gold_b4;
    public UIButton gold_b22;
    public UISprite button;

    public void OnClose()
    {
        // Moving to local y 12000 leaves the panel's GameObject active, unlike SetActive(false).
        panel.transform.localPosition = new Vector3(0f, 12000f, 0f);
        button.transform.localScale = Vector3.zero;
        Player player = Player.GetInstance();
        // The string "false" alone selects the _1 variants; any other value, null included,
        // selects the plain names.
        if (player.isshow == "false")
        {
            gold_1.spriteName = "qian_1_1";
            gold_2.spriteName = "qian_2_1";
            gold_3.spriteName = "qian_3_1";
            gold_4.spriteName = "qian_4_1";
            gold_22.spriteName = "shoufei_2_1";
        }
        else
        {
            gold_1.spriteName = "qian_1";
            gold_2.spriteName = "qian_2";
            gold_3.spriteName = "qian_3";
            gold_4.spriteName = "qian_4";
            gold_22.spriteName = "shoufei_2";
        }
        // Three outcomes: "1", "0", and everything else, null included, with all five buttons
        // given the same face.
        if (player.isBuy == "1")
        {
            gold_b1.normalSprite = "libao_goumai";
            gold_b2.normalSprite = "libao_goumai";
            gold_b3.normalSprite = "libao_goumai";
            gold_b4.normalSprite = "libao_goumai";
            gold_b22.normalSprite = "libao_goumai";
        }
        else if (player.isBuy == "0")
        {
            gold_b1.normalSprite = "lingquanniuAYX";
            gold_b2.normalSprite = "lingquanniuAYX";
            gold_b3.normalSprite = "lingquanniuAYX";
            gold_b4.normalSprite = "lingquanniuAYX";
            gold_b22.normalSprite = "lingquanniuAYX";
        }
        else
        {
            gold_b1.normalSprite = "lijiqianggou";
            gold_b2.normalSprite = "lijiqianggou";
            gold_b3.normalSprite = "lijiqianggou";
            gold_b4.normalSprite = "lijiqianggou";
            gold_b22.normalSprite = "lijiqianggou";
        }
    }
}
