using UnityEngine;

public class winner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "win") 
		{
			// Driver control stops at once, and the win is flagged 3 seconds later so the park
			// image can show first.
			GameObject.FindGameObjectWithTag ("loadTruck").GetComponent<RCC_CarControllerV3>().canControl=false;
			gamecontroller.ins.parkimg.SetActive (true);
			print ("you win");
			Invoke ("win_" ,3f);
		}
	}


	public void win_()
	{
		gamecontroller.ins.iswin = true;
	}
}
