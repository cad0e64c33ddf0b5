/*
 * Ends a level when an object tagged Player enters this trigger. It stops the Player script, shows
 * the game-over panel, and calls ShowLose on the Android activity. It then disables the touching
 * object's parent and plays the game-over sound if sound is on.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public GameObject panelGameOver;
    //player
    public GameObject player;
    Player playerscript;

    // Start is called before the first frame update
    void Start()
    {
        playerscript = player.GetComponent<Player>();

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

            // Deactivates the colliding object's parent, not the object itself, so the object must
            // have a parent.
            collision.gameObject.transform.parent.gameObject.SetActive(false);

            if (GameManager.instant.getSound() == 1)
            {
                AudioManager.instance.Play("gameOver");
            }
        }
    }
}
