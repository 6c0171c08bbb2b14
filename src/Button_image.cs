/*
 * Toggles a button between two sprite sets on each ChangeImage call, setting both the image and
 * its state sprites; the first call applies Sprite 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_image : MonoBehaviour
{
	[Header("Sprite 1")]
	public SpriteState Sprite_1;
	[Header("Sprite 2")]
	public SpriteState Sprite_2;
	[Header("SButton")]
	public Button button_element;
	
	bool isChanged;

	public void ChangeImage()
	{
		if (isChanged)
		{
			button_element.image.sprite = Sprite_1.highlightedSprite;
			button_element.spriteState = Sprite_1;
		}
		else
		{
			button_element.image.sprite = Sprite_2.highlightedSprite;
			button_element.spriteState = Sprite_2;
		}
		isChanged = !isChanged;
	}
}
