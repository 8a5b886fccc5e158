/*
 * Runs the loading screen. It picks one of four backgrounds and a random tip, fades the background
 * in over one second, and fills the progress slider over four seconds. It then fades the
 * background out and loads the Battle_Forest scene. Update drives all three steps every frame, and
 * fade-in and fade-out share m_fFadeCount as the alpha.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	// Attribute
	public UISprite		m_sprLoadingBG;
	public UISlider		m_sldProgress;
	public UILabel		m_lbTip;
	
	/// <summary>
	/// Progress from 0 to 1; reaching 1 starts the fade-out.
	/// </summary>
	private float		m_fLoadingCount;
	private bool		m_bFadeOut;
	private float		m_fFadeCount;
	private int			m_nTipCount = 1;
	private bool		m_bFadeIn = true;

	// Function
	void Start () 
	{
		DataManager.Instance.m_nGameState = GameState.LOADING;
		
		// Integer Random.Range excludes the upper bound, so 0 to 3 plus 1 selects loading_01 to
		// loading_04.
		int     nLoadingNo = Random.Range(0, 4) + 1;
		m_sprLoadingBG.spriteName = "loading_0" + nLoadingNo.ToString();
		
		OnPressRandomTip();		
	}
	
	void	Update ()
	{
		UpdateFadeIn();
		UpdateFadeOut();		
		UpdateLoading();
	}
	
	void	UpdateFadeIn()
	{
		if (m_bFadeIn == false)
			return;
			
		m_fFadeCount += Time.deltaTime;
		if (m_fFadeCount >= 1.0f)
		{
			m_fFadeCount = 1.0f;
			m_bFadeIn = false;
		}
		m_sprLoadingBG.alpha = m_fFadeCount;
	}
	
	void	UpdateFadeOut()
	{
		if (m_bFadeOut == false)
			return;
			
		m_fFadeCount -= Time.deltaTime;
		if (m_fFadeCount <= 0.0f)
		{
			m_fFadeCount = 0.0f;
			m_bFadeOut = false;
			Application.LoadLevel("Battle_Forest");
		}		
		m_sprLoadingBG.alpha = m_fFadeCount;
	}
	
	void	UpdateLoading()
	{
		// Dividing by 4 makes the bar take four seconds; at 60 fps each frame adds about 0.0042.
		m_fLoadingCount += Time.deltaTime / 4.0f;
		if (m_fLoadingCount >= 1.0f)
		{
			m_fLoadingCount = 1.0f;
			m_bFadeOut = true;
		}
		
		m_sldProgress.value = m_fLoadingCount;
	}
	
	public void	OnPressRandomTip()
	{
		// Tip numbers 1 to 7 map to text entries 1201 to 1207.
		m_nTipCount = Random.Range(0, 7) + 1;
		
		if (DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean)
		{
			m_lbTip.text = DataManager.Instance.GetTextData().GetComment_kr(1200+m_nTipCount);
		}
		else if (DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean)
		{
			m_lbTip.text = DataManager.Instance.GetTextData().GetComment(1200+m_nTipCount);
		}
	}
}
