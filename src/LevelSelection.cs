/*
 * Drives the level-select screen: at start it labels each entry in Levels, unlocks the buttons up
 * to the saved LevelCompleted progress and applies the saved music and effects volumes. Each frame
 * it eases the width of btnContainer toward a target set by LevelNumber, which left_bttn and
 * right_bttn step between 0 and 27, so the strip of buttons slides smoothly as the player pages.
 * The LevelN handlers and LevelSelection_Back play the shared button sound and load a scene by
 * name, and Escape also returns to MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {


/// <summary>
/// Level buttons in display order; each entry needs a Button, and its first child needs a Text.
/// Index i stands for level i + 1.
/// </summary>
public GameObject[] Levels;
public Image btnContainer;
/// <summary>
/// Rate per second fed to the Lerp in changeStat; larger values make the container reach its target
/// width sooner.
/// </summary>
public float smooth;
/// <summary>
/// Current page of the level strip, kept between 0 and 27 by the arrow handlers; it starts at 0, so
/// the first target width is 0.
/// </summary>
private int LevelNumber;
public static int LevelCompleted =0;

	// Use this for initialization
	

			void Start (){
				// Labels button i with LEVEL on one line and i + 1 below it, so the first button
				// reads LEVEL then 1.
				for (int i=0; i<Levels.Length; i++){
					Levels [i].transform.GetChild (0).GetComponent<Text> ().text = "LEVEL \n" + (i + 1);
						}

				// Locks every button first, so only the ones enabled by the next loop can be
				// pressed.
				for (int c=0; c<Levels.Length; c++){
					Levels [c].GetComponent<Button> ().interactable =false;
					}
				Debug.Log(PlayerPrefs.GetInt ("LevelCompleted"));
				//------------Highlights the completed level------------

				for (int i=0; i<= PlayerPrefs.GetInt ("LevelCompleted"); i++){
					// The bound is inclusive: a saved LevelCompleted of 2 enables indices 0, 1 and
					// 2, which are levels 1 to 3. With no saved key, GetInt returns 0, so only
					// level 1 opens.
					Levels [i].GetComponent<Button> ().interactable =true;
					}

				// Applies the volumes that the main menu saves under these keys; GetFloat returns
				// 0 for a missing key, which mutes that channel.
				MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat ("VolumeLevel");
				MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat ("SFXVolumeLevel");
			}

	// Update is called once per frame
	void Update () {
		// Runs every frame, so the container keeps easing toward its target after the arrow
		// presses stop.
		changeStat ();

		if (Input.GetKeyDown(KeyCode.Escape))
				{
					Application.LoadLevel("MainMenu");
				}
	}
	void changeStat(){
		// Each page is 500 units wide: LevelNumber 3 gives a target width of 1500.
		float number = LevelNumber*500;
		Vector2 v2 = new Vector2 (number, 0);

		// Each frame, Lerp closes the fraction smooth * deltaTime of the remaining gap. For
		// example, smooth 5 at 50 fps closes 10% per frame, which gives an ease-out. The height
		// target is 0.
		btnContainer.rectTransform.sizeDelta = Vector2.Lerp (btnContainer.rectTransform.sizeDelta , v2, smooth * Time.deltaTime);
	}

	//Level Button Scroll Function
	public void left_bttn (){
		MasterAudio.PlaySound ("button");
		// Stops at 0, so the strip cannot page before the first buttons; the click sound plays
		// even when nothing moves.
		if (LevelNumber > 0) {

            LevelNumber--;
			Debug.Log("left_bttn");
				}
	}
public void right_bttn (){
		MasterAudio.PlaySound ("button");
		// 27 is the last page index, fixed here and not tied to Levels.Length.
		if (LevelNumber < 27) {
			LevelNumber++;
			Debug.Log("right_bttn");
				}
	}

	//---------------For Level1-20--------------
	public void Level1() {
		// Every LevelN handler follows this pattern: click sound, log, then load the scene named
		// LevelN. The scene names in the build must match these strings exactly.
		MasterAudio.PlaySound ("button");
    	Debug.Log("Load Level 1");
        Application.LoadLevel("Level1");
    }
    
    public void Level2() {
    	 MasterAudio.PlaySound ("button");
    	Debug.Log("Load Level 2");
            Application.LoadLevel("Level2");
    }
	
    public void Level3() {
    	 MasterAudio.PlaySound ("button");
    	Debug.Log("Load Level 3");
            Application.LoadLevel("Level3");
    }
    
    public void Level4() {
    	 MasterAudio.PlaySound ("button");
    	Debug.Log("Load Level 4");
            Application.LoadLevel("Level4");
    }
	
    public void Level5() {
    	 MasterAudio.PlaySound ("button");
    	Debug.Log("Load Level 5");
            Application.LoadLevel("Level5");}
	
			public void Level6() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 6");
				Application.LoadLevel("Level6");
			}
	
			public void Level7() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 7");
				Application.LoadLevel("Level7");}
	
			public void Level8() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 8");
				Application.LoadLevel("Level8");
			}

			public void Level9() {
				 MasterAudio.PlaySound ("button");
					Debug.Log("Load Level 9");
					Application.LoadLevel("Level9");

			}

			public void Level10() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 10");
				Application.LoadLevel("Level10");

			}

			public void Level11() {
				 MasterAudio.PlaySound ("button");
					Debug.Log("Load Level 11");
					Application.LoadLevel("Level11");
			}
	
			public void Level12() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 12");
				Application.LoadLevel("Level12");
			}

			public void Level13() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 13");
				Application.LoadLevel("Level13");
			}

			public void Level14() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 14");
				Application.LoadLevel("Level14");

			}

			public void Level15() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 15");
				Application.LoadLevel("Level15");

			}

			public void Level16() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 16");
				Application.LoadLevel("Level16");

			}

			public void Level17() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 17");
				Application.LoadLevel("Level17");
			}

			public void Level18() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 18");
				Application.LoadLevel("Level18");

			}

			public void Level19() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 19");
				Application.LoadLevel("Level19");

			}

			public void Level20() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 20");
				Application.LoadLevel("Level20");

			}
//------------------------------LEVEL 21-30------------------------------------

			public void Level21() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 21");
				Application.LoadLevel("Level21");
			}

			public void Level22() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 22");
				Application.LoadLevel("Level22");
			}

			public void Level23() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 23");
				Application.LoadLevel("Level23");
			}

			public void Level24() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 24");
				Application.LoadLevel("Level24");

			}

			public void Level25() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 25");
				Application.LoadLevel("Level25");

			}

			public void Level26() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 26");
				Application.LoadLevel("Level26");

			}

			public void Level27() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 27");
				Application.LoadLevel("Level27");
			}

			public void Level28() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 28");
				Application.LoadLevel("Level28");

			}

			public void Level29() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 29");
				Application.LoadLevel("Level29");

			}

			public void Level30() {
				 MasterAudio.PlaySound ("button");
				Debug.Log("Load Level 30");
				Application.LoadLevel("Level30");

			}

	// Level Selection Back btn
			public void LevelSelection_Back (){
		// Same destination as the Escape key in Update, with the click sound added.
		MasterAudio.PlaySound ("button");
				Debug.Log("Load Main Menu Screen");
				Application.LoadLevel("MainMenu");


				}
				
}
