/*
 * Keeps a reusable set of inactive copies of pooledObject. Awake creates pooledAmount of them and
 * puts them under the object tagged Stash when one exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pooler : MonoBehaviour {
	public static Pooler current;
	public GameObject pooledObject;
	public GameObject stash;
	public List<GameObject> pooledObjects;
	public int pooledAmount = 20;
	public bool willGrow = true;

	void Awake(){
		current = this;
		stash = GameObject.FindWithTag("Stash");
		pooledObjects = new List<GameObject>();

		for(int i = 0; i < pooledAmount; i++){
			GameObject obj = Instantiate(pooledObject);
			obj.SetActive(false);
			pooledObjects.Add(obj);
			if(stash != null){
				obj.transform.parent = stash.transform;
			}

		}
	}
	
	/// <summary>
	/// Returns the first inactive copy. When every copy is active, it adds a new one if willGrow is
	/// set and returns null otherwise; grown copies are not placed under the stash.
	/// </summary>
	public GameObject getPooledObject(){
		for(int i = 0; i < pooledObjects.Count; i++){
			if(!pooledObjects[i].activeInHierarchy){
				return pooledObjects[i];
			}
		}

		if(willGrow){
			GameObject obj  = Instantiate(pooledObject);
			pooledObjects.Add(obj);
			return obj;
		}
		print("no object");
		return null;
	}
	 
}
