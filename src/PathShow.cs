using UnityEngine;

public class PathShow : MonoBehaviour {
	public Transform[] AllPaths ; 
	public Color Cgizmoz ;
	void OnDrawGizmos()
	{
		AllPaths = gameObject.GetComponentsInChildren<Transform>();
		for (int i =0;i<AllPaths.Length;i++)
		{
			// GetComponentsInChildren puts this transform at index 0. Starting at 2 joins each
			// child to the one before it, from the first child on.
			if(i>1 && AllPaths[i]!=transform)
			{

				int j ;
				j=i-1;
				Gizmos.DrawLine(AllPaths[j].position,AllPaths[i].position);
			}
		}
		
	}
}
