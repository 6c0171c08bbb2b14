using UnityEngine;

/// <summary>
/// A pin: the cat that enters its trigger while alive and not yet won hangs from it.
/// </summary>
public class Pins : MonoBehaviour
{
    // False until the cat first takes a pin in a scene.
    public static bool startedGame;

    void Awake()
    {
        startedGame = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        CatController cat = CatController.c;
        if (other.tag == "Player" && cat.isCatAlive && !cat.Win && cat.transform.parent != transform)
        {
            cat.setLine(gameObject);
            startedGame = true;
            if (cat.isTutorial)
                FindObjectOfType<tutorialController>().collidedPin();
        }
    }
}
