/*
 * When an "items" object reaches this trigger, the crane phase ends. The loadTruck body is
 * released from kinematic, and the crane UI gives way to rcchud through collisionManager.ins. The
 * first camera in activcams is swapped for the second, the item is destroyed, and child() shows
 * the cargo for the level from mainmenu.lvl on the truck.
 */
using UnityEngine;

public class objectPick : MonoBehaviour
{
	public GameObject[] activcams;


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
		 print (col.gameObject.tag + "sharaaaa");
         // Turning off kinematic lets physics move the truck again.
         GameObject.FindGameObjectWithTag ("loadTruck").GetComponent<Rigidbody> ().isKinematic = false;
		// Only levels 1 through 20 hide the carne-tagged object's first child.
		if(mainmenu.lvl >=1 && mainmenu.lvl <= 20)
			{GameObject.FindGameObjectWithTag ("carne").transform.GetChild (0).gameObject.SetActive (false);}

			collisionManager.ins.craneui.SetActive (false);
			collisionManager.ins.rcchud.SetActive (true);


			activcams [0].SetActive (false); 
			// activcams needs at least two entries.
			activcams [1].SetActive (true);
			GameObject.FindGameObjectWithTag ("handle").gameObject.GetComponent<Animator>().enabled = true;
			// The item itself is destroyed; child() then shows a cargo object already under
			// loadTruck.
			Destroy (col.gameObject);
			GameObject.FindGameObjectWithTag ("script").GetComponent<AudioSource>().enabled=false;
			child ();
		}
	}
	/// <summary>
	/// Maps the level to a loadTruck child index. Levels 1 to 12 use lvl - 1, while levels 13 to 20
	/// use 1, 3, 4, 8, 10, 12, 6 and 11, so level 15 shows child 4. Any level outside 1..20 shows
	/// nothing, and level 18 needs loadTruck to have at least 13 children.
	/// </summary>
	public void child()
	{
		if (mainmenu.lvl == 1) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(0).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 2) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(1).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 3) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(2).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 4) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(3).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 5) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(4).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 6) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(5).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 7) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(6).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 8) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(7).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 9) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(8).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 10) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(9).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 11) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(10).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 12) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(11).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 13) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(1).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 14) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(3).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 15) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(4).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 16) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(8).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 17) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(10).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 18) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(12).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 19) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(6).gameObject.SetActive(true);
		}
		if (mainmenu.lvl == 20) 
		{
			GameObject.FindGameObjectWithTag ("loadTruck").transform.GetChild(11).gameObject.SetActive(true);
		}
	}
}
