using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PausePanel : MonoBehaviour
{
    public GameObject pausePanel;

    // Start is called before the first frame update
    void Start()
    {
        // This panel survives scene loads so that pause works across levels. Update removes it
        // once the scene named menu is active.
        DontDestroyOnLoad(this.gameObject);
    }

    public void Pause()
    {
        // Pausing happens only when the tap lands on a UI element, so touches on the play field
        // never open the pause panel.
        if (EventSystem.current.IsPointerOverGameObject())
        {
            print("_____暂停__");
            //新增暂停原生TOAST接口
            using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // The host activity must define ShowPause, or the JNI call fails before the
                    // panel opens.
                    currentActivity.Call("ShowPause");
                }
            }
            pausePanel.SetActive(true);
            // A timeScale of 0 stops physics and every deltaTime-driven motion.
            // AudioListener.pause silences all sources until Resume resets both.
            Time.timeScale = 0;
            AudioListener.pause = true;
            
        }
    }

    public void Resume()
    {
        pausePanel.SetActive(false);
        Time.timeScale = 1;
        AudioListener.pause = false;
    }

    public void Menu()
    {
        // timeScale and the listener pause are restored before leaving the scene, because they are
        // global and would otherwise keep the next scene frozen and silent.
        Time.timeScale = 1;
        AudioListener.pause = false;
        pausePanel.SetActive(false);
        SceneManager.LoadScene(0);
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "menu")
        {
            Destroy(this.gameObject);
        }
    }

}
