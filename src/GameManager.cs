using UnityEngine;

/// <summary>
/// The battle's manager: the scene's tank controller and HUD. Escape opens the game menu.
/// </summary>
public class GameManager : MonoBehaviour
{
	// Attribute
	public TankController	TankControl;
	public TankHUD			HUD;

	// Function
	void Awake()
	{
		TankGame.TankGameManager = this;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			HUD.ShowMenu(true);
	}
}
