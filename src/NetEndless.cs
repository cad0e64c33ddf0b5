/*
 * Scores a basket in endless mode. It follows the same flow as Net, but reports to an Endless
 * component on canvasmanager instead of CanvasManager. A downward exit of the "Player" collider
 * spawns the effects, calls valideSubLevel and shows a random praise message. Update clears the
 * message after 2 seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class NetEndless : MonoBehaviour
{
    public GameObject NetCelebrate;
    public GameObject BgWhite;
    public GameObject canvasmanager;
    Endless manager;
    List<string> Listmessages;
    public GameObject msgText;
    bool isanimate;
    float timer;
    // Start is called before the first frame update
    void Start()
    {
        Listmessages = new List<string>()
        {
            "令人惊叹 !",
            "疯狂 !",
            "完美 !",
            "不错 !" ,
            "帅呆了 !" ,
            " 华丽 !" ,
            "绝妙 !",
        };
        // canvasmanager must carry an Endless component, or valideSubLevel will fail on the first
        // basket.
        manager = canvasmanager.GetComponent<Endless>();
    }
    // Update is called once per frame
    void Update()
    {
        if (isanimate)
        {

            // A new basket restarts the timer in showMsg, so a later message shows for the full 2 seconds.
            timer += Time.deltaTime;
            if (timer >= 2f)
            {
                timer = 0;
                msgText.GetComponent<Animator>().SetBool("msg", false);
                isanimate = false;
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Both conditions must hold: the "Player" tag and a parent Rigidbody2D moving down. An
        // upward exit is ignored.
        if (collision.gameObject.tag == "Player" && collision.gameObject.GetComponentInParent<Rigidbody2D>().velocity.y < 0)
        {
            Instantiate(NetCelebrate, transform);
            Destroy(Instantiate(BgWhite), 2);
            manager.valideSubLevel();
            showMsg();
            if (GameManager.instant.getSound() == 1)
            {
                AudioManager.instance.Play("cheer");
                AudioManager.instance.Play("ding");
            }
        }
    }
    void showMsg()
    {
        // The int Random.Range excludes Count, which gives an index from 0 to 6.
        msgText.GetComponent<Text>().text = Listmessages[Random.Range(0, Listmessages.Count)];
        msgText.GetComponent<Animator>().SetBool("msg", true);
        isanimate = true;
        timer = 0;
    }
}
