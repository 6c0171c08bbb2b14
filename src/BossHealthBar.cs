using UnityEngine;
using UnityEngine.UI;

public class BossHealthBar : MonoBehaviour {

    public int health;
    int oldHealth;
    public Image[] _healthIcons;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// oldHealth starts at 0, so a starting health of 0 never refreshes the icons; otherwise
		// icon i shows while i < health.
		if(oldHealth != health)
        {
            for(int i=0; i<_healthIcons.Length ; i++)
            {
                _healthIcons[i].gameObject.SetActive(i<health);
            }
            oldHealth = health;
        }
	}
}
