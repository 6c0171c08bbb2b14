using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level's item: its number, its saved stars and whether it is open.
/// </summary>
public class LevelItems : MonoBehaviour
{
    public int level;
    public Text levelText;
    public GameObject[] stars;
    public GameObject locked;

    // Public, since UI_Controller calls it again to re-read the saved progress.
    public void Start()
    {
        levelText.text = (level + 1).ToString();
        for (int i = 0; i < stars.Length; i++)
            stars[i].SetActive(i < SavingGame._savingGame.levels._levels[level].stars);
        locked.SetActive(level > SavingGame._savingGame.levels.maxLvl);
    }
}
