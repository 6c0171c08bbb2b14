/*
 * Draws a line segment between two endpoint objects. Each frame it turns both endpoints along the
 * segment and resets their world scale to one. It also applies the texture for the item
 * CustomizeController currently shows and tiles that texture by the segment's length.
 */
using UnityEngine;

public class Arqon : MonoBehaviour {

    public GameObject start;
    public GameObject end;
    public Renderer arqon;
    private Vector3 rot = new Vector3(-180,0,0);
    CustomizeController customize;
    public Texture[] textures;
    public int index; 

 	// Use this for initialization
	void Start () {
        customize = FindObjectOfType<CustomizeController>();
	}
	
	// Update is called once per frame
	void Update () {
        // Negated angle of the start-minus-end vector in the XY plane, in degrees: start at (0,1)
        // and end at (0,0) give atan2(1,0) = 90°, so rot.z = -90.
        rot.z = -Mathf.Atan2((start.transform.position.y - end.transform.position.y), (start.transform.position.x - end.transform.position.x)) * Mathf.Rad2Deg;
        start.transform.rotation = Quaternion.Euler(rot);
        end.transform.rotation = Quaternion.Euler(rot);

        if (start.transform.lossyScale.y != 1 || start.transform.lossyScale.z != 1 )
        {
            SetGlobalScaleClass.SetGlobalScale(start.transform, Vector3.one);
            SetGlobalScaleClass.SetGlobalScale(end.transform, Vector3.one);
        }
        if (customize == null)
        {
            index = 0;
        }
        else if(index != customize.showedItem && customize.showedItem < textures.Length)
        {
            index = Mathf.Clamp(customize.showedItem, 0, textures.Length);
            arqon.material.SetTexture("_MainTex", textures[index]);
        }
        // Repeats the texture once per world unit, so endpoints 4 units apart give a scale of (4,
        // 1).
        arqon.material.SetTextureScale("_MainTex", new Vector2(Vector3.Distance(start.transform.position, end.transform.position), 1));
    }
}
