/*
 * Keeps a marker on a tracked craft, copying its position and ranking data each frame. Once that
 * craft is gone, it adds this object to the canvas's aiplayer and wanjia lists. Registration
 * happens at most once, guarded by das, and then the component disables itself.
 */
using UnityEngine;

public class Gnesuifeiji : MonoBehaviour
{

    public Transform zhegefeiji;
    public UICombat uicam;   
    /// <summary>
    /// Copied each frame from the tracked craft's Mingcishezhi; playerName and playerID are later
    /// handed on to this object's own Mingcishezhi.
    /// </summary>
    public int mingci, mingci2, playerID, huoIndex;
    public string playerName;
    public bool das;
    void Start()
    {
        // Needs a UICombat in the scene; without one, uicam stays null and the registration step
        // throws.
        uicam = FindObjectOfType<UICombat>();
 }
    void Update()
    {
        // Unity's null check treats a destroyed craft as false, so destroying it switches to the
        // registration branch; an unset zhegefeiji does the same.
        if (zhegefeiji)
        {
            transform.position = zhegefeiji.position;//得到号码
            mingci = zhegefeiji.GetComponent<Mingcishezhi>().mingci;
            playerName = zhegefeiji.GetComponent<Mingcishezhi>().playerName;
            mingci2 = zhegefeiji.GetComponent<Mingcishezhi>().mingci2;
            playerID = zhegefeiji.GetComponent<Mingcishezhi>().playerID;
            huoIndex = zhegefeiji.GetComponent<Mingcishezhi>().huoIndex;
        }
        else
        {
            if (!das)
            {
                // The loop breaks once this object fills the first empty slot of aiplayer.
                for (int i = 0; i < 5; i++)
                {
                    if (uicam.aiplayer[i] == null)//加入到ai列表位置
                    {
                        uicam.aiplayer[i] = transform;
                        transform.GetComponent<Mingcishezhi>().enabled = true;
                        GetComponent<Mingcishezhi>().isdead = true;
                        GetComponent<Mingcishezhi>().playerName = playerName;
                        GetComponent<Mingcishezhi>().playerID = playerID;
                        break;
                    }

                }
                // Repeats the fill-the-first-empty-slot step for wanjia. If all five slots of a
                // list are taken, this object is left out of that list, and both loops need each
                // array to have at least five entries.
                for (int i = 0; i < 5; i++)
                {
                    if (uicam.wanjia[i] == null)//加入到玩家列表位置
                    {
                        uicam.wanjia[i] = transform;
                        transform.GetComponent<Mingcishezhi>().enabled = true;
                        GetComponent<Mingcishezhi>().isdead = true;
                        GetComponent<Mingcishezhi>().playerName = playerName;
                        GetComponent<Mingcishezhi>().playerID = playerID;
                        break;
                    }

                }
                // Set before disabling, so registration cannot run again even if the component is
                // re-enabled.
                das = true;
                GetComponent<Gnesuifeiji>().enabled = false;
            }
        }
    }




  
}
