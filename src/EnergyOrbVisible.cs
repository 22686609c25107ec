using UnityEngine;

public class EnergyOrbVisible : MonoBehaviour {

    // PRIVATE VARIABLES
    EnergyOrbCollision col;

    /// <summary>
    /// This only enables the collision script. Nothing here disables it again when the orb leaves
    /// view.
    /// </summary>
    void OnBecameVisible() {
        col.enabled = true;
    }

	// Use this for initialization
	void Start () {
        col = GetComponent<EnergyOrbCollision>(); // get EnergyOrbCollision script
	}
}
