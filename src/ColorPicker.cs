/*
 * Stores, for the car chosen by the saved CarID, which of seven colors it wears, under the
 * PlayerPrefs key "CarColor" plus that ID. right and left read the stored index and pass its
 * neighbor to SetColor. SetColor saves the index, tints the ColorLoader material under the
 * Player-tagged object, and shows either Select or video depending on that color's unlock flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPicker : MonoBehaviour {
  /// <summary>
  /// Must hold at least seven entries, since SetColor indexes it with values 0 to 6.
  /// </summary>
  public Color[] Colors;
  public GameObject Select;
  public GameObject video;



  // Use this for initialization
  void Start () {
  }

  /// <summary>
  /// Steps forward with wraparound, so 6 goes to 0. A stored value outside 0 to 6 matches no
  /// branch, and nothing changes.
  /// </summary>
  public void right () {
    if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 0) {
      SetColor (1);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 1) {
      SetColor (2);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 2) {
      SetColor (3);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 3) {
      SetColor (4);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 4) {
      SetColor (5);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 5) {
      SetColor (6);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 6) {
      SetColor (0);
    }
  }

  /// <summary>
  /// Steps backward with wraparound, so 0 goes to 6.
  /// </summary>
  public void left () {
    if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 6) {
      SetColor (5);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 5) {
      SetColor (4);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 4) {
      SetColor (3);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 3) {
      SetColor (2);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 2) {
      SetColor (1);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 1) {
      SetColor (0);
    } else if (PlayerPrefs.GetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString()) == 0) {
      SetColor (6);
    }
  }

  /// <summary>
  /// Saves before anything else, so the next right or left starts from this id. For example, with
  /// CarID 2 and id 3, the key CarColor2 becomes 3.
  /// </summary>
  public void SetColor (int id) {
    PlayerPrefs.SetInt ("CarColor" + PlayerPrefs.GetInt("CarID").ToString (), id);
		// Needs an object tagged Player with a ColorLoader in it or its children.
		GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren<ColorLoader> ().mat.color = Colors [id];

    // Color 0 has no unlock flag and always shows Select.
    if (id == 0) {
      Select.SetActive (true);
      video.SetActive (false);
      print(" 1   true");
    }

		// Flag C1 is 1 to show Select or 0 to show video, and 0 is also what an unset key reads
		// as. Any other value leaves both objects as they were.
		if (id == 1) {
			if (PlayerPrefs.GetInt ("C1") == 1) {
				Select.SetActive (true);
        video.SetActive (false);
        print(" 2   true");
			} else if (PlayerPrefs.GetInt ("C1") == 0) {
				Select.SetActive (false);
        video.SetActive (true);
        print (" 2   false");
			}
		}

		if (id == 2) {
			if (PlayerPrefs.GetInt ("C2") == 1) {
				Select.SetActive (true);
        video.SetActive (false);
        print(" 3   true");
			} else if (PlayerPrefs.GetInt ("C2") == 0) {
				Select.SetActive (false);
        video.SetActive (true);
        print(" 3   false");
			}
		}
			
		if (id == 3) {
			if (PlayerPrefs.GetInt ("C3") == 1) {
				Select.SetActive (true);
        video.SetActive (false);
        print(" 4   true");
			} else if (PlayerPrefs.GetInt ("C3") == 0) {
				Select.SetActive (false);
        video.SetActive (true);
        print(" 4   false");
			}
		}

		if (id == 4) {
			if (PlayerPrefs.GetInt ("C4") == 1) {
				Select.SetActive (true);
        video.SetActive (false);
        print(" 5   true");
			} else if (PlayerPrefs.GetInt ("C4") == 0) {
				Select.SetActive (false);
        video.SetActive (true);
        print(" 5   false");
			}
		}

		if (id == 5) {
			if (PlayerPrefs.GetInt ("C5") == 1) {
				Select.SetActive (true);
        video.SetActive (false);
        print(" 6   true");
			} else if (PlayerPrefs.GetInt ("C5") == 0) {
				Select.SetActive (false);
        video.SetActive (true);
        print(" 6   false");
			}
		}

		// The last color follows the same rule with flag C6.
		if (id == 6) {
			if (PlayerPrefs.GetInt ("C6") == 1) {
				Select.SetActive (true);
        video.SetActive (false);
        print(" 7   true");
			} else if (PlayerPrefs.GetInt ("C6") == 0) {
				Select.SetActive (false);
        video.SetActive (true);
        print(" 7   false");
			}
		}
  }
}
