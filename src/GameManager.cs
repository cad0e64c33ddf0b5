/*
 * Reads and writes saved progress through PlayerPrefs under fixed keys, with one getter and one
 * setter for each value. Per-skin values add the skin number to the key. Nothing is cached here,
 * so each getter returns the current saved value and the next get sees a setter's change. The
 * static instant gives other scripts one shared object, set by the first GameManager to wake.
 */
using UnityEngine;

/// <summary>
/// The saved progress. Each value is one PlayerPrefs int, so it survives a restart. Ball 0 and
/// flipper 0 start unlocked and chosen; the level starts at build index 2, the first level.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Null until the first GameManager wakes. Host's show reads it, so scene 0 must have been
    /// loaded first.
    /// </summary>
    public static GameManager instant;

    /// <summary>
    /// This keeps a single instance across scenes, as AudioManager does. A later copy destroys itself.
    /// </summary>
    void Awake()
    {
        if (instant == null)
        {
            instant = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    public int getSound()
    {
        return PlayerPrefs.GetInt("sound", 1);
    }

    public void setSound(int value)
    {
        PlayerPrefs.SetInt("sound", value);
    }

    public int getCoin()
    {
        return PlayerPrefs.GetInt("coin", 0);
    }

    public void setCoin(int value)
    {
        PlayerPrefs.SetInt("coin", value);
    }

    public int getlevel()
    {
        return PlayerPrefs.GetInt("level", 2);
    }

    public void setLevel(int value)
    {
        PlayerPrefs.SetInt("level", value);
    }

    public int getTheBestScore()
    {
        return PlayerPrefs.GetInt("bestScore", 0);
    }

    public void setTheBestScore(int value)
    {
        PlayerPrefs.SetInt("bestScore", value);
    }

    public int getActiveBall(int number)
    {
        // The key ends in the skin number, so ball 2 uses activeBall2. Only number 0 defaults to
        // 1; every other skin reads 0 until set.
        return PlayerPrefs.GetInt("activeBall" + number, number == 0 ? 1 : 0);
    }

    public void setActiveBall(int number, int value)
    {
        PlayerPrefs.SetInt("activeBall" + number, value);
    }

    public int getPricipalball(int number)
    {
        // This follows the same rule under the pricipalBall prefix: ball 0 defaults to 1 and the
        // others to 0.
        return PlayerPrefs.GetInt("pricipalBall" + number, number == 0 ? 1 : 0);
    }

    public void setPricipalBall(int number, int value)
    {
        PlayerPrefs.SetInt("pricipalBall" + number, value);
    }

    public int GetPriceBall()
    {
        // There is one price for all balls, with no number in the key. It defaults to 100, as the
        // flipper price does.
        return PlayerPrefs.GetInt("priceBall", 100);
    }

    public void setPriceBall(int value)
    {
        PlayerPrefs.SetInt("priceBall", value);
    }

    public int getActiveFlipper(int number)
    {
        return PlayerPrefs.GetInt("activeFlipper" + number, number == 0 ? 1 : 0);
    }

    public void setActiveFlipper(int number, int value)
    {
        PlayerPrefs.SetInt("activeFlipper" + number, value);
    }

    public int getPricipalFlipper(int number)
    {
        return PlayerPrefs.GetInt("pricipalFlipper" + number, number == 0 ? 1 : 0);
    }

    public void setPricipalFlipper(int number, int value)
    {
        PlayerPrefs.SetInt("pricipalFlipper" + number, value);
    }

    public int GetPriceFlipper()
    {
        return PlayerPrefs.GetInt("priceFlipper", 100);
    }

    public void setPriceFlipper(int value)
    {
        PlayerPrefs.SetInt("priceFlipper", value);
    }
}
