/*
 * Sets up a level scene from the number saved in PlayerPrefs under "levelNumb", and handles
 * pausing, retrying and leaving the scene. On Awake that number decides which of three terrain
 * roots (forest, snow, desert) and which vehicle object stay active, then spawns prefab copies at
 * fixed positions for that terrain. Pause, Resume, Retry and MainMenuBtn are public so UI buttons
 * can call them. They share Time.timeScale and the pauseMenu canvas, and each way out of the scene
 * sets timeScale back to 1 before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class GameManagment : MonoBehaviour {


	/// <summary>
	/// Terrain roots. For levels 1 to 15, exactly one of these is enabled and the other two are
	/// disabled.
	/// </summary>
	public GameObject forest;
	public GameObject snow;
	public GameObject desert;
	/// <summary>
	/// Four vehicle variants per terrain, picked by the level's position inside its group of four.
	/// For example, level 6 is the second snow level (6 - 4 = 2), so only SnowBus2 is enabled.
	/// </summary>
	public GameObject ForBus1;
	public GameObject ForBus2;
	public GameObject ForBus3;
	public GameObject ForBus4;
	public GameObject SnowBus1;
	public GameObject SnowBus2;
	public GameObject SnowBus3;
	public GameObject SnowBus4;
	public GameObject DesBus1;
	public GameObject DesBus2;
	public GameObject DesBus3;
	public GameObject DesBus4;
	/// <summary>
	/// Paired objects per terrain. Levels 1 to 12 hide RedF, RedS or BlueD. Levels 13, 14 and 15
	/// instead hide MainF, MainS or MainD on the forest, snow and desert terrain respectively.
	/// </summary>
	public GameObject MainF;
	public GameObject RedF;
	public GameObject MainS;
	public GameObject RedS;
	public GameObject MainD;
	public GameObject BlueD;
	/// <summary>
	/// Hidden in Awake and shown only by pause, so the scene always opens unpaused.
	/// </summary>
	public Canvas pauseMenu;

	/// <summary>
	/// Only indexes 0 to 3 are read. Forest levels need at least four entries, and snow and desert
	/// levels still need index 3. A shorter array throws IndexOutOfRangeException inside Awake, and
	/// the remaining spawns are skipped.
	/// </summary>
	public GameObject[] prefabs;
	


	void Awake () {
		
		// Awake runs before any Start, so the menu is already hidden on the first rendered frame.
		pauseMenu.enabled = false;
		
		// GetInt returns 0 when the key is missing. A value of 0, or anything outside 1 to 15,
		// matches no branch here and none of the spawn blocks below, so every object keeps its
		// state from the scene file.
		if (PlayerPrefs.GetInt ("levelNumb") == 1) {
			forest.SetActive(true);
			snow.SetActive(false);
			desert.SetActive(false);
			RedF.SetActive(false);
			ForBus1.SetActive(true);
			ForBus2.SetActive(false);
			ForBus3.SetActive(false);
			ForBus4.SetActive(false);
		} else if (PlayerPrefs.GetInt ("levelNumb") == 2) {
			forest.SetActive (true);
			snow.SetActive (false);
			desert.SetActive (false);
			RedF.SetActive (false);
			ForBus1.SetActive (false);
			ForBus2.SetActive (true);
			ForBus3.SetActive (false);
			ForBus4.SetActive (false);
			
		} else if (PlayerPrefs.GetInt ("levelNumb") == 3) {
			forest.SetActive (true);
			snow.SetActive (false);
			desert.SetActive (false);
			RedF.SetActive (false);
			ForBus1.SetActive (false);
			ForBus2.SetActive (false);
			ForBus3.SetActive (true);
			ForBus4.SetActive (false);
			
		} else if (PlayerPrefs.GetInt ("levelNumb") == 4) {
			forest.SetActive (true);
			snow.SetActive (false);
			desert.SetActive (false);
			RedF.SetActive (false);
			ForBus1.SetActive (false);
			ForBus2.SetActive (false);
			ForBus3.SetActive (false);
			ForBus4.SetActive (true);
			
		} else if (PlayerPrefs.GetInt ("levelNumb") == 5) {

			// Levels 5 to 8 use the snow terrain, with the same pattern as the forest levels but
			// on the Snow objects.
			forest.SetActive (false);
			snow.SetActive (true);
			desert.SetActive (false);
			RedS.SetActive (false);
			SnowBus1.SetActive (true);
			SnowBus2.SetActive (false);
			SnowBus3.SetActive (false);
			SnowBus4.SetActive (false);

			
		} else if (PlayerPrefs.GetInt ("levelNumb") == 6) {
			
			forest.SetActive (false);
			snow.SetActive (true);
			desert.SetActive (false);
			RedS.SetActive (false);
			SnowBus1.SetActive (false);
			SnowBus2.SetActive (true);
			SnowBus3.SetActive (false);
			SnowBus4.SetActive (false);
			
		} else if (PlayerPrefs.GetInt ("levelNumb") == 7) {
			
			forest.SetActive (false);
			snow.SetActive (true);
			desert.SetActive (false);
			RedS.SetActive (false);
			SnowBus1.SetActive (false);
			SnowBus2.SetActive (false);
			SnowBus3.SetActive (true);
			SnowBus4.SetActive (false);
			
		} else if (PlayerPrefs.GetInt ("levelNumb") == 8) {
			
			forest.SetActive (false);
			snow.SetActive (true);
			desert.SetActive (false);
			RedS.SetActive (false);
			SnowBus1.SetActive (false);
			SnowBus2.SetActive (false);
			SnowBus3.SetActive (false);
			SnowBus4.SetActive (true);
			
		} else if (PlayerPrefs.GetInt ("levelNumb") == 9) {
			
			// Levels 9 to 12 use the desert terrain, hiding BlueD rather than a Red object.
			forest.SetActive (false);
			snow.SetActive (false);
			desert.SetActive (true);
			BlueD.SetActive (false);
			DesBus1.SetActive (true);
			DesBus2.SetActive (false);
			DesBus3.SetActive (false);
			DesBus4.SetActive (false);
			
		} else if ( PlayerPrefs.GetInt("levelNumb") == 10) {
			
			forest.SetActive (false);
			snow.SetActive (false);
			desert.SetActive (true);
			BlueD.SetActive (false);
			DesBus1.SetActive (false);
			DesBus2.SetActive (true);
			DesBus3.SetActive (false);
			DesBus4.SetActive (false);
			
		} else if (PlayerPrefs.GetInt ("levelNumb") == 11) {
			
			forest.SetActive (false);
			snow.SetActive (false);
			desert.SetActive (true);
			BlueD.SetActive (false);
			DesBus1.SetActive (false);
			DesBus2.SetActive (false);
			DesBus3.SetActive (true);
			DesBus4.SetActive (false);
			
		} else if (PlayerPrefs.GetInt ("levelNumb") == 12) {
			
			forest.SetActive (false);
			snow.SetActive (false);
			desert.SetActive (true);
			BlueD.SetActive (false);
			DesBus1.SetActive (false);
			DesBus2.SetActive (false);
			DesBus3.SetActive (false);
			DesBus4.SetActive (true);
			
		}else if (PlayerPrefs.GetInt ("levelNumb") == 13) {
			
			forest.SetActive (true);
			snow.SetActive (false);
			desert.SetActive (false);
			MainF.SetActive (false);
			DesBus1.SetActive (false);
			DesBus2.SetActive (false);
			DesBus3.SetActive (false);
			DesBus4.SetActive (true);
			
		}else if (PlayerPrefs.GetInt ("levelNumb") == 14) {
			
			forest.SetActive (false);
			snow.SetActive (true);
			desert.SetActive (false);
			MainS.SetActive (false);
			DesBus1.SetActive (false);
			DesBus2.SetActive (false);
			DesBus3.SetActive (false);
			DesBus4.SetActive (true);
			
		}else if (PlayerPrefs.GetInt ("levelNumb") == 15) {
			
			forest.SetActive (false);
			snow.SetActive (false);
			desert.SetActive (true);
			MainD.SetActive (false);
			DesBus1.SetActive (false);
			DesBus2.SetActive (false);
			DesBus3.SetActive (false);
			DesBus4.SetActive (true);
			
		}
		
		
		// Each spawn block covers the same level numbers as the matching terrain branches above,
		// so the spawned objects land on the terrain that was just enabled. Forest spawns one copy
		// each of prefabs 0, 1 and 2 plus eight copies of prefabs 3. Positions and rotations are
		// world-space constants.
		if (PlayerPrefs.GetInt ("levelNumb") == 1 || PlayerPrefs.GetInt ("levelNumb") == 2 || PlayerPrefs.GetInt ("levelNumb") == 3 || PlayerPrefs.GetInt ("levelNumb") == 4 || PlayerPrefs.GetInt ("levelNumb") == 13) {
			
			Instantiate(prefabs[0], new Vector3(91.87f, 1.7f, -104.0f), Quaternion.identity);
			Instantiate(prefabs[1], new Vector3(36.7f, 16.4f, -40.0f),Quaternion.Euler(270.0f,145.0f,0.0f));
			Instantiate(prefabs[2], new Vector3(-23.39f, -0.03f, -6.89f),Quaternion.identity);
			Instantiate(prefabs[3], new Vector3(2.6f, 0.3f, -1.7f), Quaternion.Euler(6.1f, 287.0f, 358.0f));
			Instantiate(prefabs[3], new Vector3(7.5f, 1.1f, -3.27f), Quaternion.Euler(9.2f, 285.9f, 1.04f));
			Instantiate(prefabs[3], new Vector3(1.59f, 0.36f, -7.97f), Quaternion.Euler(11.1f, 284.8f, 2.6f));
			Instantiate(prefabs[3], new Vector3(-3.35f, 0.039f, -0.31f), Quaternion.Euler(4.07f, 283.5f, 358.0f));
			Instantiate(prefabs[3], new Vector3(6.67f, 0.9f, -9.85f), Quaternion.Euler(4.5f, 287.0f, 358.0f));
			Instantiate(prefabs[3], new Vector3(-3.96f, -0.14f, -6.2f), Quaternion.Euler(3.19f, 285.0f, 0.14f));
			Instantiate(prefabs[3], new Vector3(86.56f, -3.49f, -41.24f), Quaternion.Euler(0.0f, 12.46f, 0.0f));
			Instantiate(prefabs[3], new Vector3(87.5f, -3.49f, -38.71f), Quaternion.Euler(0.0f, 21.56f, 0.0f));

		}
		// Snow levels spawn only eight copies of prefabs[3], around x 600 to 670.
		if (PlayerPrefs.GetInt ("levelNumb") == 5 || PlayerPrefs.GetInt ("levelNumb") == 6 || PlayerPrefs.GetInt ("levelNumb") == 7 || PlayerPrefs.GetInt ("levelNumb") == 8 || PlayerPrefs.GetInt ("levelNumb") == 14) {
			Instantiate(prefabs[3], new Vector3(603.9f, 0.41f, 125.31f), Quaternion.Euler(0.0f, 32.86f, 0.0f));
			Instantiate(prefabs[3], new Vector3(602.57f, 0.43f, 122.79f), Quaternion.Euler(0.0f, 23.76f, 0.0f));
			Instantiate(prefabs[3], new Vector3(669.44f, 1.479f, 119.02f), Quaternion.Euler(3.2f, 182.0f, 359.0f));
			Instantiate(prefabs[3], new Vector3(668.97f, 1.14f, 130.0f), Quaternion.Euler(5.46f, 184.45f, 358.18f));
			Instantiate(prefabs[3], new Vector3(662.45f, 0.97f, 117.99f), Quaternion.Euler(2.44f, 179.14f, 357.0f));
			Instantiate(prefabs[3], new Vector3(669.3f, 1.31f, 123.0f), Quaternion.Euler(1.17f, 177.0f, 358.95f));
			Instantiate(prefabs[3], new Vector3(662.34f, 1.69f, 129.13f), Quaternion.Euler(6.2f, 178.1f, 359.79f));
			Instantiate(prefabs[3], new Vector3(662.33f, 1.1f, 124.17f), Quaternion.Euler(0.83f, 178.91f, 356.68f));

		}
		// Desert levels also spawn eight copies of prefabs[3], in two groups near (292, 10, 490)
		// and (438, 6, 655).
		if (PlayerPrefs.GetInt ("levelNumb") == 9 || PlayerPrefs.GetInt ("levelNumb") == 10 || PlayerPrefs.GetInt ("levelNumb") == 11 || PlayerPrefs.GetInt ("levelNumb") == 12 || PlayerPrefs.GetInt ("levelNumb") == 15) {
			Instantiate(prefabs[3], new Vector3(291.75f, 10.41f, 490.81f), Quaternion.Euler(0.0f, 290.54f, 0.0f));
			Instantiate(prefabs[3], new Vector3(294.52f, 10.43f, 489.54f), Quaternion.Euler(0.0f, 292.68f, 0.0f));
			Instantiate(prefabs[3], new Vector3(439.0994f, 6.36f, 657.17f), Quaternion.Euler(350.582f, 115.035f, 354.04f));
			Instantiate(prefabs[3], new Vector3(432.1409f, 6.8f, 653.2467f), Quaternion.Euler(6.2f, 116.1773f, 359.7933f));
			Instantiate(prefabs[3], new Vector3(441.85f, 7.46f, 648.36f), Quaternion.Euler(354.8715f, 112.4471f, 354.1331f));
			Instantiate(prefabs[3], new Vector3(436.78f, 6.29f, 650.9f), Quaternion.Euler(353.9034f, 114.5945f, 353.5188f));
			Instantiate(prefabs[3], new Vector3(433.7232f, 5.619f, 659.9455f), Quaternion.Euler(353.2905f, 117.4568f, 349.6345f));
			Instantiate(prefabs[3], new Vector3(444.0764f, 6.8729f, 654.92f), Quaternion.Euler(355.2668f, 117.7988f, 355.3062f));
		}
	}
	
	/// <summary>
	/// Time.timeScale persists across scene loads, so a retry from the pause menu would otherwise
	/// load a frozen scene. Reloading the current scene index runs Awake again with the same stored
	/// level number.
	/// </summary>
	public void Retry(){
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	
	}
	
	void Update(){
		
		// GetKey is true on every frame the key is held. Update still runs while timeScale is 0,
		// so Escape works from the pause menu as well.
		if (Input.GetKey ("escape")) {
			Time.timeScale = 1;
			Application.LoadLevel ("StartScreen");
			// This class never reads this flag; it is left in PlayerPrefs for the next scene.
			PlayerPrefs.SetInt("DestroyBackground", 1);
		} 
	}
	
	/// <summary>
	/// Unlike Escape, which loads "StartScreen" directly, this goes through the "Loading" scene. It
	/// sets the same timeScale reset and flag.
	/// </summary>
	public void MainMenuBtn() {

		Time.timeScale = 1;
		Application.LoadLevel ("Loading");
		PlayerPrefs.SetInt("DestroyBackground", 1);

	}
	
	void Start () {
	
	}
	/// <summary>
	/// A timeScale of 0 stops physics and any scaled-time movement, while Update and UI input keep
	/// working.
	/// </summary>
	public void pause(){
				Time.timeScale = 0;
				pauseMenu.enabled = true;

				}
	/// <summary>
	/// Always restores speed 1, not whatever timeScale was before pause was called.
	/// </summary>
	public void Resume(){
				Time.timeScale = 1;
				pauseMenu.enabled = false;
				}
}
