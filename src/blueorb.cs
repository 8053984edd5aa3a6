/*
 * Triggers the blue effect on the colorswitch component of the object named "scripts" at first
 * contact, then raises this orb's child camera and lowers it again before destroying the orb.
 */
using UnityEngine;
using System.Collections;

public class blueorb : MonoBehaviour {
	
	void OnCollisionEnter (Collision collision) {
		GameObject.Find ("scripts").GetComponent<colorswitch>().blueSphereHit();
		// Disabling the collider stops later contacts from starting the effect and the camera
		// sequence again.
		this.GetComponent<SphereCollider>().enabled = false;

		StartCoroutine(cameramove());
		

	}

	IEnumerator cameramove ()
	{
		this.transform.Find ("Camera").gameObject.SetActive (true);
		
		Vector3 start = new Vector3(0, 2, 0);
		Vector3 target = new Vector3(0, 30, 0);
		iTween.MoveTo (this.transform.Find ("Camera").gameObject, iTween.Hash("position", target, "time", 2, "loopType", "none", "delay", 0, "easeType", "easeInOutQuad", "islocal", true));
		
		// Covers the two-second rise plus a one-second hold at local height 30 before the return
		// tween starts.
		yield return new WaitForSeconds (3);
		
		iTween.MoveTo (this.transform.Find ("Camera").gameObject, iTween.Hash("position", start, "time", 2, "loopType", "none", "delay", 0, "easeType", "easeInOutQuad", "islocal", true));
		yield return new WaitForSeconds (2);
		this.transform.Find ("Camera").gameObject.SetActive (false);
		this.renderer.enabled = false;
		Destroy (this.gameObject);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
