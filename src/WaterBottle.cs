/*
 * Controls the player ball's physics through a flip. Flip makes the body dynamic and turns its
 * collider on 0.2 seconds later. Collisions then move isFlipped from 1 to 2 on a platform numbered
 * above the current level, set it to 3 on a Die-tagged object, or call GameScene.Die on a lower
 * platform. Reset returns the body to kinematic. Collisions also count bounces from the per-frame
 * displacement, the speed and a 0.2-second cooldown coroutine, while triggers handle coins,
 * teleporters and harmful obstacles.
 */
using UnityEngine;
using System.Collections;

public class WaterBottle : MonoBehaviour {

    /// <summary>
    /// Set in Awake; WaterBottleChecker writes isFlipped through it.
    /// </summary>
    public static WaterBottle Instance;

    /// <summary>
    /// 0 is idle, 1 is in flight after Flip, 2 means it landed on a higher platform and 3 means it
    /// touched a Die object; Update tracks motion only while the value is above 0.
    /// </summary>
    public int isFlipped;
    public int isGrounded;
    public int isScoreGrounded;

    public AudioSource m_audioSource;

    public AudioClip m_audioHit;

    public GameObject m_particleBounce;

    private Rigidbody2D m_RigidBody2D;
    private CircleCollider2D m_CircleCollider2D;

    private Vector2 m_DeltaPos;
    private Vector2 m_CurrentPos;

    [Space]
    [SerializeField]
    private Vector2 m_LastBouncedPos;
    [SerializeField]
    private bool m_bypassBounceAdd = false;


    private float m_SpeedToBounceDetecVal = 10.5f;

    [Space]
    [SerializeField]
    private GameObject m_BallHolder;

Vector2 m_TeleportVelocity;

    [SerializeField]
    private TrailRenderer m_TrailRenderer;
    [SerializeField]
    private AudioClip m_TeleportSound;

    Coroutine m_TeleportCoroutine = null;

    int m_FireHitCount = 0;

    // Use this for initialization
	void Awake () 
    {
        Instance = this;
        m_RigidBody2D = gameObject.GetComponent<Rigidbody2D>();
        m_CircleCollider2D = gameObject.GetComponent<CircleCollider2D>();

        // The trail fades from opaque red to half-transparent red.
        Color mCol = Color.red;
        m_TrailRenderer.startColor = mCol;
        mCol.a = 0.5f;
        m_TrailRenderer.endColor = mCol;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (isFlipped > 0)
        {
            // m_DeltaPos is the movement since the previous frame; collisions use it to ignore
            // contacts where the ball barely moved.
            m_DeltaPos.x = transform.position.x - m_CurrentPos.x;
            m_DeltaPos.y = transform.position.y - m_CurrentPos.y;

            m_CurrentPos = transform.position;
        }

        if(m_bypassBounceAdd)
        {
            // Once the ball is more than 4.5 units from its last bounce point, the cooldown ends
            // early so the next contact can count as a bounce right away.
            if(Vector2.Distance(transform.position , m_LastBouncedPos) > 4.5f)
            {
                m_bypassBounceAdd = false;    
                StopCoroutine("toBounceCheck");
            }
        }
	}

    public void Score()
    {
        GameScene.instance.Score(1);
        Instance.Reset();
    }

    public void CheckScore()
    {
    }
    public void Land()
    {
        // Landings are ignored while results are showing, so nothing scores then.
        if(GameScene.instance.m_eState == GAME_STATE.RESULTS)
        {
            return;
        }
        Score();

        m_RigidBody2D.angularVelocity = 0f;
        m_RigidBody2D.velocity = Vector2.zero;
        LeanTween.rotateLocal(gameObject , Vector3.zero , 0.2f);
    }

    public void Flip()
    {
        isFlipped = 1;
        m_RigidBody2D.isKinematic = false;
        // Collisions stay off for the first 0.2 seconds of the flip; EnableColliders turns them
        // back on.
        m_CircleCollider2D.enabled = false;

        // Both positions start at the launch point, so the first Update delta is measured from
        // there.
        m_DeltaPos = transform.position;
        m_CurrentPos = transform.position;

        LeanTween.delayedCall(0.2f , EnableColliders);
    }

    void EnableColliders()
    {
        m_CircleCollider2D.enabled = true;
    }

    public void Reset()
    {
        StopCoroutine("toBounceCheck");
        m_bypassBounceAdd = false;
        // The centre of mass is set half a unit below the centre again on every reset.
        m_RigidBody2D.centerOfMass = new Vector2(0f , -0.5f);
        isFlipped = 0;
        m_RigidBody2D.isKinematic = true;
        Debug.Log("Reset");
    }

    public void SetGravity(float gravityValue)
    {
        m_RigidBody2D.gravityScale = gravityValue;
        // These are exact comparisons: only gravity 12 or 8 gets its own angular drag, and any
        // other value, such as 10, gets 0.4.
        if(gravityValue == 12f)
        {
            m_RigidBody2D.angularDrag = 1.2f;
        }
        else if(gravityValue == 8f)
        {
            m_RigidBody2D.angularDrag = 1f;
        }
        else
        {
            m_RigidBody2D.angularDrag = 0.4f;
        }
    }

    void OnCollisionEnter2D(Collision2D coll) 
    {
        if(coll.gameObject.tag == "Die")
        {
            isFlipped = 3;
        }
        else if (isFlipped == 1 && coll.gameObject.GetComponent<PlatformObject>())
        {
            // A platform counts as progress only if its number is above the current level; landing
            // on the current or a lower one ends the run.
            if(coll.gameObject.GetComponent<PlatformObject>().currentNumber > GameScene.instance.GetLevel())
            {
                if(coll.gameObject.GetComponent<PlatformObject>().isMoving != 0)
                {
                    LeanTween.cancel(coll.gameObject);
                }

                isFlipped = 2;
                Debug.Log("Flip 2");
                // Below level 1000, landing halves both the angular and linear velocity to damp
                // the bounce.
                if (GameScene.instance.GetLevel() < 1000) 
                {
                    m_RigidBody2D.angularVelocity /= 2f;
                    m_RigidBody2D.velocity /= 2f;
                }
            } 
            else 
            {
                GameScene.instance.Die();
                Debug.Log("Flip 0");
            }
        }

        m_LastBouncedPos = transform.localPosition;

        // Outside the cooldown, a contact counts as a bounce if the last frame moved more than 0.2
        // on either axis and the squared speed is over 125 (a speed of about 11.2).
        if(!m_bypassBounceAdd)
        {
            float _BounceDistance = 0.2f;
            if(m_DeltaPos.x > _BounceDistance || m_DeltaPos.x  < -_BounceDistance || m_DeltaPos.y > _BounceDistance || m_DeltaPos.y < -_BounceDistance)
            {

                if(m_RigidBody2D.velocity.sqrMagnitude > 125f)
                {
                    BounceInit();

                }
            }
        }
        else
        {
            // During the cooldown, only a hit sound plays, for squared speeds above 200, with
            // volume scaled so that 265 gives 0.8.
            if(m_RigidBody2D.velocity.sqrMagnitude > 200f)
            {
                ZSingleton<ZAudioMgr>.Instance.PlaySFXVolume(m_audioHit , m_RigidBody2D.velocity.sqrMagnitude / 265f * 0.8f );
            }
        }

        ContactPoint2D contact = coll.contacts[0];
        Vector2 contactPoint = contact.point;

        Debug.Log("BOunce : "+m_RigidBody2D.velocity.sqrMagnitude);

        // Particles appear only on hard hits, with squared speed above 1025 (about 32), placed at
        // the first contact point at Z 50.
        if(m_RigidBody2D.velocity.sqrMagnitude > 1025f)
        {
            m_particleBounce.GetComponent<ParticleSystem>().Clear();
            m_particleBounce.transform.position = new Vector3(contactPoint.x , contactPoint.y , 50f);
            m_particleBounce.SetActive(true);
            m_particleBounce.GetComponent<ParticleSystem>().Play();

        }


        // Restarting the coroutine opens a fresh 0.2-second cooldown on every contact, so contacts
        // within 0.2 seconds of each other add no bounces unless the ball first travels more than
        // 4.5 units.
        StopCoroutine("toBounceCheck");
        StartCoroutine("toBounceCheck");
    }


    void BounceInit()
    {
        // Volume is 0.8 at the threshold squared speed of 125 and grows for faster hits; 250 gives
        // 1.6.
        float _Volume = m_RigidBody2D.velocity.sqrMagnitude / 125f * 0.8f;
        GameScene.instance.UpdateBounces(true , false);

        ZSingleton<ZAudioMgr>.Instance.PlaySFXVolume(m_audioHit , _Volume);
    }

    IEnumerator toBounceCheck()
    {
        m_bypassBounceAdd = true;
        yield return new WaitForSeconds(0.2f);
        m_bypassBounceAdd = false;
        
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Coin")
        {
            coll.gameObject.SetActive(false);
            GameScene.instance.AddCoins(1 , true , false , false);
        }
        else if(coll.GetComponent<TrickyObstacle>() != null)
        {
            TrickyObstacle _Obstacle = coll.GetComponent<TrickyObstacle>();
            switch(_Obstacle.ObstacleType)
            {
                case ObstacleType.Teleporter:
                    // The trail is cleared before the jump so it does not draw a line across the
                    // teleport.
                    m_TrailRenderer.Clear();
                    this.transform.position = _Obstacle.TeleportSetPos;
                    ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_TeleportSound);
                    m_TeleportCoroutine = StartCoroutine("TeleportingSequence");

                    ZSingleton<ZPlatformCenterMgr>.Instance.AchievementForceGive(Achievement.FirstTransfer);
                    break;
                case ObstacleType.Harmful:
                    GameScene.instance.Die();

                    // Counts harmful hits over this component's lifetime; the achievement call
                    // repeats on every hit from the tenth onward.
                    m_FireHitCount++;
                    if(m_FireHitCount >= 10)
                    {
                        ZSingleton<ZPlatformCenterMgr>.Instance.AchievementForceGive(Achievement.FriedBall);
                    }
                    break;
            }
        }
    }

    IEnumerator TeleportingSequence()
    {
        // The velocity is saved, the body is frozen as Static with its holder hidden for 0.2
        // seconds, then restored as Dynamic with the same velocity, so the ball keeps its motion
        // through the teleport.
        m_BallHolder.SetActive(false);
        m_TeleportVelocity = m_RigidBody2D.velocity;
        yield return new WaitForFixedUpdate();
        m_RigidBody2D.bodyType = RigidbodyType2D.Static;

        yield return new WaitForSeconds(0.2f);

        m_BallHolder.SetActive(true);
        m_RigidBody2D.bodyType = RigidbodyType2D.Dynamic;

        m_RigidBody2D.velocity = m_TeleportVelocity;

        yield return null;
    }
    

    void GroundedRoutine()
    {
        if (isGrounded < 2) 
        {
            Debug.Log("Score");
        } 
        else 
        {
            GameScene.instance.Die();
        }
    }

    public void ForceNormalizeBall()
    {
        // Stops any teleport in progress and clears the bounce cooldown, so the ball is visible
        // and bounce counting starts fresh from its current position.
        if (m_TeleportCoroutine != null)
        {
            StopCoroutine("TeleportingSequence");
            m_TeleportCoroutine = null;
        }

        StopCoroutine("toBounceCheck");
        m_bypassBounceAdd = false;
        m_BallHolder.SetActive(true);
        m_LastBouncedPos = transform.position;
    }




}
