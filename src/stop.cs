using UnityEngine;
using System.Collections;

public class stop : MonoBehaviour {
	public GameObject civilians;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame while civilians is inactive, so a new Delay coroutine starts each
		// frame.
		if(!civilians.activeSelf){
			StartCoroutine("Delay");
		}
	}
	IEnumerator Delay(){
		
		yield return new WaitForSeconds(2);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("target5");
		GameObject.FindWithTag("Player").SetActive(false);
	}
}
