using UnityEngine;
using System.Collections;

/// <summary>
/// Records child transforms at start and restores them whenever this object is re-enabled, so
/// pooled obstacles reappear intact.
/// </summary>
public class objectPositionReset : MonoBehaviour {

    public Transform[] objectToSet;
    /// <summary>
    /// objectPosition and objectRotation must be at least as long as objectToSet.
    /// </summary>
    public Vector3[] objectPosition;
    public Vector3[] objectRotation;
    public bool block;
    public Transform pilon;
    bool resetting;
	// Use this for initialization
	void Start () {
        getPositions();

	}
    /// <summary>
    /// OnEnable also runs before Start on first activation, restoring the serialized arrays before
    /// getPositions fills them.
    /// </summary>
    void OnEnable()
    {
        setPositions();
    }
	// Update is called once per frame
	void Update () {
        if (block)
        {
            // With block set, the whole obstacle is disabled once the pilon falls below y = -5,
            // but not while a reset is still putting it back.
            if (pilon.position.y < -5 && !resetting)
            {
                this.gameObject.SetActive(false);
            }
        }
	}
    void getPositions()
    {
        for (int i = 0; i < objectToSet.Length; i++)
        {
            objectPosition[i] = objectToSet[i].localPosition;
            objectRotation[i] = objectToSet[i].localEulerAngles;
        }
    }
    IEnumerator routinePositions()
    {
        // Waits one frame so restoring positions and velocities happens after activation; each
        // object is then reset one frame apart.
        resetting = true;
        yield return new WaitForEndOfFrame();
        Debug.Log("objects are being reset");
        for (int i = 0; i < objectToSet.Length; i++)
        {
             
            objectToSet[i].rigidbody.velocity = new Vector3(0,0,0);
            objectToSet[i].localPosition = objectPosition[i];
            objectToSet[i].localEulerAngles = objectRotation[i];
            if(block){
                objectToSet[i].gameObject.SetActive(true);
            }
            yield return new WaitForEndOfFrame();
        }
        resetting = false;
        
        
    }
    public void setPositions()
    {
        StartCoroutine(routinePositions());
    }
}
