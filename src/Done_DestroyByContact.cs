using UnityEngine;

/// <summary>
/// Contact handler of the hazards, the enemy bolts and the boss. A player "Bolt" kills a hazard
/// worth scoreValue (enemy bolts have none), or takes damage off the boss until it falls; anything
/// that reaches the "Player" ends the game.
/// </summary>
public class Done_DestroyByContact : MonoBehaviour
{
	public int scoreValue;
	public float damage;

	private GameObject gameController;

	void Start ()
	{
		gameController = GameObject.FindWithTag ("GameController");
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			other.gameObject.SetActive (false);
			gameObject.SetActive (false);
			gameController.SendMessage ("GameOver");
		}
		else if (other.tag == "Bolt" && scoreValue > 0)
		{
			other.gameObject.SetActive (false);
			Done_HealtBar healtBar = GetComponent<Done_HealtBar> ();
			if (healtBar != null)
			{
				healtBar.reduceHP (damage);
				if (healtBar.isDead ())
				{
					gameObject.SetActive (false);
					// The boss controller shows the results on the AddScore after DestroyBoss.
					gameController.SendMessage ("DestroyBoss");
					gameController.SendMessage ("AddScore", scoreValue);
				}
			}
			else
			{
				gameObject.SetActive (false);
				gameController.SendMessage ("AddScore", scoreValue);
				gameController.SendMessage ("showScoreText", "+" + scoreValue);
			}
		}
	}
}
