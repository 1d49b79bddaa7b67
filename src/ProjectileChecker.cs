/*
 * On hitting an object tagged Die, calls GameScene's Die and freezes this object by disabling its
 * box collider and making its body kinematic; collisions do nothing in the RESULTS state or with
 * Enemy objects.
 */
using UnityEngine;

public class ProjectileChecker : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        
    }

    // Update is called once per frame
    void Update ()
    {
 
    }
    
    void OnCollisionEnter2D(Collision2D coll)
    {  
        if (GameScene.instance.m_eState == GAME_STATE.RESULTS)
        {
            return;
        }

        if (coll.gameObject.tag == "Die")
        {
            GameScene.instance.Die();

            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().isKinematic = true;


        }
        else if (coll.gameObject.tag == "Enemy")
        {

        }
        }
}
