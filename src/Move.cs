/*
 * Pushes its object right by 0.05 units on every physics step.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	void FixedUpdate () {
        gameObject.transform.position += (Vector3.right * 0.05f);
	}
}
