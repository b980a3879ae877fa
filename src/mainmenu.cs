/*
 * Drives the main menu: on load it sets up a banner and preloads three interstitials, and each
 * frame it handles the back key and mouse clicks by raycasting from the cursor into the scene and
 * acting on the collider that is hit. The static isBackToMainMenu flag outlives scene loads, so
 * after Play is clicked, the next start of this menu shows the end-of-gameplay interstitial. The
 * exit flow hides the menu buttons behind dialogexit, and the yes and no objects either quit or
 * bring the buttons back.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Static, so it survives Application.LoadLevel; it is false on first launch, so no
	/// interstitial shows on the first Start.
	/// </summary>
	public static bool isBackToMainMenu = false;

	public GameObject dialogexit;
	public GameObject fb;
	public GameObject exit;
	public GameObject play;
	public GameObject moreapps;
	public GameObject yes;
	public GameObject no;
	
	void Awake(){

		#region MoPub
		// Awake runs before Start, so these ads are already requested when Start tries to show
		// one.
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);

		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpExitId);
		#endregion
	}

	void Start () {
		if (isBackToMainMenu) {
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		MoPubAds.showBanner();
		Exitadd = false;
	}
	
	// Update is called once per frame

	private bool Exitadd;

	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {

			MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);
			if (Application.platform == RuntimePlatform.Android) {
				dialogexit.SetActive (true);
				fb.SetActive (false);
				play.SetActive (false);
				moreapps.SetActive (false);
				if (!Exitadd) {
					Exitadd = true;
				} 
				else if (Exitadd) {
					Exitadd = false;
				}
			}
		}
		// Clicks are resolved through 3D physics, so each button needs a Collider; a click that
		// hits nothing does nothing.
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			if (Input.GetMouseButtonDown (0)) {	
				Debug.Log (hit.collider.name);
				// Most buttons are matched by GameObject name, while moreapps also matches its
				// reference and yes and no match only by reference.
				if(hit.collider.name=="play")
				{
					isBackToMainMenu = true;
					hit.collider.gameObject.GetComponent <SpriteRenderer>().color= Color.gray;
					Application.LoadLevel(1);
				}
				if(hit.collider.name=="moreapps" || hit.collider.gameObject== moreapps){
					
					hit.collider.gameObject.GetComponent <SpriteRenderer>().color= Color.gray;
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Game+Maker");
				}
				if(hit.collider.name=="feedback"){
					
					hit.collider.gameObject.GetComponent <SpriteRenderer>().color= Color.gray;
					AGameUtils.SendFeedbackMail();
				}
				if(hit.collider.name=="exit"){
					MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);
					hit.collider.gameObject.GetComponent <SpriteRenderer>().color= Color.gray;
					// Only the exit button is set back to white here, by changecolor after 0.2 s.
					StartCoroutine(changecolor(hit.collider.gameObject));
					dialogexit.SetActive(true);
				    fb.SetActive(false);
					exit.SetActive(false);
					play.SetActive (false);
					moreapps.SetActive(false);
				}
				if(hit.collider.gameObject==yes){
					Application.Quit();
				}
				// Reverses what the exit button did, showing fb, exit, play and moreapps again.
				if(hit.collider.gameObject==no){
					Debug.Log ("quit");
					dialogexit.SetActive(false);
					fb.SetActive(true);
				   exit.SetActive(true);
				   play.SetActive (true);
				   moreapps.SetActive(true);
				}
			}
		}
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the colour would not be reset.
	/// </summary>
	IEnumerator changecolor(GameObject gob){
		yield return new WaitForSeconds(0.2f);
		gob.GetComponent <SpriteRenderer>().color= Color.white;
		
	}
}
