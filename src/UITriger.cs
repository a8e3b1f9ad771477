using UnityEngine;

/// <summary>
/// Once flag is raised, shows the win or the lose panel, as the "gameover" pref says.
/// </summary>
public class UITriger : MonoBehaviour
{
    public bool flag;
    public GameObject winPanel;
    public GameObject losePanel;

    void Update()
    {
        if (flag)
        {
            (PlayerPrefs.GetString("gameover") == "win" ? winPanel : losePanel).SetActive(true);
        }
    }
}
