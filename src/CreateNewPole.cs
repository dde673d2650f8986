using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Creates the poles as the camera moves on; each copy's PoleDestroyed removes it from Poles again.
/// </summary>
public class CreateNewPole : MonoBehaviour {

	public List<GameObject> Poles = new List<GameObject>();
	public float distance;

	void Start(){
		Poles.Add(Game.instance.FirstPole);
	}

	void Update(){
		GameObject newest = Poles[Poles.Count - 1];
		// A new pole is placed once the newest one stands left of the camera's right edge.
		if(newest.transform.position.x < Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)).x){
			GameObject pole = Instantiate(newest);
			pole.transform.position = newest.transform.position + Vector3.right * distance;
			pole.GetComponent<PoleDestroyed>().poleScript = this;
			Poles.Add(pole);
		}
	}
}
