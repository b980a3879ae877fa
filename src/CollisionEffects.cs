/*
 * Switches effect objects on the chosen player vehicle and under this object's root as tagged
 * colliders leave this trigger, counting up to three hits. Start picks the vehicle once from
 * playerBuses by a stored index. OnTriggerExit then applies front, back or side effects by the
 * leaving collider's tag, or a fixed end state once the count is 3. Each case turns exactly one
 * slot on in each of two child groups and the other listed slots off.
 */
using UnityEngine;
public class CollisionEffects : MonoBehaviour {
	
	public GameObject[] playerBuses;
	GameObject player;
	/// <summary>
	/// Number of tagged exits so far, held between 0 and 3; 3 selects the end state tested at the
	/// top of OnTriggerExit.
	/// </summary>
	int hits;
	// Use this for initialization
	void Start () {
		// The stored "truckNo" value indexes playerBuses directly. PlayerPrefs.GetInt returns 0
		// when the key is missing, and a value outside the array throws here.
		player=playerBuses[PlayerPrefs.GetInt("truckNo")];
		hits=0;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Runs on every exit, whatever the tag, so once hits reaches 3 any collider leaving resets
	/// the effects to the end state.
	/// </summary>
	public void OnTriggerExit (Collider col) {
		// This test comes before the tag cases, so the exit that brings hits to 3 first shows its
		// own effect. Example: hits is 2 and a PSCol collider leaves, so this block is skipped,
		// the side case runs and hits becomes 3; the next exit of any collider then lands here.
		if (hits==3) {
			// The player's effect slots are the children of its first child's first child, and
			// indices 0 to 4 must exist; every case here and below sets all five and leaves one
			// on.
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (1).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (2).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (3).gameObject.SetActive(true);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (4).gameObject.SetActive(false);

			// The second group sits under the root of whatever carries this script, at child 0
			// then child 0; only slots 0, 3, 6, 7 and 8 are switched, and any others keep their
			// state.
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (3).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (6).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (7).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (8).gameObject.SetActive(true);
			
		}
		// Front hit: bus child 1 and root child 0 are on. The hits!=3 checks stop the count at 3,
		// so the block above keeps winning.
		if (col.gameObject.tag=="PFCol" && hits!=3) {
			Debug.Log("in PFCol");
			// Every tagged hit adds one, so three exits from any mix of PFCol, PBCol and PSCol
			// colliders reach the end state.
			hits++;
			Debug.Log (col.transform.name);

			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (1).gameObject.SetActive(true);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (2).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (3).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (4).gameObject.SetActive(false);
			
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).gameObject.SetActive(true);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (3).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (6).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (7).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (8).gameObject.SetActive(false);
		}
		// Back hit: bus slot 0 and root slot 3 are left on.
		if (col.gameObject.tag=="PBCol" && hits!=3) {
			Debug.Log ("in PbackCol");
			hits++;
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).gameObject.SetActive(true);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (1).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (2).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (3).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (4).gameObject.SetActive(false);
			
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (3).gameObject.SetActive(true);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (6).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (7).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (8).gameObject.SetActive(false);
			
		}
		// Side hit: bus slot 2 and root slot 7 are left on. A GameObject has one tag and the end
		// block needs hits at 3, so at most one of the four blocks runs per exit.
		if (col.gameObject.tag=="PSCol" && hits!=3) {
			Debug.Log ("in PsideCol");
			hits++;
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (1).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (2).gameObject.SetActive(true);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (3).gameObject.SetActive(false);
			player.transform.GetChild (0).transform.GetChild (0).transform.GetChild (4).gameObject.SetActive(false);
			
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (3).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (6).gameObject.SetActive(false);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (7).gameObject.SetActive(true);
			gameObject.transform.root.transform.GetChild (0).transform.GetChild (0).transform.GetChild (8).gameObject.SetActive(false);
			
		}

	}
}
