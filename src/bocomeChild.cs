/*
 * When an "items" object enters this trigger, it is attached to the hook and the handle animation
 * starts. Two seconds later active_rcc hands control back to the vehicle.
 */
using UnityEngine;

public class bocomeChild : MonoBehaviour 
{
	public GameObject hook;
	public  GameObject truck;
	public AudioSource au;
	public AudioClip attached;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "items") 
		{    
			if(!au.isPlaying)
			{
				au.PlayOneShot(attached , 1);
			}

			// Parenting to the hook and making the body kinematic makes the item follow the hook
			// instead of being moved by physics.
			col.transform.parent =hook.transform;		
			col.GetComponent<Rigidbody>().isKinematic = true;
			GameObject.FindGameObjectWithTag ("handle").gameObject.GetComponent<Animator>().enabled = true;
			// Invoke finds the method by its name string, so renaming active_rcc would stop this
			// call.
			Invoke ("active_rcc" ,2f);
		}
	}

	public void active_rcc()
	{
		GameObject.FindGameObjectWithTag("carne").transform.GetChild (0).gameObject.SetActive (false);
		GameObject.FindGameObjectWithTag ("carne").GetComponent<Rigidbody> ().isKinematic = false;
		collisionManager.ins.craneui.SetActive (false);
		collisionManager.ins.rcchud.SetActive (true);
		GameObject.FindGameObjectWithTag ("handle").gameObject.GetComponent<Animator>().enabled = false;
		truck.SetActive(true);
	}
}
