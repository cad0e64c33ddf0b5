/*
 * Runs the unlock screen for flipper skins. Start shows the current price and sets the unlock
 * button to match the coins the player holds. unlockSkin picks one still-locked entry of balls at
 * random, shows it as unlocked and saves that. It then charges the price, raises the price and
 * refreshes the label and the button. noActiveList is a scratch list that is filled and cleared
 * within one unlock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlipperUiController : MonoBehaviour
{
    
    public GameObject[] balls;
    List<FlipperUi> noActiveList;
    public Text coinSkinText;
    public GameObject unlockskinOBJ;
    // Start is called before the first frame update
    void Start()
    {
        coinSkinText.text = GameManager.instant.GetPriceFlipper().ToString();
        // The list is created here. unlockSkin fills it and clears it on each call.
        noActiveList = new List<FlipperUi>();       
        checkPriceEnough();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void backBtn()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Takes no coin check of its own. checkPriceEnough governs this by turning the unlock button's
    /// Button and Image on or off. The sound plays before the early return, so it is heard even
    /// when every entry is already unlocked.
    /// </summary>
    public void unlockSkin()
    {
        if (GameManager.instant.getSound() == 1)
        {
            AudioManager.instance.Play("unlock");
        }
            noActiveFlippers();
        int count = noActiveList.Count;
        if (count==0)
            return;
        // The int overload of Random.Range excludes its upper bound. With 3 locked entries it
        // returns 0, 1 or 2.
        int rdmNumber =  Random.Range(0, count);
        noActiveList[rdmNumber].isActive = true;
        noActiveList[rdmNumber].GetComponent<Image>().enabled = false;
        noActiveList[rdmNumber].GetComponent<Button>().enabled = true;
        noActiveList[rdmNumber].transform.GetChild(1).GetComponent<Image>().enabled = true;
        GameManager.instant.setActiveFlipper(noActiveList[rdmNumber].number,1);
        // Cleared so that the next call collects locked entries from scratch.
        noActiveList.Clear();
        GameManager.instant.setCoin(GameManager.instant.getCoin()- GameManager.instant.GetPriceFlipper());
        // Each unlock raises the price by 40. For example, at a price of 100 the player pays 100
        // and the next unlock costs 140.
        GameManager.instant.setPriceFlipper(GameManager.instant.GetPriceFlipper()+ 40);
        coinSkinText.text = GameManager.instant.GetPriceFlipper().ToString();
        checkPriceEnough();
    }
    void noActiveFlippers()
    {
        for (int i = 0; i < balls.Length; i++)
        {
            if (!balls[i].GetComponent<FlipperUi>().isActive)
            {
                noActiveList.Add(balls[i].GetComponent<FlipperUi>());
            }
        }
    }
    /// <summary>
    /// Enables the unlock button when coins &gt;= price, and hides the Image on its child 0.
    /// Otherwise it reverses all three. With 150 coins and a price of 140 the button is on; with
    /// 130 it is off.
    /// </summary>
    void checkPriceEnough()
    {
        if (GameManager.instant.getCoin() >= GameManager.instant.GetPriceFlipper())
        {
            unlockskinOBJ.GetComponent<Button>().enabled = true;
            unlockskinOBJ.GetComponent<Image>().enabled = true;
            unlockskinOBJ.transform.GetChild(0).GetComponent<Image>().enabled = false;
        }
        else
        {
            unlockskinOBJ.GetComponent<Button>().enabled = false;
            unlockskinOBJ.GetComponent<Image>().enabled = false;
            unlockskinOBJ.transform.GetChild(0).GetComponent<Image>().enabled = true;
        }
        
    }
}
