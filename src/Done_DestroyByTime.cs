using UnityEngine;
using System.Collections;

/// <summary>
/// After lifetime seconds the object goes inactive, which hands it back to its pool.
/// </summary>
public class Done_DestroyByTime : MonoBehaviour
{
	public float lifetime;

	public void startAutoDestruction ()
	{
		StartCoroutine (autoDestruction ());
	}

	IEnumerator autoDestruction ()
	{
		yield return new WaitForSeconds (lifetime);
		gameObject.SetActive (false);
	}
}
