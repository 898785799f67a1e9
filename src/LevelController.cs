/*
 * Shows a growing number of level objects: Level(i) switches on the first i of level1 to level3
 * and switches off the rest.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
    public GameObject[] Engines;

    public GameObject level1;
    public GameObject[] level1Engines;

    public GameObject level2;
    public GameObject[] level2Engines;

    public GameObject level3;
    public GameObject[] level3Engines;

    void Start()
    {
      
    }
    void Update()
    {
      
    }
    /// <summary>
    /// For example, Level(2) turns on level1 and level2 and hides level3, and 0 hides all three.
    /// Any value outside 0 to 3 matches no case and leaves every object as it was.
    /// </summary>
    public void Level(int i)
    {
        switch (i)
        {
            case 0:
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                break;
            case 1:
                level1.SetActive(true);
                level2.SetActive(false);
                level3.SetActive(false);
                break;
            case 2:
                level1.SetActive(true);
                level2.SetActive(true);
                level3.SetActive(false);
                break;
            case 3:
                level1.SetActive(true);
                level2.SetActive(true);
                level3.SetActive(true);
                break;
        }
    }
}
