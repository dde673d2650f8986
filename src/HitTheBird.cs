using UnityEngine;

/// <summary>
/// The attacking bird's script: a flock or lead bird it touches is handed to the game, which decides
/// whether it falls.
/// </summary>
public class HitTheBird : MonoBehaviour {

	private void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "bird" || other.gameObject.tag == "Fbird"){
			Game.instance.DestroyFlyingBird(other.gameObject, gameObject);
		}
	}
}
