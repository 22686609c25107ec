/*
 * The first time a camera sees the object, enables the sibling ConnectorHealth and then disables
 * this component.
 */
using UnityEngine;

public class VisibleConnector : MonoBehaviour {

	private ConnectorHealth health;
	
	void OnBecameVisible() {
		health.enabled = true;
		enabled = false;
	}

	void Start() {
		health = GetComponent<ConnectorHealth>();
	}
}
