using UnityEngine;

public class PringlesCan : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// There is no tag check, so every collision by any object adds 1 point.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        GameScene.instance.Score(1);
    }
}
