/*
 * Drives a grid of flipper skins. Each entry in balls carries a FlipperUi: isActive marks it as
 * unlocked, and PricipalBall marks it as the one equipped. Start applies the flags saved in
 * GameManager to every entry's visuals, then gathers the unlocked entries into activeFlipperList.
 * BtnActiveBalls moves the equipped mark to the entry it runs on, shows only that entry's preview
 * in ballsMesh and saves the choice. The index in balls, the index in ballsMesh and each entry's
 * number are used as one id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FlipperUi : MonoBehaviour
{
    
    public GameObject[] ballsMesh;
    public bool PricipalBall;
    public bool isActive;
    public int number;
    List<FlipperUi> activeFlipperList;
    public GameObject[] balls;
    // Start is called before the first frame update
    void Start()
    {
        // This has to run first, so that the isActive flags that activeFlippers reads are already
        // restored from GameManager.
        loadActiveFlipper();
        activeFlipperList = new List<FlipperUi>();       
        activeFlippers();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Clears the mark on each gathered unlocked entry before setting it here: it hides that
    /// entry's child 0 Image and saves 0 for it. This way the earlier choice doesn't stay flagged
    /// beside the new one.
    /// </summary>
    public void BtnActiveBalls()
    {
        activeFlippers();
        for (int i = 0; i < activeFlipperList.Count; i++)
        {
            if (activeFlipperList[i].PricipalBall)
            {
                activeFlipperList[i].PricipalBall = false;
                activeFlipperList[i].transform.GetChild(0).GetComponent<Image>().enabled = false;
                GameManager.instant.setPricipalFlipper(activeFlipperList[i].number,0);
            }
        }
        PricipalBall = true;
        transform.GetChild(0).GetComponent<Image>().enabled = true;
        for (int i = 0; i < ballsMesh.Length; i++)
        {
           ballsMesh[i].SetActive(false);
        }
        // ballsMesh is indexed by number, so number must lie within the bounds of ballsMesh.
        ballsMesh[number].SetActive(true);
        GameManager.instant.setPricipalFlipper(number, 1);
        print(number);
    }
    
    /// <summary>
    /// Appends the FlipperUi of each balls entry whose isActive is true to activeFlipperList.
    /// </summary>
    void activeFlippers()
    {
        for (int i = 0; i < balls.Length; i++)
        {
            if (balls[i].GetComponent<FlipperUi>().isActive)
            {
                activeFlipperList.Add(balls[i].GetComponent<FlipperUi>());
            }
        }
    }
    void loadActiveFlipper()
    {
        for (int i = 0; i < balls.Length; i++)
        {
            // Shows an unlocked entry: it hides the root Image, enables the Button and shows the
            // Image on child 1.
            if (GameManager.instant.getActiveFlipper(i) == 1)
            {
                balls[i].GetComponent<FlipperUi>().isActive = true;
                balls[i].GetComponent<Image>().enabled = false;
                balls[i].GetComponent<Button>().enabled = true;
                balls[i].transform.GetChild(1).GetComponent<Image>().enabled = true;
            }
            if (GameManager.instant.getPricipalFlipper(i) == 1)
            {
                balls[i].transform.GetChild(0).GetComponent<Image>().enabled = true;
                balls[i].GetComponent<FlipperUi>().PricipalBall = true;             
                // Each saved principal hides every preview and then shows ballsMesh[i]. If several
                // entries are flagged, the last one in balls wins.
                for (int j = 0; j < ballsMesh.Length; j++)
                {
                    ballsMesh[j].SetActive(false);
                }               
                    ballsMesh[i].SetActive(true);
                

            }
        }
    }
}
