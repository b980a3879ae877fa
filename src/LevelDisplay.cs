/*
 * Shows this level's sprite from Resources/levels, named by build index minus two, so scene 4
 * loads levels/2.
 */
using UnityEngine;

public class LevelDisplay : MonoBehaviour {
	public Sprite spr;
	// Use this for initialization
	void Start () {

		spr=Resources.Load<Sprite>("levels/"+(Application.loadedLevel-2));
		GetComponent<SpriteRenderer>().sprite= spr;
	}
	
	public void Dell()
	{
		Destroy(gameObject,1);

	}
}
