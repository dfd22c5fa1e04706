/*
 * Drives the main menu scene. Most button handlers play the click sound and then switch which
 * canvas is active by turning the others off, so one screen shows at a time. The level select,
 * hard level select, shop and info lists are built the first time their screen opens, and bool
 * flags make each builder's InitControls run once. Full scene changes store the target in
 * Loading.SceneName and then open the Loading scene. The main menu and game modes panels slide
 * through Animators: some handlers disable them, and the slide methods re-enable them before
 * playing. Progress and unlocks are kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Pattern;

public class ApplicationManager : MonoBehaviour {

	public Transform menuMusicPrefab;

	public Transform MainCanvas;
	public Transform LevelSelectCanvas;
	public Transform LevelSelectClass;
	public Transform ShopCanvas;
	/// <summary>
	/// These flags are set on the first open of each screen so its list builder runs only once;
	/// reopening the screen shows the items already built.
	/// </summary>
	bool levelGenerated = false;
	bool shopGenerated = false;
	bool infoGenerated = false;

	public Transform LevelHARDSelectCanvas;
	/// <summary>
	/// This is the same one-time guard for the hard level list, kept apart from levelGenerated
	/// because a different builder fills that list.
	/// </summary>
	bool HARDlevelGenerated = false;

	public Transform PowerUpsShop;
	public Transform TowerShop;

	public Button hard_button;

	public Button btn_Towers;
	public Button btn_PowerUps;
	
	public AudioSource audio;
	public AudioClip buttonSound;

	public Transform GameModeCanvas;

	public Transform scroolTowers;
	public Transform scroolPowerUps;

	public Transform UnlockPromoCanvas;

	public Transform InfoCanvas;
	public Transform CreepList;
	public Transform TowerList;
	public Transform scroolCreeps;
	public Transform scroolTowersList;
	public Button btn_Creeps;
	public Button btn_TowersList;


	public Transform settingsCanvas;

	public GameObject MainMenuPanel;
	public GameObject GameModesPanel;
	public InputField unlockCodeText;

	// Use this for initialization
	void Start () {
		Loading.showAd = false;
		// Instantiate names copies with a (Clone) suffix, so this lookup finds a music object left
		// from an earlier visit, and a new one is made only when none exists.
		GameObject musicPlayer = GameObject.Find ("MainMenuMusic(Clone)");
		if (!musicPlayer) 
			Instantiate (menuMusicPrefab);

		// The first tower is marked owned on every start. Its level is seeded only when the key is
		// missing, so a level above 1 is not reset.
		PlayerPrefs.SetInt ("Tower1",1);
		if (!PlayerPrefs.HasKey ("Tower1_Level")) 
			PlayerPrefs.SetInt ("Tower1_Level",1);

		//ShowAdd
		try
		{
			// A failed ad load is only logged, so the menu still starts.
			SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
		}
		catch(System.Exception e)
		{
			Debug.Log("ERROR" + e.Message);
		}
	}
	
	// Update is called once per frame
	void Update () {

		//Quit App on back Button
		if( Input.GetKeyUp(KeyCode.Escape ) ) 
		{ 
			// The Android back key reports as Escape, so pressing back quits through Quit.
			Quit();
		}
	}

	public void Quit()
	{
		audio.PlayOneShot (buttonSound);
		DialogPopUp ();
	}

	public void gameModesSelection()
	{
		// Hard mode opens only when the Level1_Completed key exists and Level15_Completed is 1.
		// Nothing here turns the button back off, so in any other case it keeps its scene state.
		if (PlayerPrefs.HasKey ("Level1_Completed") && 
		    PlayerPrefs.GetInt ("Level15_Completed") == 1) {
			hard_button.interactable = true;
		} 
		audio.PlayOneShot (buttonSound);
		GameModeCanvas.gameObject.SetActive (true);
		LevelSelectCanvas.gameObject.SetActive (false);
		MainCanvas.gameObject.SetActive (false);
		ShopCanvas.gameObject.SetActive (false);
		UnlockPromoCanvas.gameObject.SetActive (false);
		LevelHARDSelectCanvas.gameObject.SetActive (false);
		InfoCanvas.gameObject.SetActive(false);
		settingsCanvas.gameObject.SetActive(false);
		
		// Unlike the slide methods, this does not re-enable the Animator before playing.
		Animator anim = GameModesPanel.GetComponent<Animator>();
		anim.Play ("Unslide");
	}


	public void NewGame()
	{
		if(!levelGenerated)
		{
			levelGenerated = true;
			// GetComponents<LevelSelect>()[0] takes the first LevelSelect on LevelSelectClass and
			// throws if there is none. The flag is set before the call, so a throw still blocks a
			// retry.
			LevelSelectClass.GetComponents<LevelSelect>()[0].InitControls();				
		}	

		audio.PlayOneShot (buttonSound);
		MainCanvas.gameObject.SetActive (false);
		GameModeCanvas.gameObject.SetActive (false);
		LevelSelectCanvas.gameObject.SetActive (true);
		ShopCanvas.gameObject.SetActive (false);
		UnlockPromoCanvas.gameObject.SetActive (false);
		InfoCanvas.gameObject.SetActive(false);
		settingsCanvas.gameObject.SetActive(false);
	}	

	public void HardGame()
	{
		if(!HARDlevelGenerated)
		{
			HARDlevelGenerated = true;
			// This follows the same pattern with the LevelSelectHard component and its own flag.
			LevelSelectClass.GetComponents<LevelSelectHard>()[0].InitControls();				
		}	

		audio.PlayOneShot (buttonSound);
		MainCanvas.gameObject.SetActive (false);
		GameModeCanvas.gameObject.SetActive (false);
		LevelHARDSelectCanvas.gameObject.SetActive (true);
		ShopCanvas.gameObject.SetActive (false);
		UnlockPromoCanvas.gameObject.SetActive (false);
		InfoCanvas.gameObject.SetActive(false);
		settingsCanvas.gameObject.SetActive(false);
	}	

	public void infiniteMode()
	{
		audio.PlayOneShot (buttonSound);
		// The target scene name goes into the static Loading.SceneName before the Loading scene
		// opens, so this order must hold; ShowGPlay and ShowBilling follow it too.
		Loading.SceneName = "Infinite1";
		Application.LoadLevel("Loading");
	}

	public void MultiplayerMode()
	{
	}

	public void ShowShop()
	{
		// The Animator is disabled here; showGameModesPanel and closeGameModesPanel enable it
		// again before they play.
		GameModesPanel.GetComponent<Animator> ().enabled = false;

		audio.PlayOneShot (buttonSound);
		LevelSelectCanvas.gameObject.SetActive (false);
		MainCanvas.gameObject.SetActive (false);
		GameModeCanvas.gameObject.SetActive (false);
		LevelHARDSelectCanvas.gameObject.SetActive (false);
		UnlockPromoCanvas.gameObject.SetActive (false);
		ShopCanvas.gameObject.SetActive (true);
		InfoCanvas.gameObject.SetActive(false);
		settingsCanvas.gameObject.SetActive(false);
		// On first open, both shop lists are built and Towers becomes the default tab. Magenta
		// marks the selected tab and white marks the other.
		if(!shopGenerated)
		{
			shopGenerated = true;
			LevelSelectClass.GetComponent<PowersShop>().InitControls();
			LevelSelectClass.GetComponent<ShopItems>().InitControls();
			btn_Towers.image.color = Color.magenta;
			btn_PowerUps.image.color = Color.white;
			scroolPowerUps.gameObject.SetActive(false);
			scroolTowers.gameObject.SetActive(true);
		}		
	}

	public void ShowLevels()
	{
		audio.PlayOneShot (buttonSound);
		LevelSelectCanvas.gameObject.SetActive (true);
		MainCanvas.gameObject.SetActive (false);
		ShopCanvas.gameObject.SetActive (false);
		LevelHARDSelectCanvas.gameObject.SetActive (false);
		UnlockPromoCanvas.gameObject.SetActive (false);
		InfoCanvas.gameObject.SetActive(false);
		settingsCanvas.gameObject.SetActive(false);
	}	

	public void ShowGPlay()
	{
		audio.PlayOneShot (buttonSound);
		Loading.SceneName = "PlayServiceExample";
		Application.LoadLevel("Loading");
	}	

	public void ShowBilling()
	{
		audio.PlayOneShot (buttonSound);
		Loading.SceneName = "BillingImplementationExample";
		Application.LoadLevel("Loading");
	}	

	public void LoadAddOnClick(string level)
	{
		audio.PlayOneShot (buttonSound);
		// An additive load keeps the menu scene and adds the named scene to it.
		Application.LoadLevelAdditive(level);
	}	

	public void LoadShop()
	{
	}

	/// <summary>
	/// This shows no dialog; it quits the application directly.
	/// </summary>
	private void DialogPopUp()
	{
		Application.Quit ();
	}

	public void rateUs()
	{
		AndroidNativeUtility.OpenAppRatingPage("market://details?id=com.SyviTor.Forest_Tower_Def_Multi");
	}

	public void rewardedVideoShow()
	{
		audio.PlayOneShot (buttonSound);
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
	}

	public void PowerUpsShopShow()
	{
		// PowerUpsShopShow and TowersShopShow mirror each other: the chosen list and its scroll
		// view turn on, the other pair turns off, and the tab colours swap.
		audio.PlayOneShot (buttonSound);
		PowerUpsShop.gameObject.SetActive(true);
		TowerShop.gameObject.SetActive(false);
		scroolPowerUps.gameObject.SetActive(true);
		scroolTowers.gameObject.SetActive(false);
		btn_Towers.image.color = Color.white;
		btn_PowerUps.image.color = Color.magenta;
		InfoCanvas.gameObject.SetActive(false);
		settingsCanvas.gameObject.SetActive(false);
	}

	public void TowersShopShow()
	{
		audio.PlayOneShot (buttonSound);
		PowerUpsShop.gameObject.SetActive(false);
		TowerShop.gameObject.SetActive(true);
		scroolPowerUps.gameObject.SetActive(false);
		scroolTowers.gameObject.SetActive(true);
		btn_Towers.image.color = Color.magenta;
		btn_PowerUps.image.color = Color.white;
		InfoCanvas.gameObject.SetActive(false);
		settingsCanvas.gameObject.SetActive(false);
	}

	public void CreepsListShow()
	{
		// This is the same tab swap for the info screen's creep and tower lists.
		audio.PlayOneShot (buttonSound);
		CreepList.gameObject.SetActive(true);
		TowerList.gameObject.SetActive(false);
		scroolTowersList.gameObject.SetActive(false);
		scroolCreeps.gameObject.SetActive(true);
		btn_Creeps.image.color = Color.magenta;
		btn_TowersList.image.color = Color.white;
		settingsCanvas.gameObject.SetActive(false);
	}

	public void TowersListShow()
	{
		audio.PlayOneShot (buttonSound);
		CreepList.gameObject.SetActive(false);
		TowerList.gameObject.SetActive(true);
		scroolTowersList.gameObject.SetActive(true);
		scroolCreeps.gameObject.SetActive(false);
		btn_Creeps.image.color = Color.white;
		btn_TowersList.image.color = Color.magenta;
		settingsCanvas.gameObject.SetActive(false);
	}

	public void unlockPromo()
	{
        audio.PlayOneShot (buttonSound);
        LevelSelectCanvas.gameObject.SetActive (false);
		MainCanvas.gameObject.SetActive (false);
		ShopCanvas.gameObject.SetActive (false);
		LevelHARDSelectCanvas.gameObject.SetActive (false);
        UnlockPromoCanvas.gameObject.SetActive (true);
		GameModeCanvas.gameObject.SetActive (false);
		InfoCanvas.gameObject.SetActive(false);
		settingsCanvas.gameObject.SetActive(false);
	}

	public void infoCanvasShow()
	{
		// On first open, both info lists are built from components on LevelSelectClass and the
		// creeps tab is selected, the same state CreepsListShow sets.
		if(!infoGenerated)
		{
			infoGenerated = true;
			
			LevelSelectClass.GetComponent<TowerDBList>().InitControls();
			LevelSelectClass.GetComponent<TOWERLIST>().InitControls();
			
			btn_Creeps.image.color = Color.magenta;
			btn_TowersList.image.color = Color.white;
			scroolTowersList.gameObject.SetActive(false);
			scroolCreeps.gameObject.SetActive(true);
		}
		GameModesPanel.GetComponent<Animator> ().enabled = false;

		audio.PlayOneShot (buttonSound);
		LevelSelectCanvas.gameObject.SetActive (false);
		MainCanvas.gameObject.SetActive (false);
		ShopCanvas.gameObject.SetActive (false);
		LevelHARDSelectCanvas.gameObject.SetActive (false);
		UnlockPromoCanvas.gameObject.SetActive (false);
		GameModeCanvas.gameObject.SetActive (false);
		InfoCanvas.gameObject.SetActive(true);
		settingsCanvas.gameObject.SetActive(false);
	}

	public void unlock()
	{
		// The input is lowercased before comparing, so codes match in any letter case. A match
		// stores showAds as the string false in PlayerPrefs and confirms with a native popup. Any
		// other text, including empty input, gets an error popup.
		if (unlockCodeText.text.ToLower () == "androidbgpromo") 
		{
			PlayerPrefs.SetString ("showAds", "false");
			AN_PoupsProxy.showMessage ("Message", "Успешно отключихте играта, " +
			                           "моля кажете си мнението за играта във форума на androidbg.com!", AndroidDialogTheme.ThemeDeviceDefaultDark);
		} 
		else if (unlockCodeText.text.ToLower () == "xdapromo") 
		{
			PlayerPrefs.SetString ("showAds", "false");
			AN_PoupsProxy.showMessage ("Message", "Promo code redeemed succefully!", AndroidDialogTheme.ThemeDeviceDefaultDark);
		}
		else 
		{
			AN_PoupsProxy.showMessage ("Message", "Wrong promo code!", AndroidDialogTheme.ThemeDeviceDefaultDark);
		}
	}

	public void closeMenu()
	{		
		// The Animator is enabled before Play because other handlers disable it.
		Animator anims = MainMenuPanel.GetComponent<Animator>();
		anims.enabled = true;
		anims.Play ("Unslide");
	}
	
	public void showGameModesPanel()
	{
		// The main menu slides out with Unslide, and then the game modes panel slides in.
		closeMenu();

		Animator anim = GameModesPanel.GetComponent<Animator>();
		anim.enabled = true;
		anim.Play ("Slide");
	}

	public void closeGameModesPanel()
	{		
		// This reverses showGameModesPanel: the modes panel slides out and the main menu slides
		// back in.
		Animator anim = GameModesPanel.GetComponent<Animator>();
		anim.enabled = true;
		anim.Play ("Unslide");

		Animator anims = MainMenuPanel.GetComponent<Animator>();
		anims.enabled = true;
		anims.Play ("Slide");
	}

	public void settingsPanelShow()
	{
		GameModesPanel.GetComponent<Animator> ().enabled = false;
		
		audio.PlayOneShot (buttonSound);
		LevelSelectCanvas.gameObject.SetActive (false);
		MainCanvas.gameObject.SetActive (false);
		ShopCanvas.gameObject.SetActive (false);
		LevelHARDSelectCanvas.gameObject.SetActive (false);
		UnlockPromoCanvas.gameObject.SetActive (false);
		GameModeCanvas.gameObject.SetActive (false);
		InfoCanvas.gameObject.SetActive(false);
		settingsCanvas.gameObject.SetActive(true);
	}
}
