/*
 * Assigns mainTexture to this renderer's material at start. Reading .material gives the renderer
 * its own material instance, so other objects that share the material are unaffected.
 */
using UnityEngine;

public class CharacterMaterial : MonoBehaviour
{
    public Texture mainTexture;
    Material _material;
    bool eyeClosed;

    void Start()
    {
        _material = GetComponent<Renderer>().material;
        _material.mainTexture = mainTexture;
        eyeClosed = false;
    }

    void Update()
    {
        
    }
}
