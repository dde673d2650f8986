/*
 * Registers each bird with Game so it can be recruited, records its horizontal movement each
 * frame, and plays Fly only while it is off any object tagged Chain.
 */
using UnityEngine;

public class TochTheCable : MonoBehaviour {
    Animator animator;
    public float xVelocity = 0;
	Vector3 lastPos;
	
	
	
	void Start () {
        animator = GetComponent<Animator>();
		lastPos = transform.position;
		Game.instance.BirdsLocationsList().Add(gameObject);
	}

	void Update () {

		// This is the displacement since the previous frame, not a speed per second. Game checks
		// it against zero to decide whether a hit counts.
		xVelocity =  transform.position.x - lastPos.x;
		lastPos = transform.position;
        animator.SetInteger("Random", Random.Range(0,4));
	}


	private void OnCollisionStay2D(Collision2D coll){

		if(coll.gameObject.tag == "Chain"){
                animator.SetBool("Fly", false);
		}
	}

	private void OnCollisionExit2D(Collision2D coll){

		if(coll.gameObject.tag == "Chain"){
                animator.SetBool("Fly", true);
		}
        
	}
}
