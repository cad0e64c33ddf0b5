using UnityEngine;
using UnityEngine.UI;
public class Test : MonoBehaviour
{
    [SerializeField]
    public Levels[] levels;
   
    public GameObject backnet;
    public GameObject[] levelsUi;
    // Start is called before the first frame update
    void Start()
    {
        // Only the first level is read. The fifth sub-level marker shows when it has 5 sub-levels.
        if (levels[0].NumberSubLevels == 5)
        {
            levelsUi[4].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
      
    }
    public void netIn(int number)
    {
        // The spawned back net is parented to the slot for number and marked right.
        Instantiate(backnet, levels[0].BackNetTransform[number]).GetComponent<BascketBack>().right = true;
    }
}
