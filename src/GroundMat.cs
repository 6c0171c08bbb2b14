/*
 * Drifts this object's material colour through hues: each frame the current _Color eases toward a
 * target hue that ping-pongs between 0 and 1 at Speed.
 */
using UnityEngine;

public class GroundMat : MonoBehaviour {
    public float Speed = 1f;
    public float speedNew;
    Renderer rend;
    void Start () {
        rend = GetComponent<Renderer> ();
    }

    void Update () {
        Color CurrentColor = rend.material.GetColor ("_Color");
        Color Target = GetTargetColor ();
        Color NewColor = Color.Lerp (CurrentColor, Target, Time.deltaTime * speedNew);
        rend.material.SetColor ("_Color", NewColor);
    }

    Color GetTargetColor () {
        // PingPong object in range [0.0,1.0] to change cube color
        float range = Mathf.PingPong (Time.time * Speed, 1f);

        // Saturation 0.45 and brightness 1 stay fixed, so only the hue changes.
        return HSBColor.ToColor (new HSBColor (range, 0.45f, 1f));
    }
}
