/*
 * Sets the rigidbody's velocity along its forward axis at speed in Start, and incrementSpeed
 * subtracts from the z velocity, speeding it toward negative z.
 */
using UnityEngine;

public class Done_Mover : MonoBehaviour
{
	public float speed;
	public bool boss;
	
	void Start ()
	{
		rigidbody.velocity = transform.forward * speed;
	}
	public void incrementSpeed(float newSpeed){
		rigidbody.velocity -= new Vector3 (0.0f, 0.0f, newSpeed);
	}
}
