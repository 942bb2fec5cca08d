/// <summary>
/// A challenge rival: its car id, driver name and car attributes.
/// </summary>
public class PlayerChallenges {

    public int PlayerID;
    public string PlayerName;
    public float PlayerMaxjiasu;
    public float PlayerJiasu;
    public float PlayerDanqiTime;
    public float PlayerDaodanTime;
}
