/*
 * Scores one stop zone. The player gains a point the first time its Animator speed drops below 0.1
 * while inside the zone. It loses a point on leaving if it never stopped. Leaving after a stop
 * just resets the flag for the next pass.
 */
using UnityEngine;

public class stop : MonoBehaviour
{
	public bool stopped;
	public GameObject scoreManager;
	public string mainChar;

	void Start()
	{
		this.stopped = false;
	}

	void OnTriggerStay2D(Collider2D collider)
	{
		if (stopped == false && collider.tag == mainChar)
		{
			// Reads the Animator on the entering collider's own object, so the player's collider
			// must sit on the object that has the Animator.
			if(collider.GetComponent<Animator>().speed < 0.1)
			{
				stopped = true;
				scoreManager.GetComponent<scoreDisplay>().IncreaseScore();
			}
		}
	}
	void OnTriggerExit2D(Collider2D collider)
	{
		if(collider.tag == mainChar)
		{
			if(stopped == true)
			{
				stopped = false;
			}
			else
			{
				scoreManager.GetComponent<scoreDisplay>().DecreaseScore();
			}
		}
	}
}
