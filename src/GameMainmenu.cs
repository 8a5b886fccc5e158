/*
 * Scene and menu buttons: each loads a scene, resumes the battle, flags game over or quits, and
 * resets time scale where a pause could leave it frozen.
 */
using UnityEngine; 
using UnityEngine.SceneManagement; 
 
public class GameMainmenu : MonoBehaviour 
{ 
	void Start(){
		Time.timeScale = 1;
		SolvoVik.MouseLock.MouseLocked = false;
	}
	public void BackToMainmenu(){
		SceneManager.LoadScene("Menu");
	}
	public void Play(){
		SceneManager.LoadScene("Battle_Forest");
	}

	public void Continue(){
		// With no target tank there is nothing to resume, so the battle scene loads afresh
		// instead.
		if(TankGame.TankGameManager.TankControl.TargetTank == null)
			SceneManager.LoadScene("Battle_Forest");
		else
			TankGame.TankGameManager.HUD.ShowMenu (false);

		Time.timeScale = 1;
	}

	public void GameOver(){
		Time.timeScale = 1;
		DataManager.Instance.m_nGameState = GameState.GAMEOVER;
	}

	public void ExitGame(){
		Application.Quit();
	}
	
	public void GetProject(){
	}
} 
