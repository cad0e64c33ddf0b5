/*
 * Runs the skin shop. It shows the current unlock price, and its unlock action spends coins to
 * unlock one random locked ball skin. Both the unlock and the new price are saved through
 * GameManager. checkPriceEnough switches the unlock control according to whether the coin balance
 * covers the price, and runs at start and after each unlock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BallsUIController : MonoBehaviour
{
    public GameObject[] balls;
    List<BallsUI> noActiveList;

    public Text coinSkinText;
    public GameObject unlockskinOBJ;
    void Start()
    {
        coinSkinText.text = GameManager.instant.GetPriceBall().ToString();
        noActiveList = new List<BallsUI>();
        checkPriceEnough();
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    //btn
    public void backBtn()
    {
        gameObject.SetActive(false);
      
    }

    public void unlockSkin ()
    {
        if (GameManager.instant.getSound() == 1)
        {
            AudioManager.instance.Play("unlock");
        }

        noActiveBalls();
        int countNoActiveList = noActiveList.Count;

        int randomNoActive;

        // When every skin is already unlocked, nothing is charged or changed. The unlock sound has
        // still played.
        if(countNoActiveList == 0)
        {
            return;
        }

        // The int overload of Random.Range excludes the upper bound, so with 3 locked skins the
        // pick is 0, 1 or 2.
        randomNoActive = Random.Range(0, countNoActiveList);
        noActiveList[randomNoActive].isActive = true;
        noActiveList[randomNoActive].GetComponent<Image>().enabled = false;
        noActiveList[randomNoActive].GetComponent<Button>().enabled = true;
        noActiveList[randomNoActive].transform.GetChild(1).GetComponent<Image>().enabled = true;

        GameManager.instant.setActiveBall(noActiveList[randomNoActive].number, 1);

        // The list is rebuilt on each unlock, so it is emptied here to stop entries piling up
        // across calls.
        noActiveList.Clear();

        // The balance is not checked here; this relies on checkPriceEnough having disabled the
        // button. The old price is charged before it rises by 40: a price of 100 takes 100 coins
        // and then becomes 140.
        GameManager.instant.setCoin(GameManager.instant.getCoin() - GameManager.instant.GetPriceBall());
        GameManager.instant.setPriceBall(GameManager.instant.GetPriceBall() + 40);
        coinSkinText.text = GameManager.instant.GetPriceBall().ToString();

        checkPriceEnough();
    }

    void noActiveBalls()
    {
        for (int i = 0; i < balls.Length; i++)
        {
            if (balls[i].GetComponent<BallsUI>().isActive == false)
            {
                noActiveList.Add(balls[i].GetComponent<BallsUI>());
            }
        }
    }

    /// <summary>
    /// When coins cover the price, the button and its Image are enabled and child 0's Image is
    /// hidden. Otherwise it is the reverse, so only one of the two visuals shows.
    /// </summary>
    void checkPriceEnough()
    {
        if(GameManager.instant.getCoin() >= GameManager.instant.GetPriceBall())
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
