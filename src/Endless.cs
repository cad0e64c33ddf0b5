/*
 * Runs the endless-mode screen. Each scored goal raises a counter that is the score. Play stops as
 * a win if the counter reaches countSubLevels; otherwise an enemy ends the run by calling
 * finalscore and bestScore. The best score is read from and stored in GameManager. Sound icons,
 * scene buttons and native Android calls work as they do on the level screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Endless : MonoBehaviour
{
    /// <summary>
    /// bestscoreGame and scoreGame are updated during play; bestscore and score are filled in when
    /// the run ends.
    /// </summary>
    public Text bestscore, score, bestscoreGame, scoreGame;
    //player
    public GameObject PlayerOBJ;
    Player player;
    public GameObject ball;
    //gamecontroller
    public GameObject gamecontroller;
    GameController controller;

    int LevelNumber;
    /// <summary>
    /// countSubLevels caps the counter; reaching it stops play as a win.
    /// </summary>
    public int countSubLevels, countSubLevelEnds;
    public Text LevelTitle;

    public GameObject celebrateParticle;
    public GameObject levelwin;


    //win
    bool iswin, animateEnd;
    Image render;
    public Text levelTitleWin;
    public Text gymtotaltxt, gymADDtxt;


    public GameObject[] muteSound;

    public GameObject PanelBalls, PanelFlippers;
    // Start is called before the first frame update
    void Start()
    {

        // Shows the stored best score as soon as the scene starts, before any goal is scored.
        bestscoreGame.text = "最高分 : " + GameManager.instant.getTheBestScore();

        if (GameManager.instant.getSound() == 0)
        {
            for (int i = 0; i < muteSound.Length; i++)
            {
                muteSound[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < muteSound.Length; i++)
            {
                muteSound[i].SetActive(false);
            }
        }

        player = PlayerOBJ.GetComponent<Player>();
        if (levelwin != null)
        {
            render = levelwin.GetComponent<Image>();
        }

        controller = gamecontroller.GetComponent<GameController>();



    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each goal below the cap increases the counter and updates scoreGame. Goals before the cap
    /// call netIn with the count and netOut with the count minus one. Reaching the cap stops the
    /// player, hides the ball 0.3 s later and plays the completion sound once.
    /// </summary>
    public void valideSubLevel()
    {
        if (countSubLevelEnds < countSubLevels)
        {
            countSubLevelEnds++;
            scoreGame.text = countSubLevelEnds.ToString();
        }

        if (countSubLevels == countSubLevelEnds && !iswin)
        {
            player.IsRun = false;
            Invoke("hideBall", 0.3f);
            Instantiate(celebrateParticle);
            iswin = true;

            if (GameManager.instant.getSound() == 1)
            {
                AudioManager.instance.Play("levelComplete");
            }
        }
        else if (!iswin)
        {
            controller.netIn(countSubLevelEnds);

            controller.netOut(countSubLevelEnds - 1);
        }
    }

    void hideBall()
    {
        ball.SetActive(false);
    }


    public void btnShowBalls()
    {
        PanelBalls.SetActive(true);
    }

    /// <summary>
    /// Besides opening the flippers panel, this calls ShowLose on the Android activity.
    /// </summary>
    public void btnShowflippers()
    {
        PanelFlippers.SetActive(true);
        //新增结束原生TOAST接口
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("ShowLose");
            }
        }
        print("____ShowLose_______");
    }

    public void btnToHome()
    {

        SceneManager.LoadScene("menu");
        //新增原生UI
        print("________插屏________");
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("BtnClick");
            }
        }
    }

    public void btnNext()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        // In this mode the stored level advances when moving to the next scene, not at the moment
        // of winning.
        GameManager.instant.setLevel(GameManager.instant.getlevel() + 1);
        //新增原生UI
        print("________插屏________");
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("BtnClick");
            }
        }
    }

    public void btnRestart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        //新增原生UI
        print("________插屏________");
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("BtnClick");
            }
        }
    }

    public void btnSound()
    {
        if (GameManager.instant.getSound() == 0)
        {
            GameManager.instant.setSound(1);
            for (int i = 0; i < muteSound.Length; i++)
            {
                muteSound[i].SetActive(false);
            }
        }
        else
        {
            GameManager.instant.setSound(0);
            for (int i = 0; i < muteSound.Length; i++)
            {
                muteSound[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Copies the goal count into the end-of-run score text.
    /// </summary>
    public void finalscore()
    {
        score.text = countSubLevelEnds.ToString();
    }

    /// <summary>
    /// Saves the count only if it is strictly higher than the stored best. With a best of 12 and a
    /// count of 9, the best stays 12. The label then shows the stored value.
    /// </summary>
    public void bestScore()
    {
        if (countSubLevelEnds > GameManager.instant.getTheBestScore())
        {
            GameManager.instant.setTheBestScore(countSubLevelEnds);

        }

        bestscore.text = "最高分 : " + GameManager.instant.getTheBestScore();
    }
}
