using UnityEngine;

public class EyeOpenClose : MonoBehaviour {
    public GameObject Skin;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        // Copies only position and rotation each frame, not scale.
        transform.position = Skin.transform.position;
        transform.rotation = Skin.transform.rotation;
    }
}
