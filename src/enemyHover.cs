/*
 * Bobs the object between startYposition and 0.25 units above it with PingPong on global time,
 * keeping x fixed.
 */
using UnityEngine;

public class enemyHover : MonoBehaviour {
	
	private Transform _t; 

	public float startYposition;
	private float pingPongDist = 0.25f;
	private float pingPongSpeed = 0.525f;
	
	void OnEnable() { 
		_t = transform; 
	}
	
	/// <summary>
	/// At 0.525 speed, one rise of 0.25 takes about 0.48 seconds; assigning a Vector2 also sets z
	/// to 0.
	/// </summary>
	void Update() { 
		_t.position = new Vector2(_t.position.x, startYposition + Mathf.PingPong(Time.time * pingPongSpeed, pingPongDist)); 
	}
}
