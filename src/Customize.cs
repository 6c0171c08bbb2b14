/*
 * Data types for customization items: a ScriptableObject asset holding the element list, a
 * serializable save record with ownership flags and the selected index, and for each element a
 * texture, a star flag and a price.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "SC/Customize", order = 1)]
public class Customize : ScriptableObject
{
    public CustomizeElements[] elements;
}

[System.Serializable]
public class CustumizeForSave
{
    public bool[] isSold;
    /// <summary>
    /// The selection starts at element 0 when nothing has been saved.
    /// </summary>
    public int SelectedItem = 0;
}
[System.Serializable]
public class CustomizeElements
{
    [SerializeField]
    public Texture elementTexture;
    [SerializeField]
    public bool isStar ;
    [SerializeField]
    public int price;
}
