/*
 * Keeps its object alive across scene loads and, two seconds after starting, loads the scene named
 * Game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicStuff : MonoBehaviour {

	void Start () {
        DontDestroyOnLoad(gameObject);
        StartCoroutine(LoadGameAfterDelay());
	}

    IEnumerator LoadGameAfterDelay(){
        yield return new WaitForSeconds(2f);
        Application.LoadLevel("Game");
    }
}
