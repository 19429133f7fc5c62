/*
 * Reads the saved level number under the "levelNumb" PlayerPrefs key once, when the scene wakes,
 * and uses it to switch on that level's object, one of four obstacle objects and a Forest or
 * Desert environment. Each frame afterward it counts down a timer that starts at 210 seconds and
 * writes the remaining time to the Text as MM:SS.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManage : MonoBehaviour
{
    /// <summary>
    /// Indexed by the saved level number minus one, so level 1 uses element 0; the saved number
    /// must lie between 1 and the array length.
    /// </summary>
    public GameObject[] level;
    public GameObject wood;
    public GameObject drum;
    public GameObject woodpallet;
    public GameObject Barrier;

    public Text timing;
    /// <summary>
    /// Seconds left on the countdown; set to 210 (3:30) in Awake and lowered by each frame's delta
    /// time.
    /// </summary>
    private float timer;
    private int minutes;
    private int seconds;
    public GameObject Forest;
    public GameObject Desert;

    void Awake()
    {
        timer = 210;
        level[PlayerPrefs.GetInt("levelNumb") - 1].SetActive(true);
 
        // The obstacle cycles every four levels up to 24: remainder 1 gives wood, 2 drum, 3
        // woodpallet and 0 Barrier; above level 24 none of the four is switched on.
        if (PlayerPrefs.GetInt("levelNumb") == 1 || PlayerPrefs.GetInt("levelNumb") == 5 || PlayerPrefs.GetInt("levelNumb") == 9 || PlayerPrefs.GetInt("levelNumb") == 13 || PlayerPrefs.GetInt("levelNumb") == 17 || PlayerPrefs.GetInt("levelNumb") == 21)
        {
            wood.SetActive(true);

        }

        else if (PlayerPrefs.GetInt("levelNumb") == 2 || PlayerPrefs.GetInt("levelNumb") == 6 || PlayerPrefs.GetInt("levelNumb") == 10 || PlayerPrefs.GetInt("levelNumb") == 14 || PlayerPrefs.GetInt("levelNumb") == 18 || PlayerPrefs.GetInt("levelNumb") == 22)
        {
            drum.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelNumb") == 3 || PlayerPrefs.GetInt("levelNumb") == 7 || PlayerPrefs.GetInt("levelNumb") == 11 || PlayerPrefs.GetInt("levelNumb") == 15 || PlayerPrefs.GetInt("levelNumb") == 19 || PlayerPrefs.GetInt("levelNumb") == 23)
        {
            woodpallet.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelNumb") == 4 || PlayerPrefs.GetInt("levelNumb") == 8 || PlayerPrefs.GetInt("levelNumb") == 12 || PlayerPrefs.GetInt("levelNumb") == 16 || PlayerPrefs.GetInt("levelNumb") == 20 || PlayerPrefs.GetInt("levelNumb") == 24)
        {
            Barrier.SetActive(true);
        }


        // Forest covers levels 1–4 and even levels up to 28; Desert covers odd levels 5–29 and
        // also 30.
        if(PlayerPrefs.GetInt("levelNumb")==1 || PlayerPrefs.GetInt("levelNumb") == 2 || PlayerPrefs.GetInt("levelNumb") == 3 || PlayerPrefs.GetInt("levelNumb") == 4 || PlayerPrefs.GetInt("levelNumb") == 6 || PlayerPrefs.GetInt("levelNumb") == 8 || PlayerPrefs.GetInt("levelNumb") == 10 || PlayerPrefs.GetInt("levelNumb") == 12 || PlayerPrefs.GetInt("levelNumb") == 14 || PlayerPrefs.GetInt("levelNumb") == 16 || PlayerPrefs.GetInt("levelNumb") == 18 || PlayerPrefs.GetInt("levelNumb") == 20 || PlayerPrefs.GetInt("levelNumb") == 22 || PlayerPrefs.GetInt("levelNumb") == 24 || PlayerPrefs.GetInt("levelNumb") == 26 || PlayerPrefs.GetInt("levelNumb") == 28)
        {
            Forest.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("levelNumb") == 5 || PlayerPrefs.GetInt("levelNumb") == 7 || PlayerPrefs.GetInt("levelNumb") == 9|| PlayerPrefs.GetInt("levelNumb") == 11 || PlayerPrefs.GetInt("levelNumb") == 13 || PlayerPrefs.GetInt("levelNumb") == 15|| PlayerPrefs.GetInt("levelNumb") == 17 || PlayerPrefs.GetInt("levelNumb") == 19 || PlayerPrefs.GetInt("levelNumb") == 21 || PlayerPrefs.GetInt("levelNumb") == 23 || PlayerPrefs.GetInt("levelNumb") == 25 || PlayerPrefs.GetInt("levelNumb") == 27|| PlayerPrefs.GetInt("levelNumb") == 29|| PlayerPrefs.GetInt("levelNumb") == 30)
        {
            Desert.SetActive(true);
        }

        
    }
    void Start()
    {

        
    }

     void Update()
    {
       
        timer -= Time.deltaTime;
        // Example: a timer of 125.7 gives minutes 2 and seconds 5, shown as 02:05.
        minutes = (int)(timer / 60f);
        seconds = (int)(timer % 60f);
        timing.text = minutes.ToString("00") + ":" + seconds.ToString("00");
    }
}
