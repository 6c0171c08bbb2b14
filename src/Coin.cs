/*
 * A spinning pickup, collected when the cat comes within 3 units or a "Player" collider touches
 * it. Collecting counts the coin, or notifies the tutorial when one is present, then plays a
 * sound, may spawn particles and destroys the coin.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public float speed = 5f;
    public GameObject parent;
    public static int id=0;
    CatController cat;
    public GameObject particle;
    public tutorialController _tutorialController;
    public bool isBonus;
    void Start()
    {
        // Every coin resets the shared pickup counter in Start, so the count begins at zero once
        // the level has started.
        id = 0;
        transform.parent=null;
        cat = FindObjectOfType<CatController>();
        _tutorialController = FindObjectOfType<tutorialController>();
    }
    
    void Update()
    {
        // Bonus coins skip the distance check and are collected only through the trigger.
        if (!isBonus && Vector3.Distance(cat.Cat.transform.position, transform.position)  <=3f)
        {
            getCat();
        }
        transform.Rotate(Vector3.up*speed*Time.deltaTime);
    }
    void getCat()
    {
        // Start unparents the coin; a coin that has a parent again is not collected.
        if (transform.parent == null)
        {
            if (_tutorialController == null)
            {
                Coints.coint++;
                cat.coints++;
            }
            else
                _tutorialController.getedCoint();
            if(!CatController.soundOff)
            cat.coinCollect.Play();
            id++;
            // Bonus coins spawn particles only on every third pickup (ids 3, 6, ...); other coins
            // always spawn them.
            if (id % 3 == 0 || !isBonus)
            {
                Instantiate(particle, transform.position, Quaternion.identity);
            }
            Destroy(gameObject);
        }        
    }
    private void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
            getCat();

    }
}
