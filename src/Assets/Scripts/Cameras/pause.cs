/*
 * Pauses and resumes by setting timeScale and swapping the two canvases. Restart and exit first
 * save the current score under "Total_Score". scoreDisplay reads that key in Start, so the total
 * carries over when the "Ride01" scene is reloaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pause : MonoBehaviour
{
	public Canvas userInterface;
	public Canvas pauseInterface;

	public GameObject scoreManager;
	void Start ()
	{
		this.pauseInterface.enabled = false;
	}

	public void PauseGame()
	{
		Time.timeScale = 0;
		this.pauseInterface.enabled = true;
		this.userInterface.enabled = false;
	}

	public void ResumeGame()
	{
		Time.timeScale = 1;
		this.userInterface.enabled = true;
		this.pauseInterface.enabled = false;
	}

	public void RestartGame()
	{
		PlayerPrefs.SetInt("Total_Score", scoreManager.GetComponent<scoreDisplay>().score);
        SceneManager.LoadScene("Ride01");
	}

	public void ExitGame()
	{
		PlayerPrefs.SetInt("Total_Score", scoreManager.GetComponent<scoreDisplay>().score);
		Application.Quit();
	}
}
