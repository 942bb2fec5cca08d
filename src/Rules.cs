using UnityEngine;

/// <summary>
/// Base of the star rules: Count rates the race from the RaceCount on the same object, GetStar gives
/// the stars.
/// </summary>
public abstract class Rules : MonoBehaviour {

    protected int _starLevel;

    protected RaceCount _raceCount
    {
        get { return GetComponent<RaceCount>(); }
    }

    public abstract void Count();

    public int GetStar()
    {
        return _starLevel;
    }
}
