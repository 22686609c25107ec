/*
 * Deactivates its object a set delay after each enable, and cancels that pending call if it is
 * disabled first.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

    public float wait = 0.75f; // default 0.75f

    void OnEnable() 
    {
        Invoke("DestroyLaser", wait);
    }

    void DestroyLaser() 
    {
        gameObject.SetActive(false);
    }

    void OnDisable() 
    {
        CancelInvoke("DestroyLaser");
    }
}
