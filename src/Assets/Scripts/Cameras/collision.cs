/*
 * Ends the run when the player's collider enters this vehicle's trigger. It freezes time, centres
 * the main camera on GameVariables.main, and swaps the game UI for the crash canvas.
 */
using UnityEngine;

public class collision : MonoBehaviour
{
	public Canvas uiCanv;
	public Canvas crashCanv;

	public GameObject GameManager;
	private Camera myCamera;
	public string mainChar;
	
	void Start () {
		this.myCamera = Camera.main;
	}

	void OnTriggerEnter2D (Collider2D col){
		// mainChar is set by GameVariables.SelectPlayer to the player's tag, for example "car".
		if(col.tag == mainChar)
		{
			Time.timeScale = 0;
			this.myCamera.transform.position = new Vector3(GameManager.GetComponent<GameVariables>().main.transform.position.x, GameManager.GetComponent<GameVariables>().main.transform.position.y, -10);
			this.crashCanv.enabled = true;
			this.uiCanv.enabled = false;
		}
	}
}
