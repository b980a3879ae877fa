/*
 * Level-select scene: limits the stored LevelOpen, makes unlocked entries clickable, and loads the
 * scene named after the clicked object, or goes back one scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	public bool check;
	public GameObject backBtn;
	public GameObject loading;
	RaycastHit hit;
	public GameObject[] levels;
	[Range(0,10)]
	public int levelOpen;
	public AudioClip bsound;

	void Awake ()
	{
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
	
		Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
		// A stored 0 becomes 1 and anything 6 or above becomes 5.
		if(PlayerPrefs.GetInt("LevelOpen")==0)
		{
			PlayerPrefs.SetInt("LevelOpen",1);
		}
		if(PlayerPrefs.GetInt("LevelOpen")>=6)
		{
			PlayerPrefs.SetInt("LevelOpen",5);
		}
		levelOpen = PlayerPrefs.GetInt("LevelOpen");
	}
	void Start ()
	{
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) 
		{		
			Application.LoadLevel(Application.loadedLevel-1);		
		}
		// Runs every frame. The first levelOpen entries get their collider enabled and their
		// sprite hidden, so levels needs at least that many elements.
		for(int i=0;i<levelOpen;i++)
		{
			levels[i].GetComponent<BoxCollider>().enabled = true;
			levels[i].GetComponent<SpriteRenderer>().enabled = false;
		}
		
		 check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
		if(check && Input.GetMouseButtonDown(0))
		{

			audio.PlayOneShot(bsound);
			// Any hit other than backBtn loads the scene whose name matches the hit object's name.
			if(hit.collider!=null && hit.collider.gameObject!=backBtn)
			{
				loading.SetActive(true);
				Application.LoadLevel(hit.collider.name);
			}
			else
			{
				Application.LoadLevel(Application.loadedLevel-1);
			}
		}
	}
}
