/*
 * When its pole is destroyed, removes that pole from the Poles list of poleScript.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoleDestroyed : MonoBehaviour {

	public CreateNewPole poleScript;
			
	private void OnDestroy(){

		poleScript.Poles.Remove(gameObject);
		
	}

}
