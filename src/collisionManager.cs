/*
 * Switches into crane mode. A "pick" or "load" trigger freezes the carne-tagged body, shows its
 * first child and the crane UI, and hides rcchud, which is the reverse of bocomeChild.active_rcc.
 */
using UnityEngine;

public class collisionManager : MonoBehaviour {
	public GameObject craneui;
	public GameObject rcchud;
	public static collisionManager ins;

	// Use this for initialization
	void Start () {
		// Other scripts reach craneui and rcchud through ins, so this Start must have run first.
		ins = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "pick")
		{
			GameObject.FindGameObjectWithTag("carne").transform.GetChild (0).gameObject.SetActive (true);
			GameObject.FindGameObjectWithTag ("carne").GetComponent<Rigidbody> ().isKinematic = true;
			craneui.SetActive (true);
			rcchud.SetActive (false);
			Destroy (col.gameObject , 2f);
		}
		if(col.gameObject.tag == "load")
		{
			GameObject.FindGameObjectWithTag("carne").transform.GetChild (0).gameObject.SetActive (true);
			GameObject.FindGameObjectWithTag ("carne").GetComponent<Rigidbody> ().isKinematic = true;
			craneui.SetActive (true);
			rcchud.SetActive (false);
		}

	}
}
