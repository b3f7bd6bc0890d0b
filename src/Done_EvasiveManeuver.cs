using UnityEngine;
using System.Collections;

/// <summary>
/// Now and then dodges sideways, away from the centre, at up to dodge units a second, and always
/// stays inside the boundary.
/// </summary>
public class Done_EvasiveManeuver : MonoBehaviour
{
	public Done_Boundary boundary;
	public float dodge;
	public float smoothing;
	public float maneuverTime;
	public float maneuverWait;

	private float targetManeuver;

	public void startEvade ()
	{
		StartCoroutine (evade ());
	}

	IEnumerator evade ()
	{
		while (true)
		{
			yield return new WaitForSeconds (Random.Range (maneuverWait / 2, maneuverWait));
			targetManeuver = Random.Range (dodge / 2, dodge) * -Mathf.Sign (transform.position.x);
			yield return new WaitForSeconds (Random.Range (maneuverTime / 2, maneuverTime));
			targetManeuver = 0;
		}
	}

	void FixedUpdate ()
	{
		float newManeuver = Mathf.MoveTowards (rigidbody.velocity.x, targetManeuver, smoothing * Time.deltaTime);
		rigidbody.velocity = new Vector3 (newManeuver, 0.0f, rigidbody.velocity.z);
		rigidbody.position = new Vector3 (Mathf.Clamp (rigidbody.position.x, boundary.xMin, boundary.xMax), 0.0f,
		Mathf.Clamp (rigidbody.position.z, boundary.zMin, boundary.zMax));
	}
}
