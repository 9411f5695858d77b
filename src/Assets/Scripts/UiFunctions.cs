/*
 * Handles menu and in-game buttons by moving between scenes by build index. It keeps the music
 * setting in PlayerPrefs under "music" and applies it through AudioListener.volume, and it pauses
 * through Time.timeScale. It also sets the static flags PlayerMovement reads for speed and firing.
 * A location button stores LocationId (4, 5 or 6) before loading scene 3, and LevelNo later fills
 * the GameManager level settings and loads that scene.
 */
using UnityEngine;
using UnityEngine.UI;



public class UiFunctions : MonoBehaviour
{
    public GameObject LoadImage;
    public GameObject QuitPanel;
    public AudioClip ButtonClick;
    /// <summary>
    /// Cleared once a scene above index 3, a location scene, starts.
    /// </summary>
    public static bool firstTime = true;
    int Money;
    int Music;
    public Text SoundTxt;
    public GameObject[] AdsButtons;
    bool AdsPanel;
    public string MoreGamesLink;
    public string RateUsLink;
    /// <summary>
    /// Build index of the scene LevelNo loads; the default 4 equals what GreenryLocation sets.
    /// </summary>
    public static int LocationId = 4;

	// Use this for initialization
	void Start ()
    {
        // These assignments replace any inspector values, so the pages RateUs and MoreGames open
        // are fixed here.
        MoreGamesLink = "https://play.google.com/store/apps/developer?id=Example+Studio";
        RateUsLink = "https://play.google.com/store/apps/details?id=com.example.bikeracer";
        if(Application.loadedLevel>3)
        {
            firstTime = false;
        }
    }

    

    /// <summary>
    /// The "music" preference is read with a default of 1 (on) so volume is set before any Start
    /// runs. Only scene 0 also loads the saved money and sets SoundTxt, which reads "OFF" while
    /// sound is on and "ON" while it is off.
    /// </summary>
    void Awake()
    {
        if (Application.loadedLevel == 0)
        {
            
            Money = PlayerPrefs.GetInt(GameManager.MoneyCounterKey, 0);
            Music = PlayerPrefs.GetInt("music", 1);
            if (Music == 1)
            {
                SoundTxt.text = "OFF";
                AudioListener.volume = 1;
            }
            else
            {
                SoundTxt.text = "ON";
                AudioListener.volume = 0;
            }
        }
        else
        {
            
            Music = PlayerPrefs.GetInt("music", 1);
            if(Music==1)
            {
                AudioListener.volume = 1;
            }
            else
            {
                AudioListener.volume = 0;
            }
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
            // The three index ranges are disjoint, so one branch runs: scene 0 opens the quit
            // panel, scenes 1 to 3 step back one index, and location scenes return to scene 1.
            if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevel == 0)
            {
                QuitPanel.gameObject.SetActive(true);
            }
            if (Application.loadedLevel>0 && Application.loadedLevel<4 )
            {
                LoadImage.gameObject.SetActive(true);
                Application.LoadLevel(Application.loadedLevel-1);

            }
            if (Application.loadedLevel > 3)
            {
                LoadImage.gameObject.SetActive(true);
                Application.LoadLevel(1);

            }
        }
        // Holding P freezes time and R restores it, apart from the Pause and Resume buttons.
        if(Input.GetKey(KeyCode.P))
        {
            Time.timeScale = 0;
        }
        if(Input.GetKey(KeyCode.R))
        {
            Time.timeScale = 1;
        }
        
	}

    /// <summary>
    /// Scene 1 is also where Escape returns to from location scenes.
    /// </summary>
    public void BikeSelectionMenu()
    {
       
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        Application.LoadLevel(1);
        LoadImage.gameObject.SetActive(true);
        
    }
    /// <summary>
    /// Resets static state that outlives the scene. timeScale goes back to 1 so leaving a paused
    /// game does not leave the menu frozen.
    /// </summary>
    public void MainMenu()
    {
        GameManager.Score = 0;
        PlayerMovement.speed = 20;
        GameManager.GameStart = false;
        Time.timeScale = 1;
        GameManager.EnemiesKilled = 0;

        
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        Application.LoadLevel(0);
        LoadImage.gameObject.SetActive(true);
    }

    public void Pause()
    {
        
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        // Pause mutes all audio along with stopping time.
        AudioListener.volume = 0;
        Time.timeScale = 0;


    }
    public void Resume()
    {
        Time.timeScale = 1;
        // Volume is restored only when Music is 1; Music holds the value last read from
        // PlayerPrefs in Awake or at the start of SoundsToggle.
        if (Music == 1)
        {
            AudioListener.volume = 1;
        }
        
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();

    }

    public void SoundsToggle()
    {
        
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        // The stored value is read fresh on each press, so repeated presses alternate it between 1
        // and 0 whatever Music holds.
        Music = PlayerPrefs.GetInt("music", 1);
        if (Music == 1)
        {
            
            SoundTxt.text = "ON";
            
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("music", 0);

        }
        else
        {
            
            SoundTxt.text = "OFF";
            
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("music", 1);

        }



    }

    public void Restart()
    {
        // Reloads the current scene by its own index.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void RateUs()
    {
        Application.OpenURL(RateUsLink);
    }

    public void MoreGames()
    {
        Application.OpenURL(MoreGamesLink);
    }

    public void Location()
    {
        
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        Application.LoadLevel(2);
        LoadImage.gameObject.SetActive(true);

    }

    public void GreenryLocation()
    {
       
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        // 4, 5 and 6 are build indices, since LevelNo passes LocationId straight to LoadLevel.
        LocationId = 4;

        Application.LoadLevel(3);
        LoadImage.gameObject.SetActive(true);

        
    }

    public void DesertLocation()
    {
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        LocationId = 5;
        Application.LoadLevel(3);
        LoadImage.gameObject.SetActive(true);


    }
    public void SnowyLocation()
    {
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        LocationId = 6;
        Application.LoadLevel(3);
        LoadImage.gameObject.SetActive(true);


    }

    public void Firing()
    {
        // PlayerMovement starts the gun animation and the BulletFiring loop on its next physics
        // step.
        PlayerMovement.FireHo = true;
    }

    public void FiringOff()
    {
        PlayerMovement.FireHo = false;
        // Clearing flag too makes PlayerMovement's stop branch play the off animation and hide
        // BulletEffect on its next step, which sets flag back to true.
        PlayerMovement.flag = false;
    }

    public void SpeedUp()
    {
        // Acceleration starts only from coasting and after the game starts, so going from braking
        // to accelerating needs SpeedDown in between.
        if(GameManager.GameStart && PlayerMovement.SpeedDec)
        {
            PlayerMovement.SpeedInc = true;
            PlayerMovement.SpeedDec = false;
            PlayerMovement.Break = false;
        }
    }

    public void SpeedDown()
    {
        PlayerMovement.SpeedDec = true;
        PlayerMovement.SpeedInc = false;
        PlayerMovement.Break = false;
    }

    public void BreakFunction()
    {
        // Braking is likewise accepted only from coasting, but without a GameStart check.
        if(PlayerMovement.SpeedDec)
        {
            PlayerMovement.SpeedInc = false;
			PlayerMovement.SpeedDec = false;
			PlayerMovement.Break = true;

        }
    }

    /// <summary>
    /// Level settings are chosen by the clicked button object's name. A named level starts only
    /// when LevelToPlay.NoOfLevelsUnlocked reaches its number; otherwise only the click sound
    /// plays. Each case sets enemies to kill, the time limit, RestartTiming equal to that limit and
    /// LevelPrice, then loads the LocationId scene. Example: "Level3" with 3 or more unlocked gives
    /// 6 enemies, 150 s and price 3000.
    /// </summary>
    public void LevelNo(GameObject BtnName)
    {
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        switch (BtnName.gameObject.name)
        {
            case "Level1":

                 if (LevelToPlay.NoOfLevelsUnlocked >= 1)
                    {
                    GameManager.LevelNo = 1;
                    GameManager.NoOfEnemiesToKill = 4;
                    GameManager.TimeRemaining = 120;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 1000;
                }
                break;
            case "Level2":

                if (LevelToPlay.NoOfLevelsUnlocked >= 2)
                {
                    GameManager.LevelNo = 2;
                    GameManager.NoOfEnemiesToKill = 5;
                    GameManager.TimeRemaining = 120;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 2000;
                }
                break;
            case "Level3":

                 if (LevelToPlay.NoOfLevelsUnlocked >= 3)
                {
                    GameManager.LevelNo = 3;
                    GameManager.NoOfEnemiesToKill = 6;
                    GameManager.TimeRemaining = 150;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 3000;
                }
                break;
            case "Level4":

                 if (LevelToPlay.NoOfLevelsUnlocked >= 4)
                {
                    GameManager.LevelNo = 4;
                    GameManager.NoOfEnemiesToKill = 8;
                    GameManager.TimeRemaining = 200;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 5000;
                }
                break;
            case "Level5":

                 if (LevelToPlay.NoOfLevelsUnlocked >= 5)
                {
                    GameManager.LevelNo = 5;
                    GameManager.NoOfEnemiesToKill = 10;
                    GameManager.TimeRemaining = 250;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 8000;
                }
                break;
            case "Level6":

                 if (LevelToPlay.NoOfLevelsUnlocked >= 6)
                {
                    GameManager.LevelNo = 6;
                    GameManager.NoOfEnemiesToKill = 12;
                    GameManager.TimeRemaining = 280;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 10000;
                }
                break;
            case "Level7":

                if (LevelToPlay.NoOfLevelsUnlocked >= 7)
                {
                    GameManager.LevelNo = 7;
                    GameManager.NoOfEnemiesToKill = 15;
                    GameManager.TimeRemaining = 300;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 12000;
                }
                break;
            case "Level8":

                  if (LevelToPlay.NoOfLevelsUnlocked >= 8)
                {
                    GameManager.LevelNo = 8;
                    GameManager.NoOfEnemiesToKill = 18;
                    GameManager.TimeRemaining = 330;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 15000;
                }
                break;
            case "Level9":

                  if (LevelToPlay.NoOfLevelsUnlocked >= 9)
                {
                    GameManager.LevelNo = 9;
                    GameManager.NoOfEnemiesToKill = 20;
                    GameManager.TimeRemaining = 350;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 18000;
                }
                break;
            case "Level10":

                 if (LevelToPlay.NoOfLevelsUnlocked >= 10)
                {
                    GameManager.LevelNo = 10;
                    GameManager.NoOfEnemiesToKill = 22;
                    GameManager.TimeRemaining = 350;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 20000;
                }
                break;
            default:

                // Any other name skips the unlock check and uses level 1's enemies and time with
                // LevelPrice 2000.
                GameManager.LevelNo = 1;
                GameManager.NoOfEnemiesToKill = 4;
                GameManager.TimeRemaining = 120;
                GameManager.RestartTiming = GameManager.TimeRemaining;
                Application.LoadLevel(LocationId);
                GameManager.LevelPrice = 2000;

                break;
        }

    }

   

    public void ShowUnityAd(string zone = "rewardedVideo")
    {
        
    }

    public void Quit()
    {
        // Application.Quit ends a built player and has no effect in the editor.
        Application.Quit();
    }
}
