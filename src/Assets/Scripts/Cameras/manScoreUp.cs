/*
 * Adds one point each time a collider with the player's tag leaves this zone.
 */
using UnityEngine;

public class manScoreUp : MonoBehaviour
{
	public GameObject scoreManager;
	public string mainChar;

	void OnTriggerExit2D(Collider2D collider)
	{
		if(collider.tag == mainChar)
		{
			scoreManager.GetComponent<scoreDisplay>().IncreaseScore();
		}
		
	}
}
