/*
 * Destroys its own object one second after starting, using a coroutine that waits and then calls
 * Destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimedDestroy : MonoBehaviour {

    void Start(){
        StartCoroutine(DelayedDestruction(1f));
    }

    IEnumerator DelayedDestruction(float delay)
    {
        yield return new WaitForSeconds(delay);

        // Destroy the actual object.
        Destroy(gameObject);
    }
}
