using UnityEngine;
using System.Collections;

public class stop : MonoBehaviour {
	public GameObject civilians;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Starts Delay once civilians is inactive, then switches itself off (Delay runs on).
		if(!civilians.activeSelf){
			StartCoroutine("Delay");
			enabled = false;
		}
	}
	IEnumerator Delay(){
		
		yield return new WaitForSeconds(2);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("target5");
		GameObject.FindWithTag("Player").SetActive(false);
	}
}
