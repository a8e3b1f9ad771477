/*
 * Counts down totalTime seconds from scene start and shows the rest as minutes and seconds in
 * timetext. At zero it stores "lose" and raises flag on the UITriger of the "UI Controller"
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour
{
    int goalTime;
    int guiTime;
    public int totalTime;
    int seconds = 90 * 1000 ;
    int minutes = 90 * 1000;
    string textTime;
    public Text timetext;

    // Start is called before the first frame update
    void Start()
    {
        goalTime = (int)Time.time + totalTime;



    }

    // Update is called once per frame
    void Update()
    {
        guiTime = goalTime - (int)Time.time;
        // For example, 125 seconds left gives 2 minutes and 5 seconds, shown as "02:05".
        minutes = guiTime / 60;
        seconds = guiTime % 60;
        if (minutes == 0 && seconds == 0)
        {
            PlayerPrefs.SetString("gameover", "lose");
            GameObject.Find("UI Controller").GetComponent<UITriger>().flag = true;
        }

        timetext.text = "0" + minutes.ToString() + ":" + seconds.ToString("00");

    }

    public void IncreaseTime()
    {
        // Moves the deadline 30 seconds later, so the shown time grows by 30 seconds.
        goalTime += 30;
    }
}
