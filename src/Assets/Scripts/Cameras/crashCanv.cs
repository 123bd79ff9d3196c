/*
 * On the crash screen's button, shows the lost canvas with a crash message followed by the current
 * total from scoreDisplay, and hides the crash canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class crashCanv : MonoBehaviour
{
	public Canvas crash;
	public Canvas lost;
	public Text lostTitle;
	public GameObject scoreManager;
	void Start()
	{
	}
	void Update()
	{
	}
	public void ExitCrashCanv()
	{
		lost.enabled = true;
		this.lostTitle.text = "Hai fatto un incidente! \n Punteggio complessivo: " + scoreManager.GetComponent<scoreDisplay>().GetScore();
		this.crash.enabled = false;
	}
}
