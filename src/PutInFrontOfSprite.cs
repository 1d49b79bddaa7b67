using UnityEngine;

/// <summary>
/// The "Front" sorting layer must exist and the object needs a Renderer, or Start fails.
/// </summary>
public class PutInFrontOfSprite : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Renderer rendererComponent = GetComponent<Renderer>();
        rendererComponent.sortingLayerName = "Front";
        rendererComponent.sortingOrder = 0;
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
