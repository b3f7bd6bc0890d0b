using UnityEngine;
using System.Collections;

/// <summary>
/// After delay seconds, fires a shot from shotSpawn every fireRate seconds while the object is
/// active. Shots come from shotPool.
/// </summary>
public class Done_WeaponController : MonoBehaviour
{
	public Done_ObjectPolling shotPool;
	public Transform shotSpawn;
	public float fireRate;
	public float delay;

	void Awake ()
	{
		shotPool.instantiate ();
	}

	public void startFire ()
	{
		StartCoroutine (fire ());
	}

	IEnumerator fire ()
	{
		yield return new WaitForSeconds (delay);
		while (true)
		{
			GameObject shot = shotPool.getPooledObject ();
			shot.transform.position = shotSpawn.position;
			shot.transform.rotation = shotSpawn.rotation;
			shot.SetActive (true);
			shot.GetComponent<Done_DestroyByTime> ().startAutoDestruction ();
			yield return new WaitForSeconds (fireRate);
		}
	}
}
