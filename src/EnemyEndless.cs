/*
 * Ends an endless run when an object tagged Player enters this trigger. It stops the Player
 * script, shows the game-over panel, calls ShowLose on the Android activity, disables the touching
 * object's parent and plays the game-over sound if sound is on. Finally it has the Endless script
 * write the final score and update the best.
 */
using UnityEngine;

public class EnemyEndless : MonoBehaviour
{
    public GameObject panelGameOver;
    //player
    public GameObject player;
    Player playerscript;
    public GameObject canvamanager;
    Endless endlessscript;

    // Start is called before the first frame update
    void Start()
    {
        playerscript = player.GetComponent<Player>();
        endlessscript = canvamanager.GetComponent<Endless>();
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            playerscript.IsRun = false;

            panelGameOver.SetActive(true);

            //新增结束原生TOAST接口
            using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    currentActivity.Call("ShowLose");
                }
            }
            print("____ShowLose_______");

            collision.gameObject.transform.parent.gameObject.SetActive(false);

            if (GameManager.instant.getSound() == 1)
            {
                AudioManager.instance.Play("gameOver");
            }
            // Both calls read countSubLevelEnds, so the final and best scores reflect the goals
            // counted up to this hit.
            endlessscript.finalscore();
            endlessscript.bestScore();
        }
    }
}
