using UnityEngine;

public class Forever : MonoBehaviour {


	/// <summary>
	/// The first instance survives scene loads, and any later copy destroys itself, so only one
	/// exists.
	/// </summary>
	public static Forever newf;

	void Awake()
	{

		if (newf) 
			Destroy(gameObject);
		else
		{
			newf=this;
			DontDestroyOnLoad(transform.gameObject);
		}

	}

	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
