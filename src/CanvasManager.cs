/*
 * Runs the level screen. It sets the sound icons, coin total, level titles and the progress row
 * that matches the level's goal count. valideSubLevel counts completed goals; before the last one
 * it asks GameController to change nets. On the last goal it stops play, adds coins, advances the
 * stored level and fades in a win panel. Buttons load scenes, open the skin panels or toggle
 * sound, and most of them also call a method on the current Android activity through the
 * UnityPlayer class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour
{
    //gym
    public GameObject gym;
    //player
    public GameObject PlayerOBJ;
    Player player;
    public GameObject ball;
    //gamecontroller
    public GameObject gamecontroller;
    GameController controller;
    //Leveles Ui
    int LevelNumber;
    /// <summary>
    /// countSubLevels is the number of goals the level needs (rows for 1 to 5 exist),
    /// countSubLevelEnds is how many are done, and gymswin is the number of coins paid on winning.
    /// </summary>
    public int countSubLevels, countSubLevelEnds,gymswin;

    public GameObject[] FilledLevelsUi, LevelsUi;

    public Text LevelTitle;

    public GameObject celebrateParticle;
    public GameObject levelwin;


    //win
    bool iswin,animateEnd;
    Image render;
    public Text levelTitleWin;
    public Text gymtotaltxt,gymADDtxt;


    /// <summary>
    /// These objects are shown while the stored sound flag is 0 and hidden while it is 1.
    /// </summary>
    public GameObject[] muteSound;

    public GameObject PanelBalls, PanelFlippers;
    // Start is called before the first frame update
    void Start()
    {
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


        gymtotaltxt.text = GameManager.instant.getCoin().ToString();
        if (gymADDtxt != null)
        {
            gymADDtxt.text = gymswin.ToString();
        }

        if (levelTitleWin != null)
        {
            // The win title uses build index minus 1, while LevelTitle uses the build index
            // itself. For build index 3, the win title reads 关卡 2 and the in-play title reads 关卡
            // 3.
            levelTitleWin.text = "关卡 " + (SceneManager.GetActiveScene().buildIndex - 1);
        }

        // Only the row at index countSubLevels - 1 is shown; a value outside 1 to 5 shows none.
        switch (countSubLevels)
        {
            case 1:
                LevelsUi[0].SetActive(true);
                break;
            case 2:
                LevelsUi[1].SetActive(true);
                break;
            case 3:
                LevelsUi[2].SetActive(true);
                break;
            case 4:
                LevelsUi[3].SetActive(true);
                break;
            case 5:
                LevelsUi[4].SetActive(true);
                break;
        }

        player = PlayerOBJ.GetComponent<Player>();
        if (levelwin != null)
        {
            render = levelwin.GetComponent<Image>();

        }

        controller = gamecontroller.GetComponent<GameController>();

        LevelNumber = SceneManager.GetActiveScene().buildIndex;
        if (LevelTitle != null)
        {
            LevelTitle.text = "关卡 " + LevelNumber;
        }

       
    }

    // Update is called once per frame
    void Update()
    {
        if (iswin)
        {
            StartCoroutine(levelWinPanel());
            // animateEnd makes the native ShowWin call and the coin animation start once per win,
            // not every frame.
            if (!animateEnd)
            {
                //新增结束原生TOAST接口
                print("_____ShowWin______");
                using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        currentActivity.Call("ShowWin");
                    }
                }
                StartCoroutine(addgyms());
                animateEnd = true;
            }

           
            // Alpha rises half a unit per second, so an image that starts transparent becomes
            // opaque in about two seconds.
            Color tempColor = render.color;
            tempColor.a += Time.deltaTime / 2;
            render.color = tempColor;
            print("****************");
        }
    }

    /// <summary>
    /// Called once per scored goal. With 3 goals, the first two calls light marks and change nets;
    /// the third lights the last mark and wins.
    /// </summary>
    public void valideSubLevel()
    {

        if (countSubLevelEnds < countSubLevels)
        {
            // The mark at child countSubLevelEnds is lit before the count increases, so goal 1
            // lights child 0 and goal 2 lights child 1.
            FilledLevelsUi[countSubLevels - 1].transform.GetChild(countSubLevelEnds).gameObject.SetActive(true);
            countSubLevelEnds++;
        }

        // The !iswin check keeps the level increase and the coin reward from being applied twice
        // if this runs again after the win.
        if (countSubLevels == countSubLevelEnds && !iswin)
        {
            player.IsRun = false;
            Invoke("hideBall",0.3f);
            Instantiate(celebrateParticle);
            iswin = true;

            GameManager.instant.setLevel(GameManager.instant.getlevel() + 1);
            GameManager.instant.setCoin(GameManager.instant.getCoin() + gymswin);

            if (GameManager.instant.getSound() == 1)
            {
                AudioManager.instance.Play("levelComplete");
            }
        }
        else if (!iswin)
        {
            // Passes the new count to netIn and the count minus one to netOut; after the first
            // goal that is netIn(1) and netOut(0).
            controller.netIn(countSubLevelEnds);
            controller.netOut(countSubLevelEnds - 1);
        }
    }

    /// <summary>
    /// Shows the win panel after 1 s. After another second it reveals the panel's first nine
    /// children, one every 0.15 s, so levelwin needs at least nine children.
    /// </summary>
    IEnumerator levelWinPanel()
    {
        yield return new WaitForSeconds(1);
        levelwin.SetActive(true);
        yield return new WaitForSeconds(1);
        for (int i = 0; i < 9; i++)
        {
            yield return new WaitForSeconds(0.15f);
            levelwin.transform.GetChild(i).gameObject.SetActive(true);

        }
    }

    void hideBall()
    {
        ball.SetActive(false);
    }

    /// <summary>
    /// The coins were already added in valideSubLevel, so this only animates them: after 4 s it
    /// plays the coin sound if sound is on, spawns three gym objects under the panel 0.2 s apart,
    /// then refreshes the total.
    /// </summary>
    IEnumerator addgyms()
    {
        yield return new WaitForSeconds(4);

        if (GameManager.instant.getSound() == 1)
        {
            AudioManager.instance.Play("coin");
        }

        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.2f);
            Instantiate(gym, levelwin.transform);

        }
        yield return new WaitForSeconds(1);

        gymtotaltxt.text = GameManager.instant.getCoin().ToString();
    }

    public void btnShowBalls()
    {
        PanelBalls.SetActive(true);
        //新增原生UI
        print("________插屏________");
        // Calls BtnClick on the current Android activity. The using blocks release the Java object
        // references afterward.
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("BtnClick");
            }
        }
    }

    public void btnShowflippers()
    {
        PanelFlippers.SetActive(true);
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

    public void btnToHome()
    {

        // LoadScene takes effect later in the frame, so the native call below still runs.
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

    /// <summary>
    /// Flips the stored sound flag between 0 and 1, and shows the mute icons only when it becomes
    /// 0.
    /// </summary>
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
}
