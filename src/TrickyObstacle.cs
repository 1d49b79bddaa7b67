/*
 * Describes an obstacle the ball can meet. WaterBottle reads its ObstacleType to decide between
 * teleporting and dying. When type is 6 or 7, the object oscillates along X (or along Y if
 * isUpDown is set) around the position it had when enabled. The offset is sin(time × amplitude) ×
 * magnitude, with time advancing at twice real time, so amplitude sets the speed and magnitude the
 * distance.
 */
using UnityEngine;

public class TrickyObstacle : MonoBehaviour 
{
    public int type;
    public ObstacleType ObstacleType;

    
    private Vector3 m_NormalPosition;
    private float m_CurrentTime;

    [Space]
    [Header("Varied")]
    [SerializeField]
    private float m_Amplitude;
    [SerializeField]
    private float m_Magnitude;
    [SerializeField]
    private bool m_isUpDown;

    [Space]
    [SerializeField]
    private Vector2 m_TeleportPosTo;
    public float GetAmplitude
    {
        get{ return m_Amplitude;}
        set{m_Amplitude = value;}
    }
    public float GetMagnitude
    {
        get{ return m_Magnitude;}
        set{m_Magnitude = value;}
    }
    public bool isUpDown
    { 
        get{ return m_isUpDown;}
        set{m_isUpDown = value;}

    }
    public Vector3 TeleportSetPos
    {
        // The teleport target always has a Z of 50, whatever Z is assigned.
        get{ return new Vector3(m_TeleportPosTo.x , m_TeleportPosTo.y , 50f);}
        set{m_TeleportPosTo = new Vector3(value.x , value.y , 50f);}
    }

    void OnEnable()
    {
        // The rest position is captured again on every enable, so re-enabling the object while it
        // is displaced re-centres the oscillation on its current spot.
        m_NormalPosition = transform.position;
        m_CurrentTime = 0f;
        if(isMovingType)
        {
            UpdatePos();
        }
    }

    void Update()
    {
        if(isMovingType)
        {
            m_CurrentTime += Time.deltaTime * 2f;
            UpdatePos();
        }
    }

    void UpdatePos()
    {
        if(!m_isUpDown)
        {
            transform.position = new Vector3(m_NormalPosition.x + getSineWave , m_NormalPosition.y , m_NormalPosition.z);
        }
        else
        {
            transform.position = new Vector3(m_NormalPosition.x  , m_NormalPosition.y + getSineWave , m_NormalPosition.z);
        }

    }

    float getSineWave
    {
        get
        {
            return Mathf.Sin(m_CurrentTime * m_Amplitude) * m_Magnitude;
        }
    }


    bool isMovingType
    {
        get
        {
            return (type == 6 || type == 7);
        }
    }
}
