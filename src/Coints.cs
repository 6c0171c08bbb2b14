/*
 * Loads the saved star total and coin balance into static fields at start; CatController and Coin
 * update them during play.
 */
using UnityEngine;
using TMPro;

public class Coints : MonoBehaviour
{
    public static int coint,stars;
    public Levels _levels;
    void Start()
    {
        stars = SavingGame._savingGame.levels.maxStars;
        coint = coin.Coin;
    }
    void Update()
    {

    }
}
