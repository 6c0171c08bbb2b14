/*
 * Subscribes OnHrefClick to the TextPic's href click event while enabled and removes it on
 * disable. The handler does nothing.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.SocialPlatforms;
public class testHref : MonoBehaviour {

    public TextPic textPic;

	// Use this for initialization
	void Awake () {
        textPic = GetComponent<TextPic>();
    }

    void OnEnable()
    {
        textPic.onHrefClick.AddListener(OnHrefClick);
    }
    void OnDisable()
    {
        textPic.onHrefClick.RemoveListener(OnHrefClick);
    }

    void OnHrefClick(string hrefName)
    {
    }
}
