/*
 * Scores a basket in level mode. When the ball leaves this net's trigger on its way down, it
 * spawns celebration effects and reports the sub-level to CanvasManager. It also shows a random
 * praise message and plays sounds if sound is on. isanimate and timer, shared by showMsg and
 * Update, hide the message after 2 seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Net : MonoBehaviour
{
    public GameObject NetCelebrate;
    public GameObject BgWhite;
    public GameObject canvasmanager;
    CanvasManager manager;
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
        manager = canvasmanager.GetComponent<CanvasManager>();
    }
    // Update is called once per frame
    void Update()
    {
        if (isanimate)
        {

            // A new basket restarts the 2 seconds in showMsg, so each message shows for the full time.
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
        // Only an exit while the parent Rigidbody2D moves downward (velocity.y < 0) counts. A ball
        // passing up through the net does not score.
        if (collision.gameObject.tag =="Player"&&collision.gameObject.GetComponentInParent<Rigidbody2D>().velocity.y < 0)
        {
            // The celebration becomes a child of the net. The white background is a free instance
            // that is destroyed after 2 seconds.
            Instantiate(NetCelebrate,transform);     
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
        // Random.Range with ints excludes Count, so the index runs from 0 to 6 over the seven
        // messages.
        msgText.GetComponent<Text>().text = Listmessages[Random.Range(0, Listmessages.Count)];
        // Update sets the "msg" Animator bool back to false once timer reaches 2 seconds.
        msgText.GetComponent<Animator>().SetBool("msg", true);
        isanimate = true;
        timer = 0;
    }
   
}
