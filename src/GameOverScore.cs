/*
 * Copies the player score into a text label every frame, when one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScore : MonoBehaviour
{
	public Text ScoreText;

	void Start()
	{}

	void Update()
	{
		if(ScoreText != null)
			ScoreText.text = TankGame.PlayerScore.ToString();
	}
}
