using UnityEngine;

/// <summary>
/// Scrolls the background along z by scrollSpeed units a second, wrapping every tileSizeZ.
/// </summary>
public class Done_BGScroller : MonoBehaviour
{
	public float scrollSpeed;
	public float tileSizeZ;

	private Vector3 startPosition;
	private float offset;

	void Start ()
	{
		startPosition = transform.position;
	}

	void Update ()
	{
		offset = Mathf.Repeat (offset + scrollSpeed * Time.deltaTime, tileSizeZ);
		transform.position = startPosition + Vector3.forward * offset;
	}
}
