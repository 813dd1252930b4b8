/*
 * Runs the game's flow from one persistent object: moving between menu panels, setting up each
 * level, pausing, the win and loss screens, rewards and the currency display. Awake publishes the
 * instance through the static Instance property. Start keeps the object alive across scene loads,
 * so the panels referenced here stay usable after SceneManager.LoadScene. A level button stores
 * the level's index, bottle count, bullets and time, and Startbutton then loads the play scene.
 * There, OnBottleHit counts hits toward GameComplete, while GameOver or GameOverBullet end a
 * failed run. Coins and apples are kept in PlayerPrefs and mirrored in UNLOCKLevel.Instance, and
 * Update redraws every counter each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so if several GameManager objects wake up, the last one to do so becomes
	/// Instance.
	/// </summary>
	private static GameManager instance;
	
	public static GameManager Instance
	{
		get { return instance; }
	}

	public GameObject[] bottles;
	public GameObject CompletePanel;
	public GameObject coinsReward;
	public GameObject LevelPanel;
	public GameObject MainMenu;
	public GameObject FailedPanel;
	public GameObject onestar, twostar, threestar;
	public Text countdowntext;
	public GameObject GamePanel;
	public GameObject settingpanel;

	/// <summary>
	/// Zero-based level index: Level1OnClick sets 0 and Level24OnClick sets 23. Reload and Next
	/// rebuild button method names from it by adding 1 or 2.
	/// </summary>
	public int levelNum;
	public int bottlesNum;
	/// <summary>
	/// Default only; every LevelNOnClick overwrites it with that level's time limit.
	/// </summary>
	public float levelTime = 30f;

	public GameObject scope;

	public GameObject lvlpl1;
	public GameObject lvlpl2;
	public GameObject lvlpl3;
	public GameObject lvlpl4;
	public GameObject lvlpl5;

	public GameObject PausePanel;

	public Image fillimage;

	public Text Playercoins;

	public GameObject LevelDESC;

	public GameObject QuitPanel;

	public GameObject Weaponpanel;

	public GameObject win3;
	public GameObject win2;
	public GameObject win1;

	public GameObject Loading;

	public Text MenuCoins;
	public Text WeaponCoins;

	public Text bullets;

	public int TarExpPoints = 10;
	public int CurrExp = 1;
	/// <summary>
	/// Divisor for the experience bar fill in Update.
	/// </summary>
	public int MaxXp = 24;

	public Text Menuapple;
	public Text Weaponapple;

	public Text mapapple;
	public Text mapcoin;

	public Text shopcoin;
	public Text shopapple;

	public Image ExpImage;

	public int ExpPoints;

	public GameObject mes1;
	public GameObject mes2;
	public GameObject mes3;

	public GameObject tutorialPl;

	public int GunNumber;

	public int BulletNum;

	public Animation anim;

	public AudioSource clip;

	public AudioSource relodclip;
	public AudioSource Victoryclip;
	public AudioSource lostclip;
	public AudioSource slideclip;

	public GameObject text1Bull;
	public GameObject text2time;

	public GameObject togetExtra;
	public GameObject Coinplus;
	public GameObject Watch;

	public GameObject Congrats;
	public GameObject Contin;

	public GameObject Or;

	public GameObject videonot;
	public GameObject VideoNotOnMenu;

	public Text failplCoins;

    public GameObject youshothim;

    public GameObject Environment;

    public int landNum;

    private int bottleleft;

    void Awake()
    {
        // Assigned in Awake rather than Start so that other scripts' Start methods can already
        // reach GameManager.Instance.
        instance = this;
        anim = GetComponent<Animation>();
    }

    // Use this for initialization
    void Start()
	{
        Loading.SetActive(false);
        // Keeps this object, and the UI objects it references as children, alive through LoadScene
        // calls in GameComplete, GameOver, Startbutton and HomeOnClick.
        DontDestroyOnLoad(this);
    }
	
	// Update is called once per frame
	void Update()
	{
        // Pressing Delete wipes every PlayerPrefs key, including Coins, Apples and UnlockedLevels,
        // and saves at once.
        if (Input.GetKeyUp(KeyCode.Delete))
        {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Debug.Log("Cleared");	
        }
		if (GamePanel.activeSelf)
		{
			// Forces normal speed whenever the gameplay panel is showing. This undoes the zero
			// time scale set by Paused, GameComplete or GameOver once something reactivates
			// GamePanel.
			Time.timeScale = 1;
		}
		// The cast to float avoids integer division; with the defaults CurrExp 1 and MaxXp 24 the
		// bar fills to about 0.042 instead of 0.
		ExpImage.fillAmount = (float)CurrExp / MaxXp;
		// Reads PlayerPrefs every frame, so purchases and rewards written there show up on all
		// panels without any further call.
		Menuapple.text = ":" + PlayerPrefs.GetInt("Apples");
		Weaponapple.text = ":" + PlayerPrefs.GetInt("Apples");
		MenuCoins.text = ":" + PlayerPrefs.GetInt("Coins");
		WeaponCoins.text = ":" + PlayerPrefs.GetInt("Coins");
		failplCoins.text = ":" + PlayerPrefs.GetInt("Coins");
		mapapple.text = ":" + PlayerPrefs.GetInt("Apples");
		mapcoin.text = ":" + PlayerPrefs.GetInt("Coins");
		shopapple.text = ":" + PlayerPrefs.GetInt("Apples");
		shopcoin.text = ":" + PlayerPrefs.GetInt("Coins");
		bullets.text = ":" + BulletNum;
		// Hides gameplay UI once the level's bottle count set by a level button is zero or less.
		if (bottlesNum<=0)
		{
			GamePanel.SetActive(false);
		}
	}
	
	public void MoreGames( )
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	
	public void Share( )
	{
		SocialNetworks.ShareURL("Watermelon Shooting 2018",
		                        "https://play.google.com/store/apps/details?id=com.samplestudio.watermelon.shooting.game");
	}
	
	public void Paused()
	{
		PausePanel.SetActive(true);
		GamePanel.SetActive(false);
		// A time scale of 0 freezes physics and any pending Invoke calls until Resume or Update
		// sets it back to 1.
		Time.timeScale = 0f;
		AdsManager.Instance.ShowUnityAdmobHeyzap();
	}
	
	public void Resume()
	{
		PausePanel.SetActive(false);
		// The panel returns 0.2 seconds later. This Invoke still fires because the time scale is
		// set back to 1 in the same call.
		Invoke("ActivePanel",0.2f);
		Time.timeScale = 1;
	}
	
	public void ActivePanel()
	{
		GamePanel.SetActive(true);
	}

    public void Reward()
    {
        print("IN REWARD");
        print(CompletePanel.activeSelf);
        print(LevelManager.Instance.Remainingtime + "time");
        // Stars and rewards depend on the seconds left: above 15 gives 300 coins and 3 apples,
        // above 10 gives 200 and 2, above 5 gives 100 and 1, otherwise nothing. For example, 12
        // seconds left fails the first test, passes the second, and shows two stars.
        if (LevelManager.Instance.Remainingtime > 15)
        {
            UNLOCKLevel.Instance.coins01 = UNLOCKLevel.Instance.coins01 + 300;
            UNLOCKLevel.Instance.Apple02 = UNLOCKLevel.Instance.Apple02 + 3;
            // The increased UNLOCKLevel counts overwrite the stored PlayerPrefs values and are
            // saved immediately.
            PlayerPrefs.SetInt("Coins", UNLOCKLevel.Instance.coins01);
            PlayerPrefs.SetInt("Apples", UNLOCKLevel.Instance.Apple02);
            PlayerPrefs.Save();
            twostar.SetActive(false);
            onestar.SetActive(false);
            threestar.SetActive(true);
            win3.SetActive(true);
            win2.SetActive(false);
            win1.SetActive(false);

        }
        else if (LevelManager.Instance.Remainingtime > 10)
        {
            UNLOCKLevel.Instance.coins01 = UNLOCKLevel.Instance.coins01 + 200;
            UNLOCKLevel.Instance.Apple02 = UNLOCKLevel.Instance.Apple02 + 2;
            PlayerPrefs.SetInt("Coins", UNLOCKLevel.Instance.coins01);
            PlayerPrefs.SetInt("Apples", UNLOCKLevel.Instance.Apple02);
            PlayerPrefs.Save();
            twostar.SetActive(true);
            onestar.SetActive(false);
            threestar.SetActive(false);
            win3.SetActive(false);
            win2.SetActive(true);
            win1.SetActive(false);
        }
        else if(LevelManager.Instance.Remainingtime > 5)
        {
            UNLOCKLevel.Instance.coins01 = UNLOCKLevel.Instance.coins01 + 100;
            UNLOCKLevel.Instance.Apple02 = UNLOCKLevel.Instance.Apple02 + 1;
            PlayerPrefs.SetInt("Coins", UNLOCKLevel.Instance.coins01);
            PlayerPrefs.SetInt("Apples", UNLOCKLevel.Instance.Apple02);
            PlayerPrefs.Save();
            threestar.SetActive(false);
            twostar.SetActive(false);
            onestar.SetActive(true);
            win3.SetActive(false);
            win2.SetActive(false);
            win1.SetActive(true);
        }
        else
        {
            threestar.SetActive(false);
            twostar.SetActive(false);
            onestar.SetActive(false);
            win3.SetActive(false);
            win2.SetActive(false);
            win1.SetActive(false);
        }
    }

    public void GameComplete()
    {
        SceneManager.LoadScene(1);

        // A level is unlocked only when the player finishes the highest one already open. Stored 3
        // (default 1 if missing) and levelNum 2 gives 2 >= 2, so it becomes 4. Replaying levelNum
        // 1 gives 1 >= 2, which leaves 3.
        if (levelNum >= PlayerPrefs.GetInt("UnlockedLevels", 1) - 1)
        {
            Debug.Log(PlayerPrefs.GetInt("UnlockedLevels"));
            PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels", 1) + 1);
            Debug.Log(PlayerPrefs.GetInt("UnlockedLevels"));
        }

        Debug.Log("HERE");
        CompletePanel.SetActive(true);
        GamePanel.SetActive(false);
        scope.SetActive(false);
        Victoryclip.Play();
        // Reward reads LevelManager's remaining time, so it runs here at the moment of completion,
        // before the time scale is frozen.
        Reward();
        Time.timeScale = 0f;
        AdsManager.Instance.ShowUnityAdmobHeyzap();
        // Silences the audio on the object tagged Player; this needs such an object with an
        // AudioSource in its children to exist.
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<AudioSource>().volume = 0f;
    }

    public void GameOver()
    {
        SceneManager.LoadScene(1);

		// When out of bullets, the extra-bullet offers are shown as well: buying with coins
		// through cointwo or watching a video through VideoOnClick.
		if (BulletNum <=0)
		{
			togetExtra.SetActive(true);
			Coinplus.SetActive(true);
			Watch.SetActive(true);
			Or.SetActive(true);
		}
		
		FailedPanel.SetActive(true);
		GamePanel.SetActive(false);
		scope.SetActive(false);
		lostclip.Play();
		Time.timeScale = 0f;
		AdsManager.Instance.ShowUnityAdmobHeyzap();
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<AudioSource>().volume = 0f;
    }
	
	/// <summary>
	/// Same as GameOver except that it does not load scene 1 first.
	/// </summary>
	public void GameOverBullet()
	{
		if (BulletNum <=0)
		{
			togetExtra.SetActive(true);
			Coinplus.SetActive(true);
			Watch.SetActive(true);
			Or.SetActive(true);
		}
		
		FailedPanel.SetActive(true);
		GamePanel.SetActive(false);
		scope.SetActive(false);
		lostclip.Play();
		Time.timeScale = 0f;
		AdsManager.Instance.ShowUnityAdmobHeyzap();
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<AudioSource>().volume = 0f;
	}

	public void OnBottleHit()
	{
		// Bottles are counted down on LevelManager, not in bottlesNum. Each hit also adds 20 coins
		// to UNLOCKLevel's count, which is shown but not written to PlayerPrefs here.
		LevelManager.Instance.levelBottles--;
		UNLOCKLevel.Instance.coins01 = UNLOCKLevel.Instance.coins01 + 20;
		Playercoins.text = UNLOCKLevel.Instance.coins01.ToString();
		if (LevelManager.Instance.levelBottles <= 0)
		{
			// The one-second delay lets the last hit play out before the win screen. Each hit that
			// leaves the count at or below zero schedules its own call.
			Invoke("GameComplete", 1f);
		}
	}

	public void ContinuONclick()
	{
		LevelPanel.SetActive(true);
		CompletePanel.SetActive(false);
		FailedPanel.SetActive(false);
	}

	public void Reload()
	{
		Debug.Log("IN FUNCTION");
		FailedPanel.SetActive(false);
		PausePanel.SetActive(false);
		CompletePanel.SetActive(false);
		GamePanel.SetActive(true);
		// Restarts the current level by calling its button method by name: levelNum 4 invokes
		// Level5OnClick. Renaming those methods breaks this silently. The delayed call only fires
		// once Update has restored the time scale, because GamePanel is reactivated here.
		Invoke("Level" + (levelNum + 1) + "OnClick", 0.01f);
		AudioListener.pause = false;
		text1Bull.SetActive(false);
		text2time.SetActive(false);
		youshothim.SetActive(false);
	}

	public void Next()
	{
		CompletePanel.SetActive(false);
		// After the last level there is no next: back to the level choice.
		Invoke(levelNum < 23 ? "Level" + (levelNum + 2) + "OnClick" : "ContinuONclick", 0.01f);
		// Set after the Invoke in the same call, so the 0.01 second delay still elapses in
		// unfrozen time.
		Time.timeScale = 1f;
		AudioListener.pause = false;
	}

	public void AR1LevlPanel()
	{
		slideclip.Play();
		anim.Play("nw1");
	}

	public void AR2LevlPanel()
	{
		slideclip.Play();
		anim.Play("bw1");
	}

	public void AR3LevlPanel()
	{
		slideclip.Play();
		anim.Play("nw2");
	}

	public void AR4LevlPanel()
	{
		slideclip.Play();
		anim.Play("bw2");
	}

	public void AR5LevlPanel()
	{
		slideclip.Play();
		anim.Play("nw3");
	}

	public void AR6LevlPanel()
	{
		slideclip.Play();
		anim.Play("bw3");
	}

	public void Startbutton()
	{
		clip.Play();
        LevelDESC.SetActive(false);
        Loading.SetActive(true);
		AudioListener.pause = false;
		Time.timeScale = 1f;
		// LoadScene finishes on the next frame, and this object persists, so the panel change
		// after it still applies.
		SceneManager.LoadScene("scene2");
		GamePanel.SetActive(true); 
	}

	/// <summary>
	/// Each level button follows the same pattern: store the zero-based index, bottle count, bullet
	/// count and time limit, then swap the menus for the level description. The level only starts
	/// when Startbutton loads the play scene.
	/// </summary>
	public void Level1OnClick()
	{
		clip.Play();
		levelNum = 0;
		bottlesNum = 2;
		BulletNum = 7; 
		levelTime = 40f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}

	public void Level2OnClick()
	{
		clip.Play();
		levelNum = 1;
		bottlesNum = 3;
		BulletNum = 5;
		levelTime = 30f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level3OnClick()
	{
		clip.Play();
		levelNum = 2;
		bottlesNum = 4;
		BulletNum = 6;
		levelTime = 30f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}

	
	public void Level4OnClick()
	{
		clip.Play();
		levelNum = 3;
		bottlesNum = 4;
		BulletNum = 6;
		levelTime = 30f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level5OnClick()
	{
		clip.Play();
		levelNum = 4;
		bottlesNum = 6;
		BulletNum = 8;
		levelTime = 30f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level6OnClick()
	{
		clip.Play();
		levelNum = 5;
		bottlesNum = 4;
		BulletNum = 6;
		levelTime = 30f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level7OnClick()
	{
		clip.Play();
		levelNum = 6;
		bottlesNum = 6;
		BulletNum = 8;
		levelTime = 30f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level8OnClick()
	{
		clip.Play();
		levelNum = 7;
		bottlesNum = 8;
		BulletNum = 10;
		levelTime = 45f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level9OnClick()
	{
		clip.Play();
		levelNum = 8;
		bottlesNum = 6;
		BulletNum = 8;
		levelTime = 35f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level10OnClick()
	{
		clip.Play();
		levelNum = 9;
		bottlesNum = 15;
		BulletNum = 17;
		levelTime = 70f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level11OnClick()
	{
		clip.Play();
		levelNum = 10;
		bottlesNum = 8;
		BulletNum = 10;
		levelTime = 40f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level12OnClick()
	{
		clip.Play();
		levelNum = 11;
		bottlesNum = 10;
		BulletNum = 11;
		levelTime = 45f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level13OnClick()
	{
		clip.Play();
		levelNum = 12;
		bottlesNum = 8;
		BulletNum = 9;
		levelTime = 45f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level14OnClick()
	{
		clip.Play();
		levelNum = 13;
		bottlesNum = 8;
		BulletNum = 9;
		levelTime = 45f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level15OnClick()
	{
		clip.Play();
		levelNum = 14;
		bottlesNum = 13;
		BulletNum = 14;
		levelTime = 60f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level16OnClick()
	{
		clip.Play();
		levelNum = 15;
		bottlesNum = 7;
		BulletNum = 8;
		levelTime = 60f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level17OnClick()
	{
		clip.Play();
		levelNum = 16;
		bottlesNum = 9;
		BulletNum = 10;
		levelTime = 60f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level18OnClick()
	{
		clip.Play();
		levelNum = 17;
		bottlesNum = 12;
		BulletNum = 13;
		levelTime = 60f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level19OnClick()
	{
		clip.Play();
		levelNum = 18;
		bottlesNum = 10;
		BulletNum = 10;
		levelTime = 55f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level20OnClick()
	{
		clip.Play();
		levelNum = 19;
		bottlesNum = 12;
		BulletNum = 12;
		levelTime = 55f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level21OnClick()
	{
		clip.Play();
		levelNum = 20;
		bottlesNum = 8;
		BulletNum = 8;
		levelTime = 55f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level22OnClick()
	{
		clip.Play();
		levelNum = 21;
		bottlesNum = 19;
		BulletNum = 19;
		levelTime = 100f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level23OnClick()
	{
		clip.Play();
		levelNum = 22;
		bottlesNum = 11;
		BulletNum = 11;
		levelTime = 55f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}
	
	public void Level24OnClick()
	{
		clip.Play();
		levelNum = 23;
		bottlesNum = 15;
		BulletNum = 15;
		levelTime = 55f;
		MainMenu.SetActive(false);
		LevelPanel.SetActive(false);
		LevelDESC.SetActive(true);
	}

	public void HomeOnClick()
	{
		// Resets the time scale and audio pause that the pause, win and loss screens leave set, so
		// the menu runs normally.
		SceneManager.LoadScene("Menu");
		PausePanel.SetActive(false);
		CompletePanel.SetActive(false);
		FailedPanel.SetActive(false);
		GamePanel.SetActive(false);
		MainMenu.SetActive(true);
        Loading.SetActive(true);
        Time.timeScale = 1f;
		AudioListener.pause = false;
		text1Bull.SetActive(false);
		text2time.SetActive(false);
		youshothim.SetActive(false);
	}

     /// <summary>
     /// The menu path runs MainMenu, Weaponpanel through Equip, Environment through Equip1, Equip2
     /// or Equip3, then LevelPanel. BackLevels, BackEnviron and BackWeapon step back along it.
     /// </summary>
     public void PlayOnClick()
	{
		clip.Play();
		MainMenu.SetActive(false);
		Weaponpanel.SetActive(true);
		Time.timeScale = 1f;
		
	}
	
	   public void Equip()
	{
		relodclip.Play();
		Weaponpanel.SetActive(false);
        Environment.SetActive(true);
	}

    public void Equip1()
    {
        clip.Play();
        Environment.SetActive(false);
        LevelPanel.SetActive(true);
        AdsManager.Instance.ShowUnityAdmobHeyzap();
    }

    public void Equip2()
    {
        clip.Play();
        Environment.SetActive(false);
        LevelPanel.SetActive(true);
        AdsManager.Instance.ShowUnityAdmobHeyzap();
    }

    /// <summary>
    /// Same as Equip1 and Equip2 but without the AdsManager call.
    /// </summary>
    public void Equip3()
    {
        clip.Play();
        Environment.SetActive(false);
        LevelPanel.SetActive(true);
    }


    public void BackLevels()
	{
		clip.Play();
        Environment.SetActive(true);
		LevelPanel.SetActive(false);
	}
	   public void BackEnviron()
	{
		clip.Play();
        Weaponpanel.SetActive(true);
        Environment.SetActive(false);
	}
  
	  public void BackWeapon()
	{
		clip.Play();
		MainMenu.SetActive(true);
		Weaponpanel.SetActive(false);
		AdsManager.Instance.ShowUnityAdmobHeyzap();
	}
  
  public void setting()
	{
		clip.Play();
		MainMenu.SetActive(false);
		settingpanel.SetActive(true);
		AdsManager.Instance.ShowUnityAdmobHeyzap();
	}
  
  public void settingBack()
	{
		clip.Play();
		MainMenu.SetActive(true);
		settingpanel.SetActive(false);
	}
	   public void QuitYes()
	{
		clip.Play();
		Application.Quit();
	}
	
	   public void QuitNo()
	{
		clip.Play();
		QuitPanel.SetActive(false);
		MainMenu.SetActive(true);
	}
	
	public void coinresumeOnClick()
	{
		// Grants 3 more bullets and clears LevelManager's game-over flag so play can carry on in
		// the same level.
		BulletNum = BulletNum + 3;
		FailedPanel.SetActive(false);
		Time.timeScale = 1f;
		AudioListener.pause = false;
		GamePanel.SetActive(true);
		LevelManager.Instance.gameOver = false;
		Congrats.SetActive(false);
		Contin.SetActive(false);
	}

	public void cointwo()
	{
		// Spends 500 coins only when the UNLOCKLevel count covers it: 620 becomes 120 and is
		// stored under "Coins". Below 500 nothing changes and the offers stay visible.
		if (UNLOCKLevel.Instance.coins01>=500)
		{
			text1Bull.SetActive(false);
			text2time.SetActive(false);
			togetExtra.SetActive(false);
			Coinplus.SetActive(false);
			Watch.SetActive(false);
			Or.SetActive(false);
			UNLOCKLevel.Instance.coins01 = UNLOCKLevel.Instance.coins01 - 500;
			PlayerPrefs.SetInt("Coins", UNLOCKLevel.Instance.coins01);
			Playercoins.text = UNLOCKLevel.Instance.coins01.ToString();
			Congrats.SetActive(true);
			Contin.SetActive(true);
		}
	}
    
    /// <summary>
    /// Applies the same panel changes as a successful cointwo, but without charging coins.
    /// </summary>
    public void RewardedAdShown()
    {
		text1Bull.SetActive(false);
		text2time.SetActive(false);
		togetExtra.SetActive(false);
		Coinplus.SetActive(false);
		Watch.SetActive(false);
		Or.SetActive(false);
		Congrats.SetActive(true);
		Contin.SetActive(true);
    }


	public void VideoOnClick()
	{
		clip.Play();
		AdsManager.Instance.ShowRewardedAd();
		// Unfreezes time while the rewarded ad request runs; VideoNot sets it back to 0.
		Time.timeScale=1f;
	}
	
	 public void VideoNot()
	{
		Time.timeScale=0f;
		videonot.SetActive(false);
		VideoNotOnMenu.SetActive(false);
	}

	public void QuitButton()
	{
		clip.Play();
		MainMenu.SetActive(false);
		QuitPanel.SetActive(true);
		AdsManager.Instance.ShowUnityAdmobHeyzap();
	}

	public void PurchasedCoin()
	{
		// Adds 1000 to the stored value only; UNLOCKLevel's count is not touched. Update shows the
		// new total on the next frame.
		PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1000);
		PlayerPrefs.Save();
	}

	public void PurchasedApple()
	{
		// Adds 50 apples to PlayerPrefs and saves, in the same way as PurchasedCoin.
		PlayerPrefs.SetInt("Apples", PlayerPrefs.GetInt("Apples") + 50);
		PlayerPrefs.Save();
	}
}
