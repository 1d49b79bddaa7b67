/*
 * Hides any arrow that touches this object; a solid collision also calls GameScene.instance.Die,
 * but a trigger contact does not.
 */
using UnityEngine;

public class MissChecker : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Arrow")
        {
            coll.gameObject.SetActive(false);
            GameScene.instance.Die();
            return;
        }
    }


    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Arrow")
        {
            coll.gameObject.SetActive(false);
            return;
        }
    }

}
