/*
 * Dresses the level background: it picks a pattern texture by level, spawns a random roof prefab
 * from Resources, and tints the pattern with a random hue that keeps PatternColor's saturation and
 * brightness.
 */
using UnityEngine;

public class WallController : MonoBehaviour
{
    public Texture[] colors;
    public Levels _level;
    public GameObject PatternObj;
    public int RoofsCount;
    public Color PatternColor;
    
    Color color;
    HSBColor hsbColor;
    void Start()
    {
        // The texture changes every five levels and wraps around. Example: level 23 with four
        // textures gives 4 % 4 = 0.
        int textureIndex = SavingGame._savingGame.levels.currentLvl;
        textureIndex = textureIndex / 5;
        textureIndex = textureIndex % colors.Length;

        var roof = Instantiate(Resources.Load("Roofs/" + Random.Range(0, RoofsCount), typeof(GameObject))) as GameObject;
        roof.SetActive(true);

        hsbColor = new HSBColor(PatternColor);

        color = HSBColor.ToColor( new HSBColor (Random.Range(0f, 1f), hsbColor.s, hsbColor.b));

        PatternObj.GetComponent<Renderer>().material.SetTexture("_MainTex", colors[textureIndex]);
        PatternObj.GetComponent<Renderer>().material.SetColor("_Color", color);
    }
    
    void Update()
    {
    }
}
