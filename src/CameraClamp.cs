using UnityEngine;

/// <summary>
/// Each frame x is kept from the current position while y and z are overwritten with yPos and zPos.
/// The camera follows sideways but never leaves that height and depth.
/// </summary>
public class CameraClamp : MonoBehaviour {

    public float yPos;
    public float zPos;

    //Set up references
    private Transform ObjectTransform;


    //Set up vars
    private Vector3 ObjectPos;

    // Use this for initialization
    void Start () {

        //Object setup
        ObjectTransform = transform;
    }
	
	// Update is called once per frame
	void Update () {

        //Get objet position, clamp it down (or reset it) to the level you want.
        ObjectTransform.position = new Vector3(ObjectTransform.position.x, yPos, zPos);
	}
}
