using UnityEngine;

/// <summary>
/// Gives a skin for a watched rewarded video.
/// </summary>
public class SkinVideo : MonoBehaviour
{
    public static SkinVideo c_;
    public static SkinVideo c
    {
        get
        {
            if (c_ == null)
                c_ = FindObjectOfType<SkinVideo>();
            return c_;
        }
    }

    void Awake()
    {
        c_ = this;
    }

    /// <summary>
    /// The first skin that is neither owned nor a star skin becomes owned and worn, is saved, and is
    /// shown on the cat.
    /// </summary>
    public void getSkin()
    {
        CustomizeController customizeController = FindObjectOfType<CustomizeController>();
        for (int i = 0; i < customizeController.customize.elements.Length; i++)
        {
            if (!SavingGame._savingGame.customize.isSold[i] && !customizeController.customize.elements[i].isStar)
            {
                SavingGame._savingGame.customize.isSold[i] = true;
                SavingGame._savingGame.customize.SelectedItem = i;
                SavingGame._savingGame.saveGame();
                customizeController.changeTexture(i);
                return;
            }
        }
    }
}
