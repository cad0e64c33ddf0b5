/*
 * Gates the first launch. The play button is usable only while the toggle is on, and pressing it
 * loads scene 1 and sets the isFirst pref to 1. Later launches see that flag in Awake and go
 * straight to scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FirstScript : MonoBehaviour
{

    public Toggle toggle;
    public Button button;


    void Awake()
    {
        if (PlayerPrefs.GetInt("isFirst") == 1)
        {
            SceneManager.LoadScene(1);
        }
    }


    void Update()
    {
        button.interactable = toggle.isOn;
    }

    public void PlayBtn()
    {
        SceneManager.LoadScene(1);
        PlayerPrefs.SetInt("isFirst", 1);

    }

    public void PClick() {

        Application.OpenURL("http://203.0.113.10/x1/gydd.html");
    }

}
