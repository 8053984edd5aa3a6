/*
 * A purple orb that, when first struck, tells the colorswitch component on "scripts" about a
 * purple hit, then plays a camera rise and return before removing itself.
 */
using UnityEngine;
using System.Collections;

public class purpleorb : MonoBehaviour {

	public void OnCollisionEnter(Collision collision) {
		GameObject.Find("scripts").GetComponent<colorswitch>().purpleSphereHit();
		// With the collider off, no further collision can repeat the hit report or overlap another
		// camera move.
		GetComponent<SphereCollider>().enabled = false;
		StartCoroutine(cameramove());
	}


	IEnumerator cameramove ()
	{
		transform.Find("Camera").gameObject.SetActive(true);
		Vector3 start = new Vector3(0, 2, 0);
		Vector3 target = new Vector3(0, 30, 0);
		iTween.MoveTo(transform.Find("Camera").gameObject, iTween.Hash("position", target, "time" ,2, "loopType", "none", "delay", 0, "easeType" ,"easeInOutQuad", "islocal", true));
		yield return new WaitForSeconds(3f);
		iTween.MoveTo(transform.Find("Camera").gameObject, iTween.Hash("position", start, "time" ,2, "loopType", "none", "delay", 0, "easeType" ,"easeInOutQuad", "islocal", true));
		// This 2 s wait matches the return tween's time, so the camera is switched off only after
		// it is back at local y 2.
		yield return new WaitForSeconds(2f);
		transform.Find("Camera").gameObject.SetActive(false);
		GetComponent<Renderer>().enabled = false;
		Destroy(this.gameObject);
		
	}





	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
