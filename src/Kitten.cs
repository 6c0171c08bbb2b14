using UnityEngine;

/// <summary>
/// A kitten on the way down: the cat that touches it carries it at the next of its attach points.
/// </summary>
public class Kitten : MonoBehaviour
{
    bool taken;

    private void OnTriggerEnter(Collider other)
    {
        CatController cat = CatController.c;
        if (!taken && other.tag == "Player" && cat.isCatAlive && !cat.Win)
        {
            taken = true;
            Transform point = cat.kittiesAttachPoints[cat.Kitties.Count].transform;
            cat.Kitties.Add(gameObject);
            transform.parent = point;
            transform.position = point.position;
            transform.rotation = point.rotation;
        }
    }
}
