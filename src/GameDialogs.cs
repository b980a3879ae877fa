/*
 * Drives the level's UI panels: the mission dialog at start, then the pause, success, failed,
 * times-up and game-over panels, each shown over the shared allBG backdrop while
 * DisableVehControls hides the driving controls. End-of-level dialogs request an interstitial ad
 * and set TimeController.isGamePaused. Dia_Success also saves level progress and cash to
 * PlayerPrefs. Buttons reload the scene, move to the next one or return to the menu by build
 * index. In scenes 5 and 6 a guidance arrow, picked by the truckNo preference, takes the place of
 * the map.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour {


	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;

	public GameObject missiondialog;
	public GameObject allBG;
	public GameObject alttitude;

	public GameObject gearpad;
	public GameObject breakpad;
	public GameObject racepad;

	public GameObject timebg;
	public GameObject btn_Paused;


	public static float Score=0;

	AudioClip levelcomplete;
	AudioClip levelfail;
	public GameObject lifel;

	public GameObject fuel_filled;
	public GameObject CAMERA;
	public GameObject map;
	public GameObject joy_stick;
	public GameObject [] arrow;
	/// <summary>
	/// Read from truckNo in Start; in scenes 5 and 6 it selects which arrow element is toggled, and
	/// values other than 0, 1 or 2 toggle none.
	/// </summary>
	public float id=0;
	// Use this for initialization
	void Start () {

		MoPubAds.hideBanner ();
		id= PlayerPrefs.GetInt("truckNo");


		// Time.timeScale is global and survives scene loads, so a scale of 0 left by an earlier
		// dialog has to be undone here.
		Time.timeScale=1;
		// The level opens on the mission dialog with all controls hidden; Play reverses this.
		missiondialog.SetActive(true);

		gearpad.SetActive(false);
		breakpad.SetActive(false);
		racepad.SetActive(false);
		btn_Paused.SetActive(false);
		CAMERA.SetActive(false);
		map.SetActive(false);
		joy_stick.SetActive(false);

		levelcomplete=Resources.Load<AudioClip>("complete");
		levelfail=Resources.Load<AudioClip>("fail");
		// Replaces whatever was assigned in the inspector with the object found at Canvas/Text.
		alttitude=GameObject.Find("Canvas/Text");

	}
	
	// Update is called once per frame
	void Update () {

	}



	/// <summary>
	/// Only hides the pause button.
	/// </summary>
	public void ShowAdd()
	{
		btn_Paused.SetActive(false);
	}

	public void Dia_Success()
	{
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId); 

		TimeController.isGamePaused = true;
		if (Application.platform == RuntimePlatform.Android) {
			Debug.Log ("*** Chartboost Interstitial() Called  ");
		}

		audio.PlayOneShot(levelcomplete);
		success.SetActive(true);
		allBG.SetActive(true);
		// Time stops only for success and times-up; Dia_Failed and Dia_GameOver leave the scale
		// unchanged.
		Time.timeScale=0;
		DisableVehControls(false);
		ShowAdd();
		// Raises LevelOpen to the current build index when it is lower; finishing scene 4 with
		// LevelOpen 3 stores 4.
		if(PlayerPrefs.GetInt("LevelOpen")<Application.loadedLevel)
		{
			PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel);
		}
		int cash=PlayerPrefs.GetInt("Cash");
		// Minimum cash for this scene: scene 5 gives (5-2)*1000 = 3000, so a lower balance is
		// raised to 3000 and a higher one is left alone.
		int cashFloor=(Application.loadedLevel-2)*1000;
		
		if(cash < cashFloor) {
			PlayerPrefs.SetInt("Cash",cashFloor);
		}

		Debug.Log(PlayerPrefs.GetInt("PocketMoney"));
		// Each success in scenes 4 to 7 adds 100 pocket money.
		if(Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7)
		{
			PlayerPrefs.SetInt("PocketMoney",PlayerPrefs.GetInt("PocketMoney")+100);
		}




		Debug.Log(PlayerPrefs.GetInt("PocketMoney"));
	}
	public void Dia_Failed() {
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId); 
		TimeController.isGamePaused = true;

		audio.PlayOneShot (levelfail);
		failed.SetActive (true);
		allBG.SetActive (true);
		DisableVehControls (false);
		ShowAdd ();
	}

	/// <summary>
	/// DisableVehControls takes the visibility to apply, so !a shows the controls again when the
	/// pause panel closes.
	/// </summary>
	public void Dia_Paused(bool a)
	{
		paused.SetActive(a);
		allBG.SetActive(a);
		DisableVehControls(!a);

	}
	public void Dia_GameOver()
	{
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId); 

		TimeController.isGamePaused = true;
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
	}

	public void Dia_TimesUp()
	{
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId); 
		if (Application.platform == RuntimePlatform.Android) {
			Debug.Log ("*** Chartboost Interstitial() Called  ");
		}
		Time.timeScale = 0;
		audio.PlayOneShot (levelfail);
		TimeController.isGamePaused = true;
		timesup.SetActive (true);
		allBG.SetActive (true);
		DisableVehControls (false);
		ShowAdd();
	}

	/// <summary>
	/// a is the visibility to set: true shows the controls and false hides them. The map is left
	/// alone in scenes 5 and 6. The selected arrow is always hidden here, whatever a is, and only
	/// Play and Btn_Resume turn it back on.
	/// </summary>
	public void DisableVehControls(bool a)
	{
		gearpad.SetActive(a);
		breakpad.SetActive(a);
		racepad.SetActive(a);
		CAMERA.SetActive(a);
		timebg.SetActive(a);
		alttitude.SetActive(a);
		if(Application.loadedLevel!=5&&Application.loadedLevel !=6 )
		{
			map.SetActive(a);
		}
		joy_stick.SetActive(a);
		if(Application.loadedLevel==5 || Application.loadedLevel==6)
		{
			if(id==0)
			{
				arrow[0].SetActive(false);		
			}
			if(id==1)
			{
				arrow[1].SetActive(false);		
			}
			if(id==2)
			{
				arrow[2].SetActive(false);		
			}
			
		}
	}
	
	public void Btn_Main()
	{
		Debug.Log("Main Clicked");
		Application.LoadLevel(0);
		
	}
	public void Btn_Restart()
	{
		// GamePlayAd flips between 0 and 1 on every restart.
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId); 

		if( PlayerPrefs.GetInt("GamePlayAd")==0)
		{
			Debug.Log("Showing admob int gameplay");
			PlayerPrefs.SetInt("GamePlayAd",1);
		}
		else
		{
			PlayerPrefs.SetInt("GamePlayAd",0);
		}
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Btn_Next()
	{
		// Assumes the next level is the next scene in the build order.
		Application.LoadLevel(Application.loadedLevel+1);

	}
	public void Btn_Resume()
	{
		MoPubAds.hideBanner ();

		Dia_Paused(false);


		if(Application.loadedLevel==5 || Application.loadedLevel==6)
		{
			if(id==0)
			{
				arrow[0].SetActive(true);		
			}
			if(id==1)
			{
				arrow[1].SetActive(true);		
			}
			if(id==2)
			{
				arrow[2].SetActive(true);		
			}
			
		}
		btn_Paused.SetActive(true);
		TimeController.isGamePaused =false;
		// Resuming is the only path here that restores normal time after a pause.
		Time.timeScale=1;
	}

	/// <summary>
	/// Hides fuel_filled and its first child, then finishes the level as a success.
	/// </summary>
	public void skip()
	{
		fuel_filled.SetActive(false);
		fuel_filled.transform.GetChild(0).gameObject.SetActive(false);
		Dia_Success();
		Time.timeScale = 0;
	}

	/// <summary>
	/// Called after the mission dialog to show the driving controls and unpause the game.
	/// </summary>
	public void Play()
	{
		missiondialog.SetActive(false);
		gearpad.SetActive(true);
		breakpad.SetActive(true);
		racepad.SetActive(true);
		
		btn_Paused.SetActive(true);
		
		timebg.SetActive(true);
		CAMERA.SetActive(true);
		if(Application.loadedLevel!=5&&Application.loadedLevel !=6 )
		{
			map.SetActive(true);
		}
		joy_stick.SetActive(true);
		if(Application.loadedLevel==5 || Application.loadedLevel==6)
		{
			if(id==0)
			{
				arrow[0].SetActive(true);		
			}
			if(id==1)
			{
				arrow[1].SetActive(true);		
			}
			if(id==2)
			{
				arrow[2].SetActive(true);		
			}
			
		}
		TimeController.isGamePaused =false;
		
	}
}
