/*
 * Runs the main menu. It shows the best score and the current level, and loads scenes. Several
 * buttons also call named Java methods on the current Android activity: "Video", "BtnClick" and
 * "GameStar". Video_CallBack is a public method that adds 100 coins to the saved total.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MenuManager : MonoBehaviour
{
    public GameObject bestscore;
    public Text score;
    public GameObject ballsPanel, flippersPanel;
    public Text levelNumber;
    public void Video()
    {
        // Gets the current activity through UnityPlayer.currentActivity and calls its Java method
        // "Video". The using blocks dispose of the JNI references.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Video");
            }
        }
        print("______获取金币_______");
    }
    public void Video_CallBack()
    {
        // Each call adds 100 coins. Repeated calls stack.
        GameManager.instant.setCoin(GameManager.instant.getCoin() + 100);
    }
    public void BtnClick()
    {
        print("________插屏________");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("BtnClick");
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // The best-score panel stays hidden until a best score above 0 has been saved.
        if (GameManager.instant.getTheBestScore() > 0)
        {
            score.text = GameManager.instant.getTheBestScore().ToString();
            bestscore.SetActive(true);
        }
        levelNumber.text = "关卡 " + GameManager.instant.getlevel();
    }
    /// <summary>
    /// LoadScene(int) picks the scene by build index, so the saved level number must match a
    /// scene's position in the build settings. The load finishes on a later frame, so the native
    /// "GameStar" call below still runs.
    /// </summary>
    public void btnPlay()
    {
        //切换场景
        SceneManager.LoadScene(GameManager.instant.getlevel());
        print("________GameStar________");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("GameStar");
            }
        }
    }
    public void btnEndless()
    {
        //切换场景
        SceneManager.LoadScene("endless");     
    }
    /// <summary>
    /// Opens the balls panel, then calls the same native "BtnClick" method as BtnClick.
    /// btnShowflippers does the same for the flippers panel.
    /// </summary>
    public void btnShowBalls()
    {
        ballsPanel.SetActive(true);
        print("________插屏________");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("BtnClick");
            }
        }
    }
    public void btnShowflippers()
    {
        flippersPanel.SetActive(true);
        print("________插屏________");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("BtnClick");
            }
        }
    }
}
