/*
 * A boundary trigger that follows the camera horizontally and re-centres every half second. As the
 * bottom boundary, a bird tagged "bird" falling in saves the timer's whole seconds as LastScore
 * and loads the score scene, and whatever enters is destroyed two seconds later. As the top
 * boundary, it pushes intruders down and tells Game the top was reached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TopCollider : MonoBehaviour {

	float stageHeight;
	Vector3 CameraPosition;
	Transform mainCam;
	[SerializeField]
	bool top;
	void Start(){
		mainCam = Camera.main.transform;
		CameraPosition = mainCam.position;
		StartCoroutine(SlowUpdate());
	}

    private IEnumerator SlowUpdate(){

		while(true){
			CameraPosition = mainCam.position;
			transform.position = new Vector3(CameraPosition.x, transform.position.y, CameraPosition.z);
			yield return new WaitForSeconds(0.5f);
		}
	}

	private void OnTriggerEnter2D(Collider2D other){
        if(!top){
            if(other.gameObject.tag == "bird"){
                int time = (int)FindObjectOfType<Timer>().time;
                PlayerPrefs.SetInt("LastScore", time);
                Application.LoadLevel("TotalScene");
            }     
            if(other.gameObject.tag == "Fbird"){
                Game.instance.numOfBirds--;
            }
            Destroy(other.gameObject,2);
        }else{
            // The push is twice upSpeed: with upSpeed 0.1 the object drops 0.2 units, undoing two
            // climbing steps.
            other.transform.position += Vector3.down * Game.instance.upSpeed*2;
            if(other.gameObject.tag == "bird" || other.gameObject.tag == "Fbird"){
                Game.instance.SetBirdsTochedTopColider(true);
            }
        }
        
	}

	
}
