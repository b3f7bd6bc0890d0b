/*
 * Moves the player ship by device tilt and fires pooled shots. Awake puts the prefab named by the
 * "GunSkin" pref into both shot slots. Start builds a pool of five inactive shots and reads the
 * materials and fire rate from PlayerPrefs. Update fires while the left button is held, reusing an
 * inactive pooled shot or adding a new one. FixedUpdate sets the velocity from accelerometer x,
 * keeps the ship inside the boundary and banks it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Done_Boundary 
{
	public float xMin, xMax, zMin, zMax;
}

public class Done_PlayerController : MonoBehaviour
{

	public float speed;
	public float tilt;
	public Done_Boundary boundary;

	public GameObject[] shot;
	public Transform shotSpawn;
	private float fireRate;
	private float nextFire;

	int actualShot;

	List<GameObject> bulletPools;

	void Awake()
	{
		shot [0] = Resources.Load (PlayerPrefs.GetString ("GunSkin"), typeof(GameObject)) as GameObject;
		shot [1] = Resources.Load (PlayerPrefs.GetString ("GunSkin"), typeof(GameObject)) as GameObject;
		// This enables Done_Mover on the loaded prefabs, so every copy made from them starts with
		// it enabled.
		shot[0].GetComponent<Done_Mover>().enabled = true;
		shot[1].GetComponent<Done_Mover>().enabled = true;
	}

	void Start ()
	{
		CreateObjectPool ();
		Material[] mats = new Material[2];

		mats [0] = Resources.Load (PlayerPrefs.GetString ("Player MatA"), typeof(Material)) as Material;
		mats [1] = Resources.Load (PlayerPrefs.GetString ("Player MatA"), typeof(Material)) as Material;

		fireRate = PlayerPrefs.GetFloat ("Fire Rate");

		this.gameObject.renderer.materials = mats;
		actualShot = 0;
	}

	void Update ()
	{
		if (Input.GetMouseButton(0) && Time.time > nextFire) 
		{
			// For example, with a fireRate of 0.25 and a Time.time of 10, the next shot is allowed
			// only after 10.25.
			nextFire = Time.time + fireRate;
			GameObject obj = getPooledObject ();
			obj.transform.position = shotSpawn.position;
			obj.transform.rotation = shotSpawn.rotation;
			obj.SetActive(true);

			if(obj.GetComponent<Done_DestroyByTime>() !=null){
				Debug.Log ("Auto dest player");
								obj.GetComponent<Done_DestroyByTime> ().startAutoDestruction ();		              
						}

			audio.Play();
		}

		if(Input.GetMouseButton(1))
		{
			// Cycles through 0 to shot.Length-1 on every frame the right button is held. It only
			// changes which prefab new pool entries are made from.
			actualShot ++;
			if(actualShot == shot.Length)
			{
				actualShot = 0;
			}
		}
	}

	void FixedUpdate()
	{
		float moveHorizontal = Input.acceleration.x;

		// Speed is applied twice: a speed of 6 and a tilt x of 0.5 give 0.5*2*6 = 6.
		Vector3 movement = new Vector3 (moveHorizontal*(speed/3), 0.0f, 0.0f);
		rigidbody.velocity = movement * speed;

		// Clamps x and z to the boundary and pins y to 0.
		rigidbody.position = new Vector3 (Mathf.Clamp (rigidbody.position.x, boundary.xMin, boundary.xMax),0.0f,
		Mathf.Clamp (rigidbody.position.z, boundary.zMin, boundary.zMax));
		
		// Banks against the motion: a velocity x of 6 with a tilt of 4 gives -24 degrees about z.
		rigidbody.rotation = Quaternion.Euler (0.0f, 0.0f, rigidbody.velocity.x * -tilt);
	}

	void CreateObjectPool(){
		bulletPools = new List<GameObject>(); // Inicializo lista
		for (int i = 0; i < 5; i++) 
				{
					GameObject obj = (GameObject)Object.Instantiate(shot[actualShot],shotSpawn.position,shotSpawn.rotation);	
					obj.SetActive (false);
					bulletPools.Add(obj);         
				}
	}

	GameObject getPooledObject()
		{
			// Hands back the first inactive shot, so shots come back into use once something
			// deactivates them.
			for (int i = 0; i < bulletPools.Count; i++) 
				{
					if(!bulletPools[i].activeInHierarchy)
							{
								return bulletPools[i];
							}         
                }
			// When every shot is active, the pool grows by one shot with no limit.
			GameObject obj = (GameObject)Object.Instantiate(shot[actualShot],shotSpawn.position,shotSpawn.rotation);	
			obj.SetActive (false);
			bulletPools.Add(obj);
			return obj;
		}
}
