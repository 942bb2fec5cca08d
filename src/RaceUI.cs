using UnityEngine;

/// <summary>
/// The race screen: the player's position, the gold picked up, and the win and lose panels, whose
/// children are the labels of the ten values they show.
/// </summary>
public class RaceUI : MonoBehaviour {

    public UILabel _no;
    public UILabel _gold;
    public UIPanel _winPanel;
    public UIPanel _losePanel;
    private int _goldCount;

    public void ShowNo(int no_)
    {
        _no.text = no_.ToString();
    }

    public void AddGold(int num_)
    {
        _goldCount += num_;
        _gold.text = _goldCount.ToString();
    }

    public void ShowWin(float completeTime_, int missiles_, int no2_, float driftDistance_, int destoryBarricade_, int gold_, int starGold_, int winGold_, int starNumber_, int ranking_)
    {
        Show(_winPanel, completeTime_, missiles_, no2_, driftDistance_, destoryBarricade_, gold_, starGold_, winGold_, starNumber_, ranking_);
    }

    public void ShowLose(float completeTime_, int missiles_, int no2_, float driftDistance_, int destoryBarricade_, int gold_, int starGold_, int winGold_, int starNumber_, int ranking_)
    {
        Show(_losePanel, completeTime_, missiles_, no2_, driftDistance_, destoryBarricade_, gold_, starGold_, winGold_, starNumber_, ranking_);
    }

    void Show(UIPanel panel_, params object[] values_)
    {
        panel_.gameObject.SetActive(true);
        for (int i = 0; i < values_.Length; i++)
        {
            panel_.transform.GetChild(i).GetComponent<UILabel>().text = values_[i].ToString();
        }
    }
}
