/*
 * Sets up a level scene. It shows only the saved ball and flipper meshes, and relabels the level
 * UI everywhere except the "menu" and "endless" scenes. netIn and netOut receive net indexes. They
 * turn on a back net and tell its BascketBack which side it is on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameController : MonoBehaviour
{
    public GameObject[] backNets;
    public GameObject[] ballsMesh;
    int principalBall;
    public GameObject[] flippersMesh;
    int principalflipper;
    // Start is called before the first frame update
    void Start()
    {
        #region 挂载球
        // Hides every ball mesh and remembers the index flagged 1 in GameManager. When none is
        // flagged, index 0 is shown; when several are, the last one wins.
        for (int i = 0; i < ballsMesh.Length; i++)
        {
            if (GameManager.instant.getPricipalball(i) == 1)
            {
                principalBall = i;
            }
            ballsMesh[i].SetActive(false);
        }
        ballsMesh[principalBall].SetActive(true);
        #endregion
        #region 挂载挡球
        // Applies the same pick-and-show rule to the flipper meshes.
        for (int i = 0; i < flippersMesh.Length; i++)
        {
            if (GameManager.instant.getPricipalFlipper(i) == 1)
            {
                principalflipper = i;
            }
            flippersMesh[i].SetActive(false);
        }
        flippersMesh[principalflipper].SetActive(true);
        #endregion
        #region 挂载UI
        if (SceneManager.GetActiveScene().name != "menu"&& SceneManager.GetActiveScene().name != "endless")
        {
        GameObject.Find("Tap To Start").GetComponent<Text>().text = "点击开始";
        // These lookups rely on fixed child positions under Canvas. Reordering the hierarchy would
        // make them hit a different object or throw.
        GameObject.Find("Canvas").transform.GetChild(2).GetChild(3).GetChild(1).GetComponent<Text>().text = "胜利";
        GameObject.Find("Canvas").transform.GetChild(7).GetChild(3).GetChild(0).GetComponent<Text>().text = "重试";
        GameObject.Find("Canvas").transform.GetChild(4).GetChild(1).GetChild(1).GetComponent<Text>().text = "解锁新的球";
        GameObject.Find("Canvas").transform.GetChild(4).GetChild(2).GetComponent<Text>().text = "球";
        GameObject.Find("Canvas").transform.GetChild(5).GetChild(1).GetChild(1).GetComponent<Text>().text = "解锁新的挡板";
        GameObject.Find("Canvas").transform.GetChild(5).GetChild(2).GetComponent<Text>().text = "挡板";
        }
        #endregion
    }
    public void netIn(int number)
    {
        print(number);
        backNets[number].SetActive(true);
    }
    public void netOut(int number)
    {
        print(number);
        // A world x below 0 counts as the left side. An x of exactly 0 falls to the right branch.
        if (backNets[number].transform.position.x < 0)
        {
            backNets[number].GetComponent<BascketBack>().leftback = true;
        }
        else
        {
            backNets[number].GetComponent<BascketBack>().rightback = true;
        }
    }
}
