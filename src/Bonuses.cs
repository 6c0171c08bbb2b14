/*
 * A pickup that each frame shows the child visual for its bonus type. When an object tagged Player
 * enters its trigger, it plays the matching sound, gives the cat slow time or a shield, and
 * destroys itself.
 */
using UnityEngine;

public class Bonuses : MonoBehaviour {

    public BonusType _bonus;
    public GameObject _shield;
    public GameObject time;
    public BackgroundAudioController audioController;
    // Use this for initialization
    void Start () {
        audioController = FindObjectOfType<BackgroundAudioController>();
	}
	
	// Update is called once per frame
	void Update () {
		switch(_bonus)
        {
            case BonusType.slowTime:
                time.SetActive(true);
                break;
            case BonusType.shield:
                _shield.SetActive(true);
                break;
        }
	}
    

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            switch (_bonus)
            {
                case BonusType.slowTime:
                    audioController.audioTime.Play();
                    FindObjectOfType<CatController>().startSlow();
                    break;
                case BonusType.shield:
                    audioController.audioShield.Play();
                    FindObjectOfType<CatController>().getShield();
                    break;
            }
            // Runs for any bonus type, so a value matching neither case is just removed.
            Destroy(gameObject);
        }
    }
}
