/*
 * Draws editor gizmo lines joining successive child transforms in the order
 * GetComponentsInChildren returns them, starting from the first child.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
	public Transform[] AllPaths ; 
	public Color Cgizmoz ;
	void OnDrawGizmos()
	{
		AllPaths = gameObject.GetComponentsInChildren<Transform>();
		for (int i =0;i<AllPaths.Length;i++)
		{
			if(i>1 && AllPaths[i]!=transform)
			{

				Gizmos.DrawLine(AllPaths[i-1].position,AllPaths[i].position);
			}
		}
		
	}
}
