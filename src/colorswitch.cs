/*
 * Applies world changes when an orb is hit: each color method starts a coroutine, except yellow,
 * which acts at once. The coroutines hide the player's "Graphics" renderer for five seconds and
 * make their change at the 2.5-second mark. Start hides the flowers, the "holz" pieces and the
 * "laubbaum" trees and sets the tower to glass, so later effects can reveal them. The terrain and
 * tower materials are shared state that each later hit overwrites.
 */
using UnityEngine;
using System.Collections;

public class colorswitch : MonoBehaviour
{
		
		
	/// <summary>
	/// The blue effect assigns this material to all three terrains, and the pink and white effects
	/// replace it with terrainMaterial1 to 3.
	/// </summary>
	public Material white;
	public Material terrainMaterial1; 
	public Material terrainMaterial2; 
	public Material terrainMaterial3;
	public GameObject terrain;
	public GameObject terrain2;
	public GameObject terrain3;
	public GameObject player;
	public GameObject spawnpoint1;
	public GameObject spawnpoint2;
	public GameObject spawnpoint3;
	public GameObject tower;
	public Material towerGlass;
	public Material towerColor;

	public void pinkSphereHit() {
		StartCoroutine(pinkSphereAnimationStuff());
	}
	
	public void purpleSphereHit() {
		StartCoroutine(purpleSphereAnimationStuff());
	}

	public void greenSphereHit() {
		StartCoroutine(greenSphereAnimationStuff ());
	}

	public void blueSphereHit() {
		StartCoroutine(blueSphereAnimationStuff ());
	}

	public void whiteSphereHit() {
		StartCoroutine(whiteSphereAnimationStuff ());
	}

	IEnumerator whiteSphereAnimationStuff() {
		player.transform.Find("Graphics").renderer.enabled = false;
		yield return new WaitForSeconds (2.5f);

		// alle bäume einblenden
		GameObject laubbaum = GameObject.Find("laubbaum");
		// Only the grandchildren of "laubbaum" get their renderers shown, and the direct children
		// are left untouched.
		foreach( Transform t in laubbaum.transform ) {
		    foreach( Transform tt in t ) {
			tt.renderer.enabled = true;
		    }
		}

		tower.renderer.material = towerGlass;
		terrain.renderer.material = terrainMaterial1;
		terrain2.renderer.material = terrainMaterial2;
		terrain3.renderer.material = terrainMaterial3;
		yield return new WaitForSeconds (2.5f);
		player.transform.Find("Graphics").renderer.enabled = true;

	}

	public void yellowSphereHit() {
		// Random.Range with int arguments excludes the maximum, so rand is 0, 1 or 2, and each
		// case picks one spawn point.
		int rand = Random.Range(0, 3);

		switch(rand) {
			case 0: player.transform.position = spawnpoint1.transform.position; break;
			case 1: player.transform.position = spawnpoint2.transform.position; break;
			case 2: player.transform.position = spawnpoint3.transform.position; break;
		}

		// Yellow is the only path that sets towerColor, while Start and the white effect set
		// towerGlass.
		tower.renderer.material = towerColor;
	}

	IEnumerator blueSphereAnimationStuff() {
		player.transform.Find("Graphics").renderer.enabled = false;
		yield return new WaitForSeconds (2.5f);

		// alle bäume einblenden
		GameObject wood = GameObject.Find("holz");
		foreach( Transform t in wood.transform ) {
		    // Each child of "holz" must have a "group2/group3" path, and only the children of
		    // group3 have their collider and renderer switched.
		    foreach( Transform tt in t.FindChild("group2").Find("group3") ) {
			    tt.collider.enabled = true;
				tt.renderer.enabled = true;
		    }
		}

		terrain.renderer.material = white;
		terrain2.renderer.material = white;
		terrain3.renderer.material = white;
		yield return new WaitForSeconds (2.5f);
		player.transform.Find("Graphics").renderer.enabled = true;
	}

	IEnumerator greenSphereAnimationStuff() {
		player.transform.Find("Graphics").renderer.enabled = false;
		yield return new WaitForSeconds (2.5f);

		// alle Blumen einblenden
		GameObject blumen = GameObject.Find("blumen");
		foreach( Transform t in blumen.transform ) {
		    // The flower child's own BoxCollider is enabled again, while its visible parts are its
		    // children.
		    t.GetComponent<BoxCollider>().enabled = true;
		    foreach( Transform tt in t ) {
			tt.renderer.enabled = true;
		    }
		}
		yield return new WaitForSeconds (2.5f);

		
		player.transform.Find("Graphics").renderer.enabled = true;
	}

	IEnumerator purpleSphereAnimationStuff() {
		player.transform.Find("Graphics").renderer.enabled = false;
		yield return new WaitForSeconds (2.5f);

		// alle Zäune ausblenden
		GameObject zaune = GameObject.Find("zaune");
		foreach( Transform t in zaune.transform ) {
		    // Disabling the BoxCollider as well as the renderers removes the fences physically,
		    // not just visually.
		    t.GetComponent<BoxCollider>().enabled = false;
		    foreach( Transform tt in t ) {
			tt.renderer.enabled = false;
		    }
		}
		yield return new WaitForSeconds (2.5f);

		
		player.transform.Find("Graphics").renderer.enabled = true;
	}

	IEnumerator pinkSphereAnimationStuff() {
		player.transform.Find("Graphics").renderer.enabled = false;
		yield return new WaitForSeconds (2.5f);
		// Restores the same terrain materials as the white effect but leaves the trees and the
		// tower as they are.
		terrain.renderer.material = terrainMaterial1;
		terrain2.renderer.material = terrainMaterial2;
		terrain3.renderer.material = terrainMaterial3;
		yield return new WaitForSeconds (2.5f);
		player.transform.Find("Graphics").renderer.enabled = true;
	}
	
	
	// Use this for initialization
	void Start () {
	
		// alle Blumen ausblenden
		GameObject blumen = GameObject.Find("blumen");
		// Runs once before any hit, so each effect that shows objects starts with them hidden, and
		// the blue and green effects later reverse these loops.
		foreach( Transform t in blumen.transform ) {
			t.GetComponent<BoxCollider>().enabled = false;
			foreach( Transform tt in t ) {
				tt.renderer.enabled = false;
			}
		}

		// baum auch ausblenden
		GameObject wood = GameObject.Find("holz");
		foreach( Transform t in wood.transform ) {
			foreach( Transform tt in t.FindChild("group2").Find("group3") ) {
				tt.collider.enabled = false;
				tt.renderer.enabled = false;
			}
		}

		// tower material reset
		tower.renderer.material = towerGlass;
		
		// alle bäume ausblenden
		GameObject laubbaum = GameObject.Find("laubbaum");
		foreach( Transform t in laubbaum.transform ) {
		    foreach( Transform tt in t ) {
			tt.renderer.enabled = false;
		    }
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
