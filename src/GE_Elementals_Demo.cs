using UnityEngine;
using UnityEngine.UI;							//Used for Text.
using UnityEngine.SceneManagement;				//Used for Scene Management.

/*--------------------------------------------------------------
---------------------- Elements demo script ---------------------
---------------------------------------------------------------*/
						
public class GE_Elementals_Demo : MonoBehaviour {
	//Fire
	public GameObject[] m_PrefabListFire;
	/// <summary>
	/// Each element has a prefab list and a colour; the colour tints both the category and the
	/// particle name labels while that category is selected.
	/// </summary>
	public Color m_ColorFire = new Color (1, 1, 1, 1);
	//Water
	public GameObject[] m_PrefabListWater;
	public Color m_ColorWater = new Color (1, 1, 1, 1);
	//Wind
	public GameObject[] m_PrefabListWind;
	public Color m_ColorWind = new Color (1, 1, 1, 1);
	//Earth
	public GameObject[] m_PrefabListEarth;
	public Color m_ColorEarth = new Color (1, 1, 1, 1);
	//Thunder
	public GameObject[] m_PrefabListThunder;
	public Color m_ColorThunder = new Color (1, 1, 1, 1);
	//Ice
	public GameObject[] m_PrefabListIce;
	public Color m_ColorIce = new Color (1, 1, 1, 1);
	//Light
	public GameObject[] m_PrefabListLight;
	public Color m_ColorLight = new Color (1, 1, 1, 1);
	//Darkness
	public GameObject[] m_PrefabListDarkness;
	public Color m_ColorDarkness = new Color (1, 1, 1, 1);
	/*--------------
	------GUI------
	--------------*/
	//Current category and particle.
	private GameObject[] m_CurrentCategory;
	private GameObject m_CurrentParticle;
	/// <summary>
	/// -1 means nothing has been shown yet; Update ignores the arrow keys and Space until Start
	/// sets both indices to 0.
	/// </summary>
	private int m_CurrentCategoryIndex = -1;
	private int m_CurrentParticleIndex = -1;
	private string m_CategoryName = string.Empty;
	private string m_ParticleName = string.Empty;
	//Category and particle names.
	private Text m_Category;
	private Text m_Particle;
	/*--------------
	------GUI------
	--------------*/
	//Touch the screen to change particle (special for mobile).
	private Vector3 m_PreviousMousePosition;
	/// <summary>
	/// Set when a touch begins and cleared when the finger moves, so only a tap without a drag
	/// changes the particle.
	/// </summary>
	private bool m_ShowParticleWhenTouchEnded = false;
	/*--------------------------------------------------------------
	-------------------------- Elements demo ------------------------
	--------------------------------------------------------------*/
	void Start () {
		//---------------------
		bool list1 = m_PrefabListFire.Length > 0;
		bool list2 = m_PrefabListWind.Length > 0;
		bool list3 = m_PrefabListWater.Length > 0;
		bool list4 = m_PrefabListEarth.Length > 0;
		bool list5 = m_PrefabListIce.Length > 0;
		bool list6 = m_PrefabListThunder.Length > 0;
		bool list7 = m_PrefabListLight.Length > 0;
		bool list8 = m_PrefabListDarkness.Length > 0;
		//
		if (list1 || list2 || list3 || list4 || list5 || list6 || list7 || list8)
		{
			// This runs only if at least one list has prefabs, but ShowParticle still starts at
			// category 0, which may itself be empty.
			m_CurrentCategoryIndex = 0;
			m_CurrentParticleIndex = 0;
			//
			ShowParticle();
		}
		//---------------------
	}

	void Update () {
		//Mobile.
		if (Input.touchCount == 1)
		{
			Touch myTouch = Input.GetTouch(0);
			//
			// Touch touches the screen.
			if (myTouch.phase == TouchPhase.Began)
				m_ShowParticleWhenTouchEnded = true;
			// Finger moves.
			else if (myTouch.phase == TouchPhase.Moved)
				m_ShowParticleWhenTouchEnded = false;
			// Finger stops touch.
			else if (myTouch.phase == TouchPhase.Ended)
			{
				//Show particle (if the mouse doesn't move).
				if (m_ShowParticleWhenTouchEnded == true)
					ShowParticle();
				//
				m_ShowParticleWhenTouchEnded = false;
			}			
		}
		//PC.
		else if (Input.touchCount <= 0)
		{
			if (Input.GetMouseButtonDown(0))
				m_PreviousMousePosition = Input.mousePosition;
			else if (Input.GetMouseButtonUp(0))
			{
				// A click counts only if the pointer moved less than 5 pixels between press and
				// release, so dragging does not cycle particles.
				float distanceMousePositions = Vector2.Distance(Input.mousePosition, m_PreviousMousePosition);
				//
				if (distanceMousePositions < 5f)
					ShowParticle();
			}
		}
		//General.
		if (m_CurrentCategoryIndex != -1 && m_CurrentParticleIndex != -1) {
			//Change category #1 (up arrow)
			if (Input.GetKeyUp (KeyCode.UpArrow)) 			
				PreviousCategory ();
			//Change category #2 (down arrow).
			else if (Input.GetKeyUp (KeyCode.DownArrow)) 			
				NextCategory ();
			//Change particle #1 (left arrow).
			else if (Input.GetKeyUp (KeyCode.LeftArrow)) 			
				PreviousParticle ();
			//Change particle #2 (right arrow).
			else if (Input.GetKeyUp (KeyCode.RightArrow)) 			
				NextParticle ();
			//Show particle.
			else if(Input.GetKeyUp(KeyCode.Space))
				ShowParticle();
		}
	}

	/*--------------------------------------------------------------
	-------------------------- Elements demo ------------------------
	--------------------------------------------------------------*/


	/*--------------------------------------------------------------
	---------------------------- Particles --------------------------
	--------------------------------------------------------------*/

	// Previous category (if index = 0, go to last category).
	public void PreviousCategory () {
		// Going below 0 is allowed here; ShowParticle wraps it to 7.
		m_CurrentCategoryIndex --;
		//
		m_CurrentParticleIndex = 0;
		ShowParticle ();
	}

	// Next category (if index >= last, return to first).
	public void NextCategory () {
		// Going above 7 is allowed here; ShowParticle wraps it back to 0.
		m_CurrentCategoryIndex ++;
		//
		m_CurrentParticleIndex = 0;
		ShowParticle ();
	}
	// Previous particle.
	public void PreviousParticle () {
		// A value of -1 is wrapped by ShowParticle to the last prefab of the current category.
		m_CurrentParticleIndex --;
		//
		ShowParticle ();
	}

	// Next particle.
	public void NextParticle () {
		m_CurrentParticleIndex ++;
		//
		ShowParticle ();
	}

	// Show particle.
	public void ShowParticle () {
		//
		//MAXIMUM category
		if (m_CurrentCategoryIndex > 7) 
			m_CurrentCategoryIndex = 0;
		//MINIMUM category
		else if (m_CurrentCategoryIndex < 0) 
			m_CurrentCategoryIndex = 7;
		//
		//Text.
		GameObject textObject = GameObject.Find ("Text Category_Name");
		// The labels are looked up by name on every call, so the scene needs objects named exactly
		// "Text Category_Name" and "Text Particle_Name" with Text components.
		if (textObject)
			m_Category = textObject.GetComponent<Text> ();
		textObject = GameObject.Find ("Text Particle_Name");
		if (textObject)
			m_Particle = textObject.GetComponent<Text> ();
		//
		//Select category.
		if (m_CurrentCategoryIndex == 0)
		{
			m_CurrentCategory = m_PrefabListFire;
			m_CategoryName = "FIRE";
			m_Category.color = m_ColorFire;
			m_Particle.color = m_ColorFire;
		}
		else if (m_CurrentCategoryIndex == 1)
		{
			m_CurrentCategory = m_PrefabListWater;
			m_CategoryName = "WATER";
			m_Category.color = m_ColorWater;
			m_Particle.color = m_ColorWater;
		}
		else if (m_CurrentCategoryIndex == 2)
		{
			m_CurrentCategory = m_PrefabListWind;
			m_CategoryName = "WIND";
			m_Category.color = m_ColorWind;
			m_Particle.color = m_ColorWind;
		}
		else if (m_CurrentCategoryIndex == 3)
		{
			m_CurrentCategory = m_PrefabListEarth;
			m_CategoryName = "EARTH";
			m_Category.color = m_ColorEarth;
			m_Particle.color = m_ColorEarth;
		}
		else if (m_CurrentCategoryIndex == 4)
		{
			m_CurrentCategory = m_PrefabListThunder;
			m_CategoryName = "THUNDER";
			m_Category.color = m_ColorThunder;
			m_Particle.color = m_ColorThunder;
		}
		else if (m_CurrentCategoryIndex == 5)
		{
			m_CurrentCategory = m_PrefabListIce;
			m_CategoryName = "ICE";
			m_Category.color = m_ColorIce;
			m_Particle.color = m_ColorIce;
		}
		else if (m_CurrentCategoryIndex == 6)
		{
			m_CurrentCategory = m_PrefabListLight;
			m_CategoryName = "LIGHT";
			m_Category.color = m_ColorLight;
			m_Particle.color = m_ColorLight;
		}
		else if (m_CurrentCategoryIndex == 7)
		{
			m_CurrentCategory = m_PrefabListDarkness;
			m_CategoryName = "DARKNESS";
			m_Category.color = m_ColorDarkness;
			m_Particle.color = m_ColorDarkness;
		}
		//
		m_Category.text = m_CategoryName;
		//
		//MAXIMUM particle (if we are at the maximum, go to the first one).
		if(m_CurrentParticleIndex >= m_CurrentCategory.Length)
			m_CurrentParticleIndex = 0;
		//MINIMUM particle (if we are at the first, go to the last one).
		else if(m_CurrentParticleIndex < 0)
			m_CurrentParticleIndex = m_CurrentCategory.Length - 1;
		//
		//Empty category: no particle to show, and the indices stay usable for the arrow keys.
		if (m_CurrentCategory.Length == 0)
		{
			m_CurrentParticleIndex = 0;
			m_Particle.text = string.Empty;
			if (m_CurrentParticle != null)
				DestroyObject (m_CurrentParticle);
			return;
		}
		//Particle name (display in the Text UI).
		m_ParticleName = m_CurrentCategory[m_CurrentParticleIndex].name;
		// The shown position is 1-based, so index 2 of 5 prefabs reads "(3/5) name".
		m_Particle.text = "(" + (m_CurrentParticleIndex+1).ToString() + "/" + m_CurrentCategory.Length + ") " + m_ParticleName;
		//
		//Destroy current prefab (if it exists).
		if (m_CurrentParticle != null) 
			DestroyObject (m_CurrentParticle);		
		//Instantiate and play current particle.
		m_CurrentParticle = Instantiate (m_CurrentCategory [m_CurrentParticleIndex]) as GameObject;
	}
	/*--------------------------------------------------------------
	---------------------------- Particles --------------------------
	--------------------------------------------------------------*/
}
