using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs so that they outlive a scene. (The file is not named
/// coin.cs, which would clash with Coin.cs where names ignore case.)
/// </summary>
public static class coin
{
    public static int Coin
    {
        get
        {
            return PlayerPrefs.GetInt("coin", 0);
        }
        set
        {
            PlayerPrefs.SetInt("coin", value);
        }
    }
}
