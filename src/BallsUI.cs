/*
 * Drives one ball-skin button. On start it restores, from GameManager, which skins are unlocked
 * and which one is selected. When pressed, it makes this button's skin the selected one. Each
 * button builds its own list of unlocked buttons from the balls array. Selection is stored as a
 * 0/1 flag per index, and only the ballsMesh entry at the selected index is left active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BallsUI : MonoBehaviour
{
    public GameObject[] ballsMesh;
    public GameObject[] balls;

    public bool PricipalBall;
    public bool isActive;

    public int number;
    List<BallsUI> activeBallList;
    void Start()
    {
        // loadActiveBall must run before activeBalls, so that the isActive flags it restores from
        // saved data are seen when the list is built.
        loadActiveBall();

        activeBallList = new List<BallsUI>();
        activeBalls();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs activeBalls again first, so skins unlocked since Start are included. It then clears the
    /// mark and the stored flag on any unlocked button that holds the selection, and marks this
    /// one.
    /// </summary>
    public void BtnActiveBalls()
    {
       activeBalls();
        for (int i = 0; i < activeBallList.Count; i++)
        {
            if (activeBallList[i].PricipalBall == true)
            {
                activeBallList[i].PricipalBall = false;
                activeBallList[i].transform.GetChild(0).GetComponent<Image>().enabled = false;
                GameManager.instant.setPricipalBall(activeBallList[i].number, 0);
            }
        }
        PricipalBall = true;
        transform.GetChild(0).GetComponent<Image>().enabled = true;
        for (int i = 0; i < ballsMesh.Length; i++)
        {
            ballsMesh[i].SetActive(false);
        }
       // number must be a valid index into ballsMesh. It is also this skin's index for the stored
       // flags.
       ballsMesh[number].SetActive(true);
        GameManager.instant.setPricipalBall(number,1);
        print(number);
    }

    void activeBalls()
    {
        for (int i = 0; i < balls.Length; i++)
        {
            if(balls[i].GetComponent<BallsUI>().isActive == true)
            {
                activeBallList.Add(balls[i].GetComponent<BallsUI>());
            }
        }
    }

    /// <summary>
    /// For each index i, a stored active flag of 1 unlocks that button: its own Image is turned
    /// off, child 1's Image is turned on, and the Button is enabled. A stored selected flag of 1
    /// shows child 0's mark and the mesh at i. If several are flagged, the last one wins.
    /// </summary>
    void loadActiveBall()
    {
        for (int i = 0; i < balls.Length; i++)
        {
            if(GameManager.instant.getActiveBall(i) == 1)
            {
                balls[i].GetComponent<BallsUI>().isActive = true;
                balls[i].GetComponent<Image>().enabled = false;
                balls[i].GetComponent<Button>().enabled = true;
                balls[i].transform.GetChild(1).GetComponent<Image>().enabled = true;
            }
            if(GameManager.instant.getPricipalball(i) == 1)
            {
                balls[i].transform.GetChild(0).GetComponent<Image>().enabled = true;
                balls[i].GetComponent<BallsUI>().PricipalBall = true;
                for (int j = 0; j < ballsMesh.Length; j++)
                {
                   ballsMesh[j].SetActive(false);
                }
                ballsMesh[i].SetActive(true);
            }
        }
    }
}
