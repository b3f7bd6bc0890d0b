/*
 * Keeps a reusable set of copies of one prefab. instantiate() must be called first; it creates
 * pooledAmount inactive copies. getPooledObject returns the first inactive copy, or makes a new
 * one when willGrow is set, or returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class Done_ObjectPolling : MonoBehaviour {

	public GameObject pooledObject;
	private List<GameObject> pooledObjects;
	public int pooledAmount = 2;
	public bool willGrow = true;

	public Done_ObjectPolling(){
		
	}

	public void instantiate(){
		pooledObjects = new List<GameObject>();
		for(int i = 0; i < pooledAmount; i++){
			GameObject obj = (GameObject) Instantiate(pooledObject);
			obj.SetActive(false);
			pooledObjects.Add(obj);
		}
	}

	public GameObject getPooledObject()
	{
		for(int i = 0; i < pooledObjects.Count; i++){
			if(!pooledObjects[i].activeInHierarchy){
				return pooledObjects[i];
			}
		}
		
		if(willGrow){
			// Unlike the copies made by instantiate(), a grown copy isn't deactivated here, so it
			// counts as in use until something deactivates it.
			GameObject obj = (GameObject) Instantiate(pooledObject);
			pooledObjects.Add(obj);
			return obj;
		}

		return null;
	}

}
