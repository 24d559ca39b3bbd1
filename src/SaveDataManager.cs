using UnityEngine;

/// <summary>
/// The player's saved data, kept in PlayerPrefs.
/// </summary>
public class SaveDataManager : BaseSinglton<SaveDataManager>
{
    public const string MONEY_KEY = "Money";

    public int Money
    {
        get { return PlayerPrefs.GetInt(MONEY_KEY, 0); }
    }
}
