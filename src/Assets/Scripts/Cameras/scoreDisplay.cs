/*
 * Holds the running score and refreshes its text every frame. Start loads the saved total, and
 * PlayerPrefs.GetInt returns 0 when the key is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreDisplay : MonoBehaviour
{
	public Text scoreText;
	public int score;

	void Start()
	{
		score = PlayerPrefs.GetInt("Total_Score");
	}

	void Update()
	{
		scoreText.text = "Punti: "+ score;
	}

	public int GetScore()
	{
		return score;
	}

	public void IncreaseScore()
	{
		score += 1;
	}

	public void DecreaseScore()
	{
		score -= 1;
	}
}
