/*
 * Caches this object's Rigidbody, Renderer and material on Start, and sets an opaque white and a
 * fully transparent white; Update does nothing.
 */
using UnityEngine;

public class DynamicObj : MonoBehaviour {
    public Rigidbody _rigidbody;
    Material material;
    Color color, gotoColor;
    Renderer rend;

    // Use this for initialization
    void Start () {
        _rigidbody = GetComponent<Rigidbody> ();
        material = GetComponent<Renderer> ().material;

        color = Color.white;
        gotoColor = new Color (1f, 1f, 1f, 0f);

        rend = GetComponent<Renderer> ();
    }

    void Update () {
    }
}
