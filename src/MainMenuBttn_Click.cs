/*
 * Runs the main menu. Start does first-run setup of saved preferences, fills the volume sliders
 * and score label from PlayerPrefs, hides the quit-warning panel and begins a Google Play Games
 * sign-in. Escape toggles that panel; while it is shown, the settings and instruction buttons are
 * disabled and play and Moregames do nothing. The slider handlers write the new volume to
 * PlayerPrefs and then apply it to MasterAudio, using the keys the level-select screen also reads.
 * The achievement, leaderboard and score actions sign in first when needed and continue inside the
 * sign-in callback.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuBttn_Click : MonoBehaviour
{
	/// <summary>
	/// Leaderboard id passed to both ReportScore and ShowLeaderboardUI, so the score lands on the
	/// board that is then shown.
	/// </summary>
	private string leaderboard="YOUR_LEADERBOARD_ID";
    private UnityEngine.UI.Slider Musicslider;
    private UnityEngine.UI.Slider SFXslider;
    /// <summary>
    /// Slider value used only when a volume key is absent from PlayerPrefs.
    /// </summary>
    public const float DefaultVolumeLevel = 0.5f;

    /// <summary>
    /// Object holding the music slider; only when it is set is the effects slider read from temp1.
    /// </summary>
    public GameObject temp;
    public GameObject temp1;
	
	//Total Score in the game
	public static int TotalScore;

    ////////For Warning Panel///////
    public GameObject warning_panel;
	public GameObject Setting_bttn;
	public GameObject Instruction_bttn;
  
   void Start()
    {
        //For Screen Orientation
        Screen.orientation = ScreenOrientation.LandscapeLeft; // default orientation normall when is start


        //---------Google Play serveice oninit--------
        GooglePlayGames.PlayGamesPlatform.Activate();
        //---------Google Play serveice oninit End--------

        //Initlialised the Game Only Once.
        string _isLoginOnce = PlayerPrefs.GetString("_isLoginOnce");
        // Runs only until the flag is saved. On the first launch both volumes start at full (1),
        // and later launches keep the player's settings.
        if (_isLoginOnce != "True")
        {
            // Save new Instance
            PlayerPrefs.SetString("_isLoginOnce", "True");

            //---------------First Time Volume------------
            PlayerPrefs.SetFloat("SFXVolumeLevel", 1);
            PlayerPrefs.SetFloat("VolumeLevel", 1);

            //---------------First Time Account Initlialised------------
            PlayerPrefs.SetString("Admob", "SG");
        }

        //Read From your PrefKey
        if (_isLoginOnce == "True")
        {
            print(" isLoginOnce " + _isLoginOnce);
        }
                //////Volume Slider for Button------------
                 if (temp != null)
                 {
                     Musicslider = temp.GetComponent<Slider>();
                    SFXslider = temp1.GetComponent<Slider>();
                     if (Musicslider != null)
                     {
                         // normalizedValue maps the stored 0–1 level onto the slider's own range.
                         // After the first-run setup both keys exist, so the 0.5 default applies
                         // only if they are deleted.
                         Musicslider.normalizedValue = PlayerPrefs.HasKey("VolumeLevel")
                             ? PlayerPrefs.GetFloat("VolumeLevel")
                             : DefaultVolumeLevel;
                        SFXslider.normalizedValue = PlayerPrefs.HasKey("SFXVolumeLevel")
                            ? PlayerPrefs.GetFloat("SFXVolumeLevel")
                            : DefaultVolumeLevel;
                     }

                     else
                     {
                         Debug.LogError("[" + temp.name + "] - Does not contain a Slider Component!");
                     }
                 }
                 else
                 {
                     Debug.LogError("Could not find an active GameObject named Volume Slider!");
                 }

        //Set Volume for Music and SFX
        MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat("VolumeLevel");
        MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat("SFXVolumeLevel");

		//Load the player score
		TotalScore = PlayerPrefs.GetInt ("TotalScore");
		//updates Score to be displayed
		UnityEngine.UI.Text _Score = GameObject.Find ("ScoreText").GetComponent<Text> ();
		// GameObject.Find needs an active object named ScoreText in the scene.
		_Score.text ="Score : " + TotalScore;

		// The panel starts hidden, which lets play and Moregames act.
		warning_panel.SetActive(false);


		// Sign-in is tried once at startup and the result is only logged; the achievement,
		// leaderboard and score buttons try again if it failed.
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					Debug.Log ("You've successfully logged in");
				} else {
					Debug.Log ("Login failed for some reason");
				}
			});
		}

    }


    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Showing the panel disables the settings and instruction buttons, and hiding it
            // enables them again, in the same way as warning_cancel.
            if (warning_panel.activeSelf == false)
            {
                warning_panel.SetActive(true);
				Setting_bttn.GetComponent<Button> ().interactable = false;
				Instruction_bttn.GetComponent<Button> ().interactable = false;
            }
            else
            {
                warning_panel.SetActive(false);
				Setting_bttn.GetComponent<Button> ().interactable = true;
				Instruction_bttn.GetComponent<Button> ().interactable = true;
            }
        }


    }

    //Out OF Game

    public void warning_cancel()
    {
        MasterAudio.PlaySound("button");
        warning_panel.SetActive(false);
		Setting_bttn.GetComponent<Button> ().interactable = true;
		Instruction_bttn.GetComponent<Button> ().interactable = true;
    }

    public void Quit_app()
    {
        MasterAudio.PlaySound("button");
        // Application.Quit does nothing in the Unity editor.
        Application.Quit();
    }
    ///For Pages

    public void play()
    {
		// Ignored while the quit warning is open, so taps behind the panel do not leave the menu.
		if (warning_panel.activeSelf == false) 
		{
        MasterAudio.PlaySound("button");
		Application.LoadLevel("LevelSelection");
		}
    }

    public void Moregames()
    {
		if (warning_panel.activeSelf == false) {
			MasterAudio.PlaySound ("button");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		}
    }

    //--------------Using for slider for Playing Sound----
    public void OnApply()
    {
        // The value is saved first, then read back and applied, so MasterAudio gets exactly the
        // stored value under the key LevelSelection reads.
        PlayerPrefs.SetFloat("VolumeLevel", Musicslider.normalizedValue);
		MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat("VolumeLevel");

    }
    //--------------Using for slider for SFX----

    public void OnApplySFX()
    {
		// Same save-then-apply order as OnApply, for the effects channel.
		PlayerPrefs.SetFloat("SFXVolumeLevel", SFXslider.normalizedValue);
		MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat("SFXVolumeLevel");
    }

	public void Achivement(){
        MasterAudio.PlaySound("button");
		// When signed in, the UI opens at once. Otherwise it opens only from the sign-in callback
		// on success, and a failed sign-in is just logged.
		if(Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			Social.localUser.Authenticate((bool success)=>
				{
					if(success)
					{
                        Debug.Log("You've successfully logged in");
                        Social.ShowAchievementsUI();
                    }
					else
					{
						Debug.Log("Login failed for some reason");
                    }
                });
		}
	}


	
	public void LeaderBoard(){
        MasterAudio.PlaySound("button");
		if(Social.localUser.authenticated)
		{
            // PlayGamesPlatform's ShowLeaderboardUI takes the leaderboard id, so this board opens
            // directly.
            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard);
		}
		else
		{
			Social.localUser.Authenticate((bool success)=>
				{
					if(success)
					{
                        Debug.Log("You've successfully logged in");
                        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard);
					}
					else
					{
						Debug.Log("Login failed for some reason");
					}
				});
        }
	}

    public void SubmitScore()
    {
        MasterAudio.PlaySound("button");
        if (Social.localUser.authenticated)
        {
            // The leaderboard opens only after the score is reported; a failed report ends with
            // nothing shown or logged.
            Social.ReportScore(TotalScore, leaderboard, success =>
              {
                  if (success)
                  {
                      PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard);
                  }
                  else
                  {

                  }
              });
        }
        else
        {
            // When not signed in, the player signs in first; on success the score is reported and
            // the board shown, as in the signed-in branch, and a failed sign-in is only logged.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");
                    // Signed in now, so the score is reported before the leaderboard opens.
                    Social.ReportScore(TotalScore, leaderboard, reported =>
                    {
                        if (reported)
                        {
                            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard);
                        }
                    });
                }
                else
                {
                    Debug.Log("Login failed for some reason");
                }
            });
        }
    }
}
