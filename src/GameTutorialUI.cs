/*
 * Drives the start of the tutorial scene. Start finds the menu sound player, the game controller
 * and the player, and disables every AI component found. Startgame plays a sound, marks the game
 * as not over, hides its button and runs a four-step countdown; when it ends, the start UI is
 * hidden and the combat UI and gameTutorialCombat are shown.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using UnityEngine.UI;

public class GameTutorialUI : MonoBehaviour {

    public GameObject gameTutorialCombat;
    public GameObject[] steps;

    public GameObject uIStart;
    public GameObject uIStartGameButton;
    public GameObject uIStartCountDown;
    public GameObject[] uIStartCountDownImage;

    public GameObject uICombat;
    public Text goldText;
    public GameObject goldPos;
    public GameObject goldPrefib;


    private int step = 0;

    public MenuSound menuSound;

    private Gamecontroller gamecontroller;

    private PlayerControl player;
    private AI[] rivals;
    // Use this for initialization
    void Start () {

        menuSound = GameObject.Find("MenuSounds").GetComponent<MenuSound>();
        player = FindObjectOfType(typeof(PlayerControl)) as PlayerControl;
        gamecontroller = GameObject.Find("gamecontroller").GetComponent<Gamecontroller>();

        // FindObjectsOfType returns only active objects, and nothing in this class enables the AI
        // again.
        rivals = FindObjectsOfType(typeof(AI)) as AI[];
        foreach (AI ai in rivals)
        {
            ai.enabled = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    public void Startgame()
    {
        PlayMenuSound(2);
        gamecontroller.isover = false;
        uIStartGameButton.SetActive(false);
        StartCoroutine(nameof(CountDown));
    }
    /// <summary>
    /// The index goes straight to MenuSound.PlaySound, which uses it to pick from its clip array.
    /// </summary>
    public void PlayMenuSound(int i)
    {
        this.menuSound.PlaySound(i);
    }



    IEnumerator CountDown()
    {
        uIStartCountDown.SetActive(true);
        // Requires at least four countdown images; index 3 is the last one shown.
        uIStartCountDownImage[0].SetActive(true);

        // Each image shrinks to zero over 1 second, with InBack first pulling slightly larger,
        // matching the one-second wait before it is hidden.
        uIStartCountDownImage[0].GetComponent<RectTransform>().DOScale(Vector3.zero, 1f).SetEase(Ease.InBack);


        yield return new WaitForSeconds(1);
        uIStartCountDownImage[0].SetActive(false);
        uIStartCountDownImage[1].SetActive(true);


        uIStartCountDownImage[1].GetComponent<RectTransform>().DOScale(Vector3.zero, 1f).SetEase(Ease.InBack);


        yield return new WaitForSeconds(1);
        uIStartCountDownImage[1].SetActive(false);
        uIStartCountDownImage[2].SetActive(true);


        uIStartCountDownImage[2].GetComponent<RectTransform>().DOScale(Vector3.zero, 1f).SetEase(Ease.InBack);


        yield return new WaitForSeconds(1);
        uIStartCountDownImage[2].SetActive(false);
        uIStartCountDownImage[3].SetActive(true);


        uIStartCountDownImage[3].GetComponent<RectTransform>().DOScale(Vector3.zero, 1f).SetEase(Ease.InBack);


        yield return new WaitForSeconds(1);
        uIStartCountDownImage[3].SetActive(false);
        uIStart.SetActive(false);
        uICombat.SetActive(true);
        gameTutorialCombat.SetActive(true);
    }
}
