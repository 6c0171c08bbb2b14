using UnityEngine;

/// <summary>
/// The rope that the cat hangs from, made of Arqon segments. Each segment is a child of this object,
/// in the order they were made; its start hangs at a pin (the first at the rope's top) and its end
/// rides on the cat until the next pin is taken.
/// </summary>
public class LineController : MonoBehaviour
{
    public Arqon arqon;
    public Arqon _oldArqon;
    public int arqonLen;
    GameObject top;

    public Vector3 _startPoint
    {
        get
        {
            return top.transform.position;
        }
    }

    public Vector3 _endPoint
    {
        get
        {
            return _oldArqon.end.transform.position;
        }
    }

    public void addArqon(GameObject from, GameObject cat)
    {
        if (top == null)
            top = from;
        _oldArqon = Instantiate(arqon, transform);
        _oldArqon.start.transform.position = from.transform.position;
        _oldArqon.start.transform.parent = from.transform;
        _oldArqon.end.transform.position = cat.transform.position;
        _oldArqon.end.transform.parent = cat.transform;
        arqonLen++;
    }

    /// <summary>
    /// The current segment's end stays on the pin, and a new segment runs from the pin to the cat.
    /// </summary>
    public void changeArqon(GameObject pin, GameObject cat)
    {
        _oldArqon.end.transform.parent = pin.transform;
        _oldArqon.end.transform.position = pin.transform.position;
        addArqon(pin, cat);
    }
}
