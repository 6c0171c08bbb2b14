/*
 * Keeps a single instance, in edit mode too, that shows its text field; disabled or duplicate
 * instances destroy themselves.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class BuildDateShower : MonoBehaviour
{
	
	void Awake()
	{
		if(!_Enabled)
		{
			Destroy(gameObject);
			return;
		}
		if (c == null)
			c = this;
		else
			Destroy(gameObject);
		
		showPlace.gameObject.SetActive(true);
	}

	public static BuildDateShower c;
	public Text showPlace;
	public bool _Enabled = true;
	public bool dontShowOnEditor = true;
}
