using UnityEngine;
using System.Collections;

/// <summary>
/// A score text that rises by speed a second for lifetime seconds, then goes.
/// </summary>
public class Done_TextPosition : MonoBehaviour
{
	public float speed;
	public float lifetime;

	public void startShowScore ()
	{
		StartCoroutine (showScore ());
	}

	IEnumerator showScore ()
	{
		float end = Time.time + lifetime;
		while (Time.time < end)
		{
			transform.position += new Vector3 (0.0f, speed * Time.deltaTime, 0.0f);
			yield return null;
		}
		Destroy (gameObject);
	}
}
