using UnityEngine;

/// <summary>
/// Holds data only; it has no behaviour of its own.
/// </summary>
public class PlatformObject : MonoBehaviour {
    public GameObject spawnArea;
    public int currentNumber = 0;
    public bool isHeightLock = false;
    public float defaultHeight;
    public MOVESTATES isMoving = MOVESTATES.NONE;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
    }
}
