using UnityEngine;

public class Forever : MonoBehaviour {


	/// <summary>
	/// The first instance survives scene loads, and any later copy destroys itself, so only one
	/// exists.
	/// </summary>
	public static Forever instance;

	void Awake()
	{

		if (instance) 
			Destroy(gameObject);
		else
		{
			instance=this;
			DontDestroyOnLoad(transform.gameObject);
		}

	}

	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
