using UnityEngine;

/// <summary>
/// The game's save. The scene gives it the new-game values; Awake sets the instance and loads the
/// stored save over them, so it is there before any Start reads it.
/// </summary>
public class SavingGame : MonoBehaviour
{
    public static SavingGame _savingGame;
    public LevelsForSave levels;
    public CustumizeForSave customize;

    void Awake()
    {
        _savingGame = this;
        if (PlayerPrefs.HasKey("levels"))
            levels = JsonUtility.FromJson<LevelsForSave>(PlayerPrefs.GetString("levels"));
        if (PlayerPrefs.HasKey("customize"))
            customize = JsonUtility.FromJson<CustumizeForSave>(PlayerPrefs.GetString("customize"));
    }

    public void saveGame()
    {
        PlayerPrefs.SetString("levels", JsonUtility.ToJson(levels));
        PlayerPrefs.SetString("customize", JsonUtility.ToJson(customize));
        PlayerPrefs.Save();
    }
}

[System.Serializable]
public class LevelsForSave
{
    public int currentLvl, maxLvl, score, maxStars;
    public LevelForSave[] _levels;
}

[System.Serializable]
public class LevelForSave
{
    public int stars, coins;
}
