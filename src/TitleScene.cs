/*
 * Runs the title screen. Start either loads the saved account or fills in the account DataManager
 * already holds, deriving a location from the system language when it has none. With a loaded
 * account the file is rewritten only when the location was empty; on a first run it is always
 * written. Start then applies the graphics tier to the camera, starts the title music and sends a
 * login request through PHP. Update waits 3 seconds and then blinks the start label, and
 * OnPressToStart only leaves for the Lobby once that wait is over.
 */
using UnityEngine;

public class TitleScene : MonoBehaviour {

	/// <summary>
	/// Object that carries the camera image effects InitGraphicsOption switches on or off; it must
	/// be assigned, since GetComponent is called on it directly.
	/// </summary>
	public GameObject m_objCam;
	/// <summary>
	/// Hidden in Start, shown once the 3-second delay ends, and then toggled by Update so that it
	/// blinks.
	/// </summary>
	public UILabel lbTouchtoStart;

	/// <summary>
	/// Set by Update once the delay passes; until then the label stays hidden and OnPressToStart
	/// does nothing.
	/// </summary>
	private bool m_bStart = false;
	/// <summary>
	/// Seconds accumulated toward the 3-second delay; reset to 0 when the delay ends.
	/// </summary>
	private float m_fStartTime = 0.0f;
	/// <summary>
	/// Seconds since the label last changed visibility; it is reset at each toggle, so every on or
	/// off phase lasts just over 0.5 seconds.
	/// </summary>
	private float m_fBlinkTime = 0.0f;

	/// <summary>
	/// Title music clip loaded in Start and handed to SoundManager for playback.
	/// </summary>
	private AudioClip m_acBGM;

	// Use this for initialization
	void Start () {
        
        // Fixed market tag, used only as the device parameter of the login request at the end of
        // Start.
        string strMarketType = "android";

        // Read once here; it becomes the id of the login request and, on a first run, is stored on
        // the new account.
        string strUniqueID = SystemInfo.deviceUniqueIdentifier;

        // Branches on whether a save file exists. With one, the saved account replaces the one
        // DataManager holds. Without one, the account already held is filled in and saved, so a
        // later launch that finds the file takes this branch.
        if(DataManager.Instance.GetSaveData().IsHaveFile( Save.FILE ))
        {
            DataManager.Instance.SetAccount( DataManager.Instance.GetSaveData().LoadGameData<SaveData>( Save.FILE ).GetAccount() );

            // A location counts as missing when it is null or empty. Only then is it derived from
            // the language and the file rewritten, so an existing location is never overwritten
            // here.
            if(DataManager.Instance.GetAccount().GetLocation() == null || DataManager.Instance.GetAccount().GetLocation() == string.Empty)
            {
                // Each listed SystemLanguage maps to one location string, for example English to
                // us and Japanese to jp. A language with no branch leaves the location as it was,
                // still null or empty, and the save below still runs.
                SystemLanguage systemLanguage = Application.systemLanguage;

                // Most values are short lowercase codes, but a few, such as Arab, Basque and
                // Catalan, are whole words, so the stored values do not share one format.
                if(systemLanguage == SystemLanguage.Afrikaans)
                {
                    DataManager.Instance.GetAccount().SetLocation( "africa" );
                }
                else if(systemLanguage == SystemLanguage.Arabic)
                {
                    DataManager.Instance.GetAccount().SetLocation( "Arab" );
                }
                else if(systemLanguage == SystemLanguage.Basque)
                {
                    DataManager.Instance.GetAccount().SetLocation( "Basque" );
                }
                else if(systemLanguage == SystemLanguage.Belarusian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "by" );
                }
                else if(systemLanguage == SystemLanguage.Bulgarian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "bg" );
                }
                else if(systemLanguage == SystemLanguage.Catalan)
                {
                    DataManager.Instance.GetAccount().SetLocation( "Catalan" );
                }
                else if(systemLanguage == SystemLanguage.Chinese)
                {
                    DataManager.Instance.GetAccount().SetLocation( "cn" );
                }
                else if(systemLanguage == SystemLanguage.Czech)
                {
                    DataManager.Instance.GetAccount().SetLocation( "cz" );
                }
                else if(systemLanguage == SystemLanguage.Danish)
                {
                    DataManager.Instance.GetAccount().SetLocation( "da" );
                }
                else if(systemLanguage == SystemLanguage.Dutch)
                {
                    DataManager.Instance.GetAccount().SetLocation( "nl" );
                }
                else if(systemLanguage == SystemLanguage.English)
                {
                    DataManager.Instance.GetAccount().SetLocation( "us" );
                }
                else if(systemLanguage == SystemLanguage.Estonian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "et" );
                }
                else if(systemLanguage == SystemLanguage.Faroese)
                {
                    DataManager.Instance.GetAccount().SetLocation( "fo" );
                }
                else if(systemLanguage == SystemLanguage.Finnish)
                {
                    DataManager.Instance.GetAccount().SetLocation( "fi" );
                }
                else if(systemLanguage == SystemLanguage.French)
                {
                    DataManager.Instance.GetAccount().SetLocation( "fr" );
                }
                else if(systemLanguage == SystemLanguage.German)
                {
                    DataManager.Instance.GetAccount().SetLocation( "de" );
                }
                else if(systemLanguage == SystemLanguage.Greek)
                {
                    DataManager.Instance.GetAccount().SetLocation( "el" );
                }
                else if(systemLanguage == SystemLanguage.Hebrew)
                {
                    DataManager.Instance.GetAccount().SetLocation( "he" );
                }
                else if(systemLanguage == SystemLanguage.Hungarian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "hu" );
                }
                else if(systemLanguage == SystemLanguage.Icelandic)
                {
                    DataManager.Instance.GetAccount().SetLocation( "is" );
                }
                else if(systemLanguage == SystemLanguage.Indonesian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "id" );
                }
                else if(systemLanguage == SystemLanguage.Italian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "it" );
                }
                else if(systemLanguage == SystemLanguage.Japanese)
                {
                    DataManager.Instance.GetAccount().SetLocation( "jp" );
                }
                else if(systemLanguage == SystemLanguage.Korean)
                {
                    DataManager.Instance.GetAccount().SetLocation( "kr" );
                }
                else if(systemLanguage == SystemLanguage.Latvian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "lv" );
                }
                else if(systemLanguage == SystemLanguage.Lithuanian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "lt" );
                }
                else if(systemLanguage == SystemLanguage.Norwegian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "no" );
                }
                else if(systemLanguage == SystemLanguage.Polish)
                {
                    DataManager.Instance.GetAccount().SetLocation( "pl" );
                }
                else if(systemLanguage == SystemLanguage.Portuguese)
                {
                    DataManager.Instance.GetAccount().SetLocation( "pt" );
                }
                else if(systemLanguage == SystemLanguage.Romanian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "ro" );
                }
                else if(systemLanguage == SystemLanguage.Russian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "ru" );
                }
                else if(systemLanguage == SystemLanguage.SerboCroatian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "sh" );
                }
                else if(systemLanguage == SystemLanguage.Slovak)
                {
                    DataManager.Instance.GetAccount().SetLocation( "sk" );
                }
                else if(systemLanguage == SystemLanguage.Slovenian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "si" );
                }
                else if(systemLanguage == SystemLanguage.Spanish)
                {
                    DataManager.Instance.GetAccount().SetLocation( "es" );
                }
                else if(systemLanguage == SystemLanguage.Swedish)
                {
                    DataManager.Instance.GetAccount().SetLocation( "sv" );
                }
                else if(systemLanguage == SystemLanguage.Thai)
                {
                    DataManager.Instance.GetAccount().SetLocation( "th" );
                }
                else if(systemLanguage == SystemLanguage.Turkish)
                {
                    DataManager.Instance.GetAccount().SetLocation( "tr" );
                }
                else if(systemLanguage == SystemLanguage.Ukrainian)
                {
                    DataManager.Instance.GetAccount().SetLocation( "uk" );
                }
                else if(systemLanguage == SystemLanguage.Vietnamese)
                {
                    DataManager.Instance.GetAccount().SetLocation( "vi" );
                }
                else if(systemLanguage == SystemLanguage.Unknown)
                {
                    // Unknown is matched explicitly and stored as the literal word Unknown.
                    DataManager.Instance.GetAccount().SetLocation( "Unknown" );
                }

                // Puts the updated account into the save data before writing it, so the file on
                // disk carries the new location.
                DataManager.Instance.GetSaveData().SetAccount( DataManager.Instance.GetAccount() );
                DataManager.Instance.GetSaveData().SaveGameData<SaveData>( DataManager.Instance.GetSaveData(), Save.FILE );
            }
        }
        else
        {
            // First run: the same language-to-location mapping is applied to the account
            // DataManager already holds, since nothing was loaded.
            SystemLanguage systemLanguage = Application.systemLanguage;

            if(systemLanguage == SystemLanguage.Afrikaans)
            {
                DataManager.Instance.GetAccount().SetLocation( "africa" );
            }
            else if(systemLanguage == SystemLanguage.Arabic)
            {
                DataManager.Instance.GetAccount().SetLocation( "Arab" );
            }
            else if(systemLanguage == SystemLanguage.Basque)
            {
                DataManager.Instance.GetAccount().SetLocation( "Basque" );
            }
            else if(systemLanguage == SystemLanguage.Belarusian)
            {
                DataManager.Instance.GetAccount().SetLocation( "by" );
            }
            else if(systemLanguage == SystemLanguage.Bulgarian)
            {
                DataManager.Instance.GetAccount().SetLocation( "bg" );
            }
            else if(systemLanguage == SystemLanguage.Catalan)
            {
                DataManager.Instance.GetAccount().SetLocation( "Catalan" );
            }
            else if(systemLanguage == SystemLanguage.Chinese)
            {
                DataManager.Instance.GetAccount().SetLocation( "cn" );
            }
            else if(systemLanguage == SystemLanguage.Czech)
            {
                DataManager.Instance.GetAccount().SetLocation( "cz" );
            }
            else if(systemLanguage == SystemLanguage.Danish)
            {
                DataManager.Instance.GetAccount().SetLocation( "da" );
            }
            else if(systemLanguage == SystemLanguage.Dutch)
            {
                DataManager.Instance.GetAccount().SetLocation( "nl" );
            }
            else if(systemLanguage == SystemLanguage.English)
            {
                DataManager.Instance.GetAccount().SetLocation( "us" );
            }
            else if(systemLanguage == SystemLanguage.Estonian)
            {
                DataManager.Instance.GetAccount().SetLocation( "et" );
            }
            else if(systemLanguage == SystemLanguage.Faroese)
            {
                DataManager.Instance.GetAccount().SetLocation( "fo" );
            }
            else if(systemLanguage == SystemLanguage.Finnish)
            {
                DataManager.Instance.GetAccount().SetLocation( "fi" );
            }
            else if(systemLanguage == SystemLanguage.French)
            {
                DataManager.Instance.GetAccount().SetLocation( "fr" );
            }
            else if(systemLanguage == SystemLanguage.German)
            {
                DataManager.Instance.GetAccount().SetLocation( "de" );
            }
            else if(systemLanguage == SystemLanguage.Greek)
            {
                DataManager.Instance.GetAccount().SetLocation( "el" );
            }
            else if(systemLanguage == SystemLanguage.Hebrew)
            {
                DataManager.Instance.GetAccount().SetLocation( "he" );
            }
            else if(systemLanguage == SystemLanguage.Hungarian)
            {
                DataManager.Instance.GetAccount().SetLocation( "hu" );
            }
            else if(systemLanguage == SystemLanguage.Icelandic)
            {
                DataManager.Instance.GetAccount().SetLocation( "is" );
            }
            else if(systemLanguage == SystemLanguage.Indonesian)
            {
                DataManager.Instance.GetAccount().SetLocation( "id" );
            }
            else if(systemLanguage == SystemLanguage.Italian)
            {
                DataManager.Instance.GetAccount().SetLocation( "it" );
            }
            else if(systemLanguage == SystemLanguage.Japanese)
            {
                DataManager.Instance.GetAccount().SetLocation( "jp" );
            }
            else if(systemLanguage == SystemLanguage.Korean)
            {
                DataManager.Instance.GetAccount().SetLocation( "kr" );
            }
            else if(systemLanguage == SystemLanguage.Latvian)
            {
                DataManager.Instance.GetAccount().SetLocation( "lv" );
            }
            else if(systemLanguage == SystemLanguage.Lithuanian)
            {
                DataManager.Instance.GetAccount().SetLocation( "lt" );
            }
            else if(systemLanguage == SystemLanguage.Norwegian)
            {
                DataManager.Instance.GetAccount().SetLocation( "no" );
            }
            else if(systemLanguage == SystemLanguage.Polish)
            {
                DataManager.Instance.GetAccount().SetLocation( "pl" );
            }
            else if(systemLanguage == SystemLanguage.Portuguese)
            {
                DataManager.Instance.GetAccount().SetLocation( "pt" );
            }
            else if(systemLanguage == SystemLanguage.Romanian)
            {
                DataManager.Instance.GetAccount().SetLocation( "ro" );
            }
            else if(systemLanguage == SystemLanguage.Russian)
            {
                DataManager.Instance.GetAccount().SetLocation( "ru" );
            }
            else if(systemLanguage == SystemLanguage.SerboCroatian)
            {
                DataManager.Instance.GetAccount().SetLocation( "sh" );
            }
            else if(systemLanguage == SystemLanguage.Slovak)
            {
                DataManager.Instance.GetAccount().SetLocation( "sk" );
            }
            else if(systemLanguage == SystemLanguage.Slovenian)
            {
                DataManager.Instance.GetAccount().SetLocation( "si" );
            }
            else if(systemLanguage == SystemLanguage.Spanish)
            {
                DataManager.Instance.GetAccount().SetLocation( "es" );
            }
            else if(systemLanguage == SystemLanguage.Swedish)
            {
                DataManager.Instance.GetAccount().SetLocation( "sv" );
            }
            else if(systemLanguage == SystemLanguage.Thai)
            {
                DataManager.Instance.GetAccount().SetLocation( "th" );
            }
            else if(systemLanguage == SystemLanguage.Turkish)
            {
                DataManager.Instance.GetAccount().SetLocation( "tr" );
            }
            else if(systemLanguage == SystemLanguage.Ukrainian)
            {
                DataManager.Instance.GetAccount().SetLocation( "uk" );
            }
            else if(systemLanguage == SystemLanguage.Vietnamese)
            {
                DataManager.Instance.GetAccount().SetLocation( "vi" );
            }
            else if(systemLanguage == SystemLanguage.Unknown)
            {
                DataManager.Instance.GetAccount().SetLocation( "Unknown" );
            }

            // The device identifier is stored on the account only in this first-run branch; a
            // loaded account keeps the identifier it was saved with.
            DataManager.Instance.GetAccount().m_strdeviceUniqueIdentifier = strUniqueID;
            // Writing Save.FILE here means that a later launch which finds the file takes the
            // loading branch above.
            DataManager.Instance.GetSaveData().SetAccount( DataManager.Instance.GetAccount() );
            DataManager.Instance.GetSaveData().SaveGameData<SaveData>( DataManager.Instance.GetSaveData(), Save.FILE );
        }
        
        // Runs after the account is settled, because the graphics tier is read from the account's
        // m_nGraphics.
        InitGraphicsOption();
        
		// The value -1 is Unity's SleepTimeout.NeverSleep, so the screen stays awake.
		Screen.sleepTimeout = -1;
		// Records in DataManager that the game is on the title screen.
		DataManager.Instance.m_nGameState = GameState.TITLE;
		
		// Loads the title track through SoundManager and starts it as background music.
		m_acBGM = SoundManager.Instance.LoadAudioClip( "Music/Title_FightToTheEnd" );
		SoundManager.Instance.PlayAudioClipBGM( m_acBGM );
		
		// Hidden until Update's delay ends, so the prompt never appears before presses are
		// accepted.
		lbTouchtoStart.enabled = false;
        
        // Sent last, after the account has been loaded or created, so the count parameter is the
        // account's current m_nCount. The query joins the device id, Protocol.VERSION, that count
        // and the fixed market tag.
        PHP.Instance.SendPacket( Protocol.URL + "loginAccount.php?id=" + strUniqueID + "&ver=" + Protocol.VERSION + "&count=" + DataManager.Instance.GetAccount().m_nCount.ToString() + "&device=" + strMarketType, false );
	}
	
	// Update is called once per frame
	void Update () {
		// Startup delay: time accumulates until it exceeds 3 seconds, which at 60 frames per
		// second is about 181 frames. The timer then resets, m_bStart is set and the label is
		// shown.
		if( m_bStart == false ) {
			m_fStartTime += Time.deltaTime;
			
			if( m_fStartTime > 3.0f ) {
				
				m_fStartTime = 0.0f;
				m_bStart = true;
				lbTouchtoStart.enabled = true;
			}
		}
		
		// Blink: both branches share m_fBlinkTime, which resets once it passes 0.5 seconds and
		// flips the label, so a full on-off cycle takes about one second.
		if( m_bStart == true ) {
			if( lbTouchtoStart.enabled == true ) {
				m_fBlinkTime += Time.deltaTime;
				
				if( m_fBlinkTime > 0.5f ) {
					m_fBlinkTime = 0.0f;
					lbTouchtoStart.enabled = false;
				}
			}
			else if( lbTouchtoStart.enabled == false ) {
				// The hidden phase uses the same timer and threshold as the visible one, so the on
				// and off phases last equally long.
				m_fBlinkTime += Time.deltaTime;
				
				if( m_fBlinkTime > 0.5f ) {
					m_fBlinkTime = 0.0f;
					lbTouchtoStart.enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Presses that arrive before the 3-second delay ends are ignored, so the title shows for at
	/// least that long.
	/// </summary>
	public void OnPressToStart()
	{
	    if(m_bStart == false)
	        return;
	    
	    // Loads the scene by name, so a scene called Lobby must be included in the build.
	    Application.LoadLevel( "Lobby" );
	}
	
	/// <summary>
	/// Applies the account's graphics tier. It turns off the camera's bloom, vignette and colour
	/// correction, re-enables those the tier includes, and lowers the fullscreen resolution to the
	/// tier's cap only when the stored size is larger in both width and height. A tier of 0 or
	/// below caps at 800x450 with no effects; 1 adds vignette at 1024x576; 2 adds colour correction
	/// at 1280x720; 3 adds bloom at 1280x720; 4 and above keep all three at 1920x1080.
	/// </summary>
	void InitGraphicsOption()
    {
        // This is the size held by DataManager; it is only compared with each tier's cap and is
        // not written here.
        int nWidth = DataManager.Instance.m_Resolution.nWidth;
        int nHeight = DataManager.Instance.m_Resolution.nHeight;
        
        // Any of the three effects may be missing from m_objCam, so each one is null-checked
        // before use.
        UnityStandardAssets.ImageEffects.BloomAndFlares bloomAndFlares = m_objCam.GetComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>();
        UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration vignetteAndChromAberration = m_objCam.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();
        UnityStandardAssets.ImageEffects.ColorCorrectionCurves colorCorrection = m_objCam.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>();

        // Everything is switched off first, so each tier below only has to enable the effects it
        // keeps.
        if(bloomAndFlares)
            bloomAndFlares.enabled = false;

        if(vignetteAndChromAberration)
            vignetteAndChromAberration.enabled = false;

        if(colorCorrection)
            colorCorrection.enabled = false;


        // The chain of <= tests picks the first tier the value does not exceed. For example,
        // m_nGraphics 2 fails <= 0 and <= 1 and lands in the 1280x720 branch with vignette and
        // colour correction.
        if(DataManager.Instance.GetAccount().m_nGraphics <= 0)
        {

            // Both sides must exceed the cap: 1920x1080 becomes 800x450, but 800x600 stays as it
            // is because its width is not above 800.
            if(nWidth > 800 && nHeight > 450)
            {
                Screen.SetResolution( 800, 450, true );
                // Marks in DataManager that the resolution was lowered, so it now differs from the
                // stored nWidth and nHeight.
                DataManager.Instance.m_Resolution.bChangeResolution = true;
            }
        }
        else if(DataManager.Instance.GetAccount().m_nGraphics <= 1)
        {
            // Tier 1 keeps only the vignette effect.
            if(vignetteAndChromAberration)
                vignetteAndChromAberration.enabled = true;

            // For example, 1280x720 exceeds 1024x576 on both sides and is lowered, while 1024x768
            // is not, since its width equals the cap.
            if(nWidth > 1024 && nHeight > 576)
            {
                Screen.SetResolution( 1024, 576, true );
                DataManager.Instance.m_Resolution.bChangeResolution = true;
            }
        }
        else if(DataManager.Instance.GetAccount().m_nGraphics <= 2)
        {
            // Tier 2 keeps vignette and colour correction but leaves bloom off.
            if(vignetteAndChromAberration)
                vignetteAndChromAberration.enabled = true;

            if(colorCorrection)
                colorCorrection.enabled = true;

            // Tiers 2 and 3 share the 1280x720 cap and differ only in bloom.
            if(nWidth > 1280 && nHeight > 720)
            {
                Screen.SetResolution( 1280, 720, true );
                DataManager.Instance.m_Resolution.bChangeResolution = true;
            }
        }
        else if(DataManager.Instance.GetAccount().m_nGraphics <= 3)
        {
            // Tier 3 is the first tier to enable bloom.
            if(bloomAndFlares)
                bloomAndFlares.enabled = true;

            if(vignetteAndChromAberration)
                vignetteAndChromAberration.enabled = true;

            if(colorCorrection)
                colorCorrection.enabled = true;

            if(nWidth > 1280 && nHeight > 720)
            {
                Screen.SetResolution( 1280, 720, true );
                DataManager.Instance.m_Resolution.bChangeResolution = true;
            }
        }
        else
        {
            // Values above 3 enable every effect and use the largest cap.
            if(bloomAndFlares)
                bloomAndFlares.enabled = true;

            if(vignetteAndChromAberration)
                vignetteAndChromAberration.enabled = true;

            if(colorCorrection)
                colorCorrection.enabled = true;

            // A 2560x1440 screen drops to 1920x1080, while 1920x1080 itself is left alone because
            // neither side exceeds the cap.
            if(nWidth > 1920 && nHeight > 1080)
            {
                Screen.SetResolution( 1920, 1080, true );
                DataManager.Instance.m_Resolution.bChangeResolution = true;
            }
        }
    }
}
