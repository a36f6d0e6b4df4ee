/*
 * Loads scenes by build index and quits the application. On Start, it shows the run time kept in
 * PlayerMovement's static timer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public Text TimeText;
    public void ChangeScene(int SceneID)
    {
        SceneManager.LoadScene(SceneID);
    }
    public void Quit()
    {
        Application.Quit();
    }
    
    public void Start()
    {
        if (TimeText)
        {
            TimeText.text = "Time: " + Utility.TimeToString(PlayerMovement.Timer);
        }
    }
}
