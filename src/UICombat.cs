/*
 * Runs one race screen: it spawns the player and four AI racers, picks their names, and plays a
 * four-beat countdown before it enables the racers or opens the tutorial. Each frame it updates
 * the speed and score text, the combo multiplier and the live ranking. Pickups add to the combo,
 * the coins and the score. At the end it pays out coins and the wager once, into the saved "_gold"
 * total, and animates the results. The PlayerPrefs key "GameTutorial" decides the spawn positions,
 * whether the race starts by itself, and whether the tutorial panels run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UICombat : MonoBehaviour
{
	private void Awake()
	{
		// Awake fills aiplayer, so Start and every later method can index slot 0 as the player and
		// slots 1 to 4 as AI.
		this.gamecontroller = GameObject.Find("gamecontroller").GetComponent<Gamecontroller>();
		this.StartLaodPlayer();
		// A value of 0 spawns the AI far up the track (z from 50 to 125); any other value spawns
		// them just behind the origin.
		if (PlayerPrefs.GetInt("GameTutorial") == 0)
		{
			this.StartLaodPlayerAI(new Vector3(9.3f, 0f, 100f), 1);
			this.StartLaodPlayerAI(new Vector3(7.7f, 0f, 50f), 2);
			this.StartLaodPlayerAI(new Vector3(-8.59f, 0f, 75f), 3);
			this.StartLaodPlayerAI(new Vector3(-6.1f, 0f, 125f), 4);
		}
		else
		{
			this.StartLaodPlayerAI(new Vector3(4f, 0f, -9f), 1);
			this.StartLaodPlayerAI(new Vector3(2f, 0f, -7.5f), 2);
			this.StartLaodPlayerAI(new Vector3(-4f, 0f, -8.5f), 3);
			this.StartLaodPlayerAI(new Vector3(-2f, 0f, -7f), 4);
		}
	}

	private void StartLaodPlayer()
	{
		// Reading .asset right after LoadAsync makes the load complete at once, so this path is
		// effectively synchronous.
		GameObject playerObject = Instantiate(Resources.LoadAsync("scene/Player").asset) as GameObject;
		this.aiplayer[0] = playerObject.transform;
		playerObject.name = "Player";
		// Links the player and jineng both ways, and gives the player this UICombat, before any
		// Start runs.
		this.jineng.player = playerObject.GetComponent<PlayerControl>();
		playerObject.GetComponent<PlayerControl>().jineng = this.jineng;
		playerObject.GetComponent<PlayerControl>().uICombat = GetComponent<UICombat>();
		Resources.UnloadUnusedAssets();
	}

	private void StartLaodPlayerAI(Vector3 ve3, int val)
	{
		GameObject aiObject = Instantiate(Resources.LoadAsync("scene/PlayerAI").asset) as GameObject;
		aiObject.transform.position = ve3;
		aiObject.GetComponent<AI>().aiid = val;
		this.aiplayer[val] = aiObject.transform;
		if (val == 1)
		{
			aiObject.name = "PlayerAI";
		}
		else
		{
			// Ids 2, 3 and 4 become "PlayerAI (1)", "(2)" and "(3)"; id 1 keeps the plain name.
			aiObject.name = "PlayerAI (" + (val - 1) + ")";
		}
		Resources.UnloadUnusedAssets();
	}

	private void Start()
	{
		this.texiaodaoshu.position = new Vector3(this.aiplayer[0].position.x, this.texiaodaoshu.position.y, this.texiaodaoshu.position.z);
		if (PlayerPrefs.GetString("YUYANNAGE").Equals("ZH"))
		{
			// Each AI slot has its own four-name list, and Random.Range(0, 4) returns an index
			// from 0 to 3, so every list needs at least four entries.
			this.aiplayer[1].GetComponent<Mingcishezhi>().playerName = this.name1[UnityEngine.Random.Range(0, 4)];
			this.aiplayer[2].GetComponent<Mingcishezhi>().playerName = this.name2[UnityEngine.Random.Range(0, 4)];
			this.aiplayer[3].GetComponent<Mingcishezhi>().playerName = this.name3[UnityEngine.Random.Range(0, 4)];
			this.aiplayer[4].GetComponent<Mingcishezhi>().playerName = this.name4[UnityEngine.Random.Range(0, 4)];
		}
		else
		{
			this.aiplayer[1].GetComponent<Mingcishezhi>().playerName = this.name11[UnityEngine.Random.Range(0, 4)];
			this.aiplayer[2].GetComponent<Mingcishezhi>().playerName = this.name22[UnityEngine.Random.Range(0, 4)];
			this.aiplayer[3].GetComponent<Mingcishezhi>().playerName = this.name33[UnityEngine.Random.Range(0, 4)];
			this.aiplayer[4].GetComponent<Mingcishezhi>().playerName = this.name44[UnityEngine.Random.Range(0, 4)];
		}
		this.player = this.aiplayer[0].GetComponent<PlayerControl>();
		// The starting z, stored as a whole number; the score counts distance from this point.
		this.playerZzhouchu = (int)this.player.transform.position.z;
		// The player stays disabled until the countdown or the tutorial enables it.
		this.player.enabled = false;
		this.zantingbutn.SetActive(true);
		this.Netzanting.SetActive(false);
		UICombat.instance = this;
		this.menuSound = GameObject.Find("MenuSounds").GetComponent<MenuSound>();
		this.rivals = FindObjectsOfType(typeof(AI)) as AI[];
		this.uIStartGold.text = "" + PlayerPrefs.GetInt("_gold");
		if (PlayerPrefs.GetInt("GameTutorial") == 0)
		{
			this.uIStartGambleGold.SetActive(false);
		}
		// In this mode nothing waits for a button: the race starts by itself two seconds later.
		// Otherwise Startgame must be called from elsewhere, such as NetstartGame.
		if (PlayerPrefs.GetInt("GameTutorial") == 0)
		{
			PlayerPrefs.SetInt("jiaochengjindu", 0);
			Invoke("Startgame", 2f);
		}
	}

	private void Update()
	{
		if (!this.gamecontroller.isover)
		{
			// Random.Range with ints excludes the upper bound, so these fake hundredths run from
			// 10 to 98 and drop to 0 once the game is over.
			this.suijishu = UnityEngine.Random.Range(10, 99);
		}
		else
		{
			this.suijishu = 0;
		}
		if (this.iskaishi)
		{
			if (this.player.iskaishijiasu)
			{
				// Example: a speed of 4 with suijishu 57 shows "120.57KM/H"; only the whole part
				// of speed × 30 is real.
				this.speedText.text = (this.player.jiasudu * 30f).ToString("0.") + "." + this.suijishu.ToString("00") + "KM/H";
			}
			else
			{
				this.speedText.text = (this.player.playerspeed * 30f).ToString("0.") + "." + this.suijishu.ToString("00") + "KM/H";
			}
		}
		// Combo multiplier: 0 to 9 hits give ×1, 10 to 29 give ×2, and 30 or more give ×3.
		// chidaoju applies it to each pickup.
		if (this.lianjicishu < 10)
		{
			this.defenbeishu = 1;
		}
		else if (this.lianjicishu >= 10 && this.lianjicishu < 30)
		{
			this.defenbeishu = 2;
		}
		else
		{
			this.defenbeishu = 3;
		}
		try
		{
			// Score is whole units travelled since the start plus playerScore. Example: start z 0,
			// current z 250, bonus 40 gives 290.
			this.playerScoreText.text = Language.Get("Score") + ((int)this.player.transform.position.z - this.playerZzhouchu + this.playerScore);
		}
		catch
		{
		}
		if (!this.gamecontroller.gameFinsh)
		{
			// Ranking is re-sorted every frame until gameFinsh is set, which freezes the final
			// places.
			this.Paixu();
		}
	}

	public void Startgame()
	{
		this.gamecontroller.isover = false;
		this.uIStartGambleGold.SetActive(false);
		this.uIStartCountDown.SetActive(true);
		// Mingci must run before the countdown, so the ranking UI and each racer's playerID and
		// mingci2 are set from the starting positions.
		this.Mingci();
		StartCoroutine("CountDown");
		ADController.instence.floatAD();
		int levelNum = PlayerPrefs.GetInt("LevelNum");
		ADController.instence.Maidian("level_begin", "" + levelNum, "");
	}

	public void NetstartGame()
	{
		this.Netzanting.SetActive(false);
		this.netzantingUI.SetActive(false);
		Invoke("Startgame", 1f);
	}

	private IEnumerator CountDown()
	{
		// iskaishi stays false during the countdown, so Update leaves the speed text alone until
		// it ends.
		this.iskaishi = false;
		yield return new WaitForSeconds(1f);
		this.texiaodaoshu.gameObject.SetActive(true);
		// Each of the four beats shows one image and shrinks it to zero over 1 s with an InBack
		// ease.
		this.uIStartCountDownImage[0].SetActive(true);
		Tweener tweenss = this.uIStartCountDownImage[0].GetComponent<RectTransform>().DOScale(Vector3.zero, 1f);
		this.menuSound.PlaySound(4);
		tweenss.SetEase(Ease.InBack);
		yield return new WaitForSeconds(1f);
		this.uIStartCountDownImage[0].SetActive(false);
		this.uIStartCountDownImage[1].SetActive(true);
		// Turning texiaodaoshu off and on again makes its components get OnDisable and OnEnable on
		// every beat.
		this.texiaodaoshu.gameObject.SetActive(false);
		this.texiaodaoshu.gameObject.SetActive(true);
		tweenss = this.uIStartCountDownImage[1].GetComponent<RectTransform>().DOScale(Vector3.zero, 1f);
		this.menuSound.PlaySound(4);
		tweenss.SetEase(Ease.InBack);
		yield return new WaitForSeconds(1f);
		this.uIStartCountDownImage[1].SetActive(false);
		this.uIStartCountDownImage[2].SetActive(true);
		this.texiaodaoshu.gameObject.SetActive(false);
		this.texiaodaoshu.gameObject.SetActive(true);
		tweenss = this.uIStartCountDownImage[2].GetComponent<RectTransform>().DOScale(Vector3.zero, 1f);
		this.menuSound.PlaySound(4);
		tweenss.SetEase(Ease.InBack);
		yield return new WaitForSeconds(1f);
		this.uIStartCountDownImage[2].SetActive(false);
		this.uIStartCountDownImage[3].SetActive(true);
		// The final beat enlarges texiaodaoshu and plays sound 5 instead of 4.
		this.texiaodaoshu.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		this.texiaodaoshu.gameObject.SetActive(false);
		this.texiaodaoshu.gameObject.SetActive(true);
		tweenss = this.uIStartCountDownImage[3].GetComponent<RectTransform>().DOScale(Vector3.zero, 1f);
		this.menuSound.PlaySound(5);
		tweenss.SetEase(Ease.InBack);
		yield return new WaitForSeconds(1f);
		this.uIStartCountDownImage[3].SetActive(false);
		this.uIStart.SetActive(false);
		this.uICombat.SetActive(true);
		GameObject.Find("BG_Audio").GetComponent<Musicjiaoben>().Bofangbeijing(1);
		// A value of 1 starts the race at once. Any other value shows the tutorial, and the racers
		// stay disabled until ButtonGameTutorialContinue reaches step 2.
		if (PlayerPrefs.GetInt("GameTutorial") == 1)
		{
			this.player.enabled = true;
			this.player.playerspeed = this.player.initialPlayerSpeed;
			foreach (AI ai in FindObjectsOfType(typeof(AI)) as AI[])
			{
				ai.enabled = true;
			}
		}
		else
		{
			this.gameTutorialCombat.SetActive(true);
		}
		this.iskaishi = true;
		ADController.instence.hidefloatAD();
	}

	public void ButtonGameTutorialContinue()
	{
		// The step advances by one per press and is saved to "jiaochengjindu". Steps 0 and 1 move
		// through panels 0 to 2, and step 2 hides panel 2 and starts the race. Steps 3 to 12 then
		// show and hide panels 3 to 7 in turn, so gameTutorialCombatSteps needs at least eight
		// entries. After step 12 a press changes nothing but still saves the step.
		switch (this.step)
		{
		case 0:
			this.gameTutorialCombatSteps[this.step].SetActive(false);
			this.step++;
			this.gameTutorialCombatSteps[this.step].SetActive(true);
			break;
		case 1:
			this.gameTutorialCombatSteps[this.step].SetActive(false);
			this.step++;
			this.gameTutorialCombatSteps[this.step].SetActive(true);
			break;
		case 2:
			this.gameTutorialCombatSteps[this.step].SetActive(false);
			this.step++;
			this.player.enabled = true;
			this.player.playerspeed = this.player.initialPlayerSpeed;
			foreach (AI ai in this.rivals)
			{
				ai.enabled = true;
			}
			break;
		case 3:
			// From here on, each panel index is step minus an offset that grows by one every two
			// steps; for example, step 7 shows panel 5 and step 8 hides it.
			this.gameTutorialCombatSteps[this.step].SetActive(true);
			this.step++;
			break;
		case 4:
			this.gameTutorialCombatSteps[this.step - 1].SetActive(false);
			this.step++;
			break;
		case 5:
			this.gameTutorialCombatSteps[this.step - 1].SetActive(true);
			this.step++;
			break;
		case 6:
			this.gameTutorialCombatSteps[this.step - 2].SetActive(false);
			this.step++;
			break;
		case 7:
			this.gameTutorialCombatSteps[this.step - 2].SetActive(true);
			this.step++;
			break;
		case 8:
			this.gameTutorialCombatSteps[this.step - 3].SetActive(false);
			this.step++;
			break;
		case 9:
			this.gameTutorialCombatSteps[this.step - 3].SetActive(true);
			this.step++;
			break;
		case 10:
			this.gameTutorialCombatSteps[this.step - 4].SetActive(false);
			this.step++;
			break;
		case 11:
			this.gameTutorialCombatSteps[this.step - 4].SetActive(true);
			this.step++;
			break;
		case 12:
			this.gameTutorialCombatSteps[this.step - 5].SetActive(false);
			// The final step re-enables the player and all cached rivals, but unlike step 2 it
			// keeps the player's current speed.
			this.player.enabled = true;
			foreach (AI ai in this.rivals)
			{
				ai.enabled = true;
			}
			this.step++;
			ADController.instence.Maidian("tutorial_end", "", "");
			break;
		}
		PlayerPrefs.SetInt("jiaochengjindu", this.step);
	}

	public void UIStartGambleGoldButton(int i)
	{
		// Case 0, or any unlisted i, leaves the wager at 0.
		int wager = 0;
		switch (i)
		{
		case 0:
			wager = 0;
			break;
		case 1:
			this.GambleGoldbutton1.text = this.GambleGoldMoney1.ToString();
			wager = this.GambleGoldMoney1;
			// The rewards shown are 3×, 2× and 1× the wager, matching GambleEnd's payouts for
			// first, second and third; a 100 wager shows 300, 200 and 100. Only option 1 updates
			// these texts.
			this.jiangli1.text = Language.Get("JIANGLIJINBI1") + wager * 3;
			this.jiangli2.text = Language.Get("JIANGLIJINBI2") + wager * 2;
			this.jiangli3.text = Language.Get("JIANGLIJINBI3") + wager;
			break;
		case 2:
			this.GambleGoldbutton2.text = this.GambleGoldMoney2.ToString();
			wager = this.GambleGoldMoney2;
			break;
		case 3:
			this.GambleGoldbutton3.text = this.GambleGoldMoney3.ToString();
			wager = this.GambleGoldMoney3;
			break;
		}
		// Only a negative saved balance brings up the not-enough-gold panel; the wager itself is
		// never compared with the balance here.
		if (PlayerPrefs.GetInt("_gold") < 0)
		{
			this.uIStartGoldInadequate.SetActive(true);
		}
		else
		{
			this.gambleGold = wager;
			this.GambleGold.text = "" + this.gambleGold;
		}
	}

	public void UIStartGambleInadequateBack()
	{
		this.uIStartGoldInadequate.SetActive(false);
	}

	public void UICombatPauseButton()
	{
		this.uICombat.SetActive(false);
		this.uIPause.SetActive(true);
		// Disables every racer's PlayerControl and AI. Slot 0 has only PlayerControl and the
		// others have AI, so each check matches one of them. UIPauseContinueButton reverses this.
		foreach (Transform racer in this.aiplayer)
		{
			if (racer.gameObject.GetComponent<PlayerControl>())
			{
				racer.gameObject.GetComponent<PlayerControl>().enabled = false;
			}
			if (racer.gameObject.GetComponent<AI>())
			{
				racer.gameObject.GetComponent<AI>().enabled = false;
			}
		}
	}

	public void UInetCombatPauseButton()
	{
		this.Netzanting.SetActive(false);
		this.netzantingUI.SetActive(false);
	}

	public void JixuNetGameUI()
	{
		this.Netzanting.SetActive(false);
		this.netzantingUI.SetActive(false);
	}

	public void SlowDown()
	{
		StartCoroutine(this.SlowDown_());
	}

	public void SlowDownButtonUp()
	{
		// The normal speed comes back only when neither DaojuTrue nor SpeedUpFlage is set, so an
		// active boost keeps its speed on release.
		if (!this.player.DaojuTrue && !this.player.SpeedUpFlage)
		{
			this.player.playerspeed = this.player.initialPlayerSpeed;
		}
	}

	public void SlowDownButtonDown()
	{
		if (!this.player.DaojuTrue)
		{
			// ColseSpeed runs first, then the speed is set to 10 below normal, so pressing from a
			// boosted speed still lands at initial minus 10.
			this.player.ColseSpeed();
			this.player.playerspeed = this.player.initialPlayerSpeed;
			this.player.playerspeed -= 10f;
		}
	}

	private IEnumerator SlowDown_()
	{
		if (this.player.playerspeed > 0f)
		{
			// The loop finishes within one frame and lowers the speed in whole steps to no more
			// than 10 below normal. Example: initial 30 and current 30 give 20, and after 2 s the
			// speed goes back to 30.
			while (this.player.playerspeed > this.player.initialPlayerSpeed - 10f)
			{
				this.player.playerspeed -= 1f;
			}
			yield return new WaitForSeconds(2f);
			this.player.playerspeed = this.player.initialPlayerSpeed;
		}
	}

	private void Mingci()
	{
		// The Contains check lets this run more than once without adding any racer twice.
		foreach (Transform racer in this.aiplayer)
		{
			if (!this.wanjia.Contains(racer))
			{
				this.wanjia.Add(racer);
			}
		}
		if (!this.gamecontroller.gameFinsh)
		{
			this.Paixu();
		}
		// This assumes wanjia holds at least five racers. After Paixu, each racer's mingci is its
		// place, so each rank entry moves to the slot for that place.
		for (int i = 0; i < 5; i++)
		{
			this.mingciUI[this.wanjia[i].GetComponent<Mingcishezhi>().mingci].position = this.mingciPos[i].position;
			this.mingciUI[this.wanjia[i].GetComponent<Mingcishezhi>().mingci].Find("Text").GetComponent<Text>().text = this.wanjia[i].GetComponent<Mingcishezhi>().playerName;
			// Only racers on layer 8 get the Image child of their rank entry switched on.
			if (this.wanjia[i].gameObject.layer == 8)
			{
				this.mingciUI[this.wanjia[i].GetComponent<Mingcishezhi>().mingci].Find("Image").gameObject.SetActive(true);
			}
			// mingci2 keeps the starting place, and playerID the start-order index, after later
			// sorts change mingci.
			this.wanjia[i].GetComponent<Mingcishezhi>().mingci2 = this.wanjia[i].GetComponent<Mingcishezhi>().mingci;
			this.wanjia[i].GetComponent<Mingcishezhi>().playerID = i;
		}
	}

	private void Paixu()
	{
		// Sorts by z in descending order, so the racer furthest up the track comes first. When a
		// null entry is compared, it is ordered first.
		this.wanjia.Sort(delegate(Transform a, Transform b)
		{
			if (a == null)
			{
				return -1;
			}
			if (b == null)
			{
				return 1;
			}
			return b.position.z.CompareTo(a.position.z);
		});
		for (int i = 0; i < this.wanjia.Count; i++)
		{
			try
			{
				// Writes the sorted index as the place (0 is first). Numbering stops at the first
				// entry that throws, for example one with no Mingcishezhi.
				this.wanjia[i].GetComponent<Mingcishezhi>().mingci = i;
			}
			catch
			{
				break;
			}
		}
	}

	private IEnumerator Lianjixiaoguo()
	{
		// Each restart resets the fade and the combo label to full opacity, so every hit within
		// the window adds to the count.
		this.shijian = 1f;
		this.ComboText.color = new Color(1f, 1f, 1f, 1f);
		this.lianjicishu++;
		this.ComboText.text = "X " + this.lianjicishu;
		this.ComboText.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0f);
		this.ComboText.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.2f);
		yield return new WaitForSeconds(0.2f);
		this.ComboText.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		while (this.shijian > 0f)
		{
			// Alpha falls by 0.2 per second, so the combo lasts about 5 s after the last hit
			// before it resets to 0.
			this.shijian -= Time.deltaTime * 0.2f;
			this.ComboText.color = new Color(1f, 1f, 1f, this.shijian);
			yield return 1;
		}
		this.lianjicishu = 0;
	}

	public void Lianjicishuchuan()
	{
		// StopCoroutine by name only stops coroutines started by name, which is why the combo is
		// always started with a string.
		StopCoroutine("Lianjixiaoguo");
		StartCoroutine("Lianjixiaoguo");
	}

	public void zengjiajinbi()
	{
		StopCoroutine("Lianjixiaoguo");
		StartCoroutine("Lianjixiaoguo");
		StartCoroutine("jinbixiaoguo");
	}

	private IEnumerator jinbixiaoguo()
	{
		// The coin starts at the screen centre and flies to goldPos over 0.5 s. It is counted only
		// after it is destroyed, so coins still in flight are not counted yet.
		GameObject jb = Instantiate(this.goldPrefib, new Vector2(Screen.width / 2f, Screen.height / 2f), Quaternion.identity);
		jb.transform.parent = this.uICombat.transform;
		jb.transform.DOMove(this.goldPos.transform.position, 0.5f, false);
		jb.transform.DORotate(new Vector3(0f, -180f, 0f), 0.5f, RotateMode.Fast);
		jb.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		Destroy(jb);
		this.gold++;
		// Each coin is also worth 3 base points, scaled by the combo multiplier in chidaoju.
		this.PlayZongFenshu(3);
		this.goldText.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f);
		this.goldText.text = "" + this.gold;
		yield return new WaitForSeconds(0.1f);
		this.goldText.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
	}

	private IEnumerator chidaoju(int jiafen)
	{
		// Example: a 3-point pickup at a combo of 12 (×2) adds 6.
		this.playerScore += jiafen * this.defenbeishu;
		this.playerScoreText.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
		yield return new WaitForSeconds(0.2f);
		this.playerScoreText.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
	}

	public void PlayZongFenshu(int fenshu)
	{
		StartCoroutine(this.chidaoju(fenshu));
	}

	public void UIPauseBackMainUIButton()
	{
		this.uIPause.SetActive(false);
		this.uI10LoadScene.SetActive(true);
		StartCoroutine("StartLoad");
	}

	public void UIPauseContinueButton()
	{
		this.uIPause.SetActive(false);
		this.uICombat.SetActive(true);
		foreach (Transform racer in this.aiplayer)
		{
			if (racer.gameObject.GetComponent<PlayerControl>())
			{
				racer.gameObject.GetComponent<PlayerControl>().enabled = true;
			}
			if (racer.gameObject.GetComponent<AI>())
			{
				racer.gameObject.GetComponent<AI>().enabled = true;
			}
		}
	}

	public void UIPauseResetButton()
	{
		// Saves the current scene name in LevelNameScene, then goes through the Loading scene, so
		// the race is reloaded.
		PlayerPrefs.SetString("LevelNameScene", SceneManager.GetActiveScene().name);
		SceneManager.LoadScene("Loading");
	}

	public void UIPauseSilenceButton()
	{
		// Mute toggles on AudioListener.volume: at exactly 1 it goes to 0 and saves 0; otherwise
		// it goes to 1 and saves 1. Both branches behave the same; the outer one only writes the
		// key first.
		if (PlayerPrefs.HasKey("soundOff"))
		{
			if (AudioListener.volume == 1f)
			{
				AudioListener.volume = 0f;
				PlayerPrefs.SetInt("soundOff", 0);
				this.uIPauseSilenceButton.image.sprite = this.uIPauseSilenceButtonOff;
			}
			else
			{
				AudioListener.volume = 1f;
				PlayerPrefs.SetInt("soundOff", 1);
				this.uIPauseSilenceButton.image.sprite = this.uIPauseSilenceButtonOn;
			}
		}
		else
		{
			PlayerPrefs.SetInt("soundOff", 1);
			if (AudioListener.volume == 1f)
			{
				AudioListener.volume = 0f;
				PlayerPrefs.SetInt("soundOff", 0);
				this.uIPauseSilenceButton.image.sprite = this.uIPauseSilenceButtonOff;
			}
			else
			{
				AudioListener.volume = 1f;
				PlayerPrefs.SetInt("soundOff", 1);
				this.uIPauseSilenceButton.image.sprite = this.uIPauseSilenceButtonOn;
			}
		}
	}

	public void UIFinishContinueButton()
	{
		this.uIFinish.SetActive(false);
		this.uI10LoadScene.SetActive(true);
		StartCoroutine("StartLoad");
	}

	private IEnumerator StartLoad()
	{
		// Switches the music with track 0, which the countdown changes to track 1, then routes
		// through Loading to MainUI.
		GameObject.Find("BG_Audio").GetComponent<Musicjiaoben>().Bofangbeijing(0);
		PlayerPrefs.SetString("LevelNameScene", "MainUI");
		SceneManager.LoadScene("Loading");
		yield return new WaitForSeconds(0.1f);
	}

	private void SetLoadingPercentage(float t)
	{
		// t is a percentage: 50 gives a fill of 0.5.
		this.jindutiaoima.fillAmount = t * 0.01f;
	}

	public void UIFinishResetButton()
	{
		// The race coins and wager are paid into "_gold" once: GambleEnd does nothing when the
		// results have already settled them.
		this.GambleEnd();
		PlayerPrefs.SetString("LevelNameScene", SceneManager.GetActiveScene().name);
		SceneManager.LoadScene("Loading");
	}

	public void UIFinish()
	{
		if (PlayerPrefs.GetString("YUYANNAGE").Equals("ZH"))
		{
			// The place shown is mingci + 1, since places count from 0.
			this.mingcitex.text = "第" + (this.player.GetComponent<Mingcishezhi>().mingci + 1) + "名";
		}
		else
		{
			switch (this.player.GetComponent<Mingcishezhi>().mingci)
			{
			case 0:
				this.mingcitex.text = "First";
				break;
			case 1:
				this.mingcitex.text = "Second";
				break;
			case 2:
				this.mingcitex.text = "Third";
				break;
			case 3:
				this.mingcitex.text = "Fourth";
				break;
			case 4:
				this.mingcitex.text = "Fifth";
				break;
			}
		}
		// A loss sets the wager to 0 before jieshupaimingzong calls GambleEnd, so only coins
		// picked up are paid.
		if (this.gamecontroller.gameFinsh)
		{
			this.TextFinsh.text = Language.Get("Succeed");
		}
		else
		{
			this.TextFinsh.text = Language.Get("Defeated");
			this.gambleGold = 0;
		}
		StartCoroutine("jieshupaimingzong");
	}

	private IEnumerator jieshupaiming(Text tex)
	{
		tex.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
		yield return new WaitForSeconds(0.2f);
		tex.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
	}

	/// <summary>
	/// Counts the text up from 0 to value over 0.4 s.
	/// </summary>
	private IEnumerator jieshupaiming2(Text tex, int value)
	{
		float times = 0.4f;
		this.menuSound.PlaySound(8);
		while (times > 0f)
		{
			times -= Time.deltaTime;
			// Lerp clamps its factor, so the last frame, with times at or below 0, shows the exact
			// value.
			tex.text = Mathf.Lerp(value, 0f, times / 0.4f).ToString("0");
			yield return 1;
		}
	}

	private IEnumerator jieshupaimingzong()
	{
		// GambleEnd runs before any value is shown, so the wager figure below is the payout after
		// its multiplier. A loss adds 2 s before the results sound.
		if (this.gamecontroller.gameFinsh)
		{
			this.GambleEnd();
			yield return new WaitForSeconds(0f);
			this.menuSound.PlaySound(9);
		}
		else
		{
			this.GambleEnd();
			yield return new WaitForSeconds(2f);
			this.menuSound.PlaySound(9);
		}
		this.uICombat.SetActive(false);
		this.uIFinish.SetActive(true);
		// After 2 s, score, coins and wager winnings count up one after another, 0.6 s apart; then
		// wanchengBtn appears.
		yield return new WaitForSeconds(2f);
		StartCoroutine("jieshupaiming", this.uIFinishgrade);
		StartCoroutine(this.jieshupaiming2(this.uIFinishgrade, (int)this.player.transform.position.z - this.playerZzhouchu + this.playerScore));
		yield return new WaitForSeconds(0.6f);
		StartCoroutine("jieshupaiming", this.uIFinishgold);
		StartCoroutine(this.jieshupaiming2(this.uIFinishgold, this.gold));
		yield return new WaitForSeconds(0.6f);
		StartCoroutine("jieshupaiming", this.uIFinishgoldJL);
		StartCoroutine(this.jieshupaiming2(this.uIFinishgoldJL, this.gambleGold));
		yield return new WaitForSeconds(0.6f);
		this.wanchengBtn.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		this.menuSound.PlaySound(11);
		ADController.instence.Maidian("level_reward", "Get gold:" + this.gold + "--Get gambleGold" + this.gambleGold, "");
	}

	public void TimeStop()
	{
	}

	public void PlayMenuSound(int i)
	{
		this.menuSound.PlaySound(i);
	}

	public void GambleEnd()
	{
		// gambleEndFlage makes the payout one-time. First place triples the wager, second doubles
		// it, third keeps it and any lower place loses it. Example: a 100 wager, second place and
		// 15 coins add 215 to "_gold".
		if (this.gambleEndFlage)
		{
			switch (this.player.GetComponent<Mingcishezhi>().mingci)
			{
			case 0:
				this.gambleGold *= 3;
				break;
			case 1:
				this.gambleGold *= 2;
				break;
			case 2:
				break;
			default:
				this.gambleGold = 0;
				break;
			}
			this.gambleEndFlage = false;
			int totalGold = PlayerPrefs.GetInt("_gold");
			totalGold = totalGold + this.gambleGold + this.gold;
			PlayerPrefs.SetInt("_gold", totalGold);
		}
	}

	public GameObject uIStart;

	public GameObject uIStartGambleGold;

	public GameObject uIStartCountDown;

	public GameObject uIStartButton;

	public GameObject[] uIStartCountDownImage;

	public GameObject gameTutorialCombat;

	public GameObject[] gameTutorialCombatSteps;

	public GameObject uIStartGoldInadequate;

	public Text uIStartGold;

	public Text GambleGold;

	public Text GambleGoldbutton1;

	public Text GambleGoldbutton2;

	public Text GambleGoldbutton3;

	public int GambleGoldMoney1;

	public int GambleGoldMoney2;

	public int GambleGoldMoney3;

	public GameObject uICombat;

	public Jinengrang jineng;

	public Text speedText;

	public Text playerScoreText;

	public Text goldText;

	public GameObject goldPos;

	public GameObject goldPrefib;

	public Text ComboText;

	/// <summary>
	/// Slot 0 is the player and slots 1 to 4 are AI, filled in Awake; it must have five entries.
	/// </summary>
	public Transform[] aiplayer;

	public Transform[] mingciUI;

	public Transform[] mingciPos;

	/// <summary>
	/// Racers sorted by z each frame; Mingci fills it from aiplayer.
	/// </summary>
	public List<Transform> wanjia;

	public GameObject uIPause;

	public GameObject uIFinish;

	public Text uIFinishgold;

	public Text uIFinishgoldJL;

	public Text uIFinishgrade;

	public Text TextFinsh;

	public GameObject start1;

	public GameObject start2;

	public GameObject start3;

	public GameObject Netzanting;

	public Button uIPauseSilenceButton;

	public Sprite uIPauseSilenceButtonOn;

	public Sprite uIPauseSilenceButtonOff;

	public GameObject uI10LoadScene;

	public MenuSound menuSound;

	private PlayerControl player;

	private Gamecontroller gamecontroller;

	private AI[] rivals;

	public int lianjicishu;

	public int gold;

	public int playerScore;

	public int playerScoreProps;

	public int playerScoreSpeed;

	/// <summary>
	/// Starting z of the player, taken from its position in Start, subtracted from its current z to
	/// get distance.
	/// </summary>
	private int playerZzhouchu;

	/// <summary>
	/// Set from the chosen wager, set to 0 on a loss, then multiplied by GambleEnd.
	/// </summary>
	private int gambleGold;

	public static UICombat instance;

	public Transform texiaodaoshu;

	public Vector2 dsa;

	public GameObject zantingbutn;

	public bool iskaishi;

	public Text jiangli1;

	public Text jiangli2;

	public Text jiangli3;

	public GameObject netzantingUI;

	public Image jindutiaoima;

	public Text mingcitex;

	private int jiangjin;

	private int suijishu;

	/// <summary>
	/// Each of these lists needs at least four names for Start's Random.Range(0, 4).
	/// </summary>
	private string[] name1 = new string[]
	{
		"小旋风阿蛮",
		"星际穿越者",
		"真话冒险",
		"醉生梦死"
	};

	private string[] name2 = new string[]
	{
		"勇闯天际",
		"破晓随风",
		"流浪先锋",
		"星际拾荒者"
	};

	private string[] name3 = new string[]
	{
		"风雨同舟",
		"流浪的地球",
		"打不着我",
		"春风得意"
	};

	private string[] name4 = new string[]
	{
		"沦落为神",
		"专打第一",
		"我是传奇",
		"第一就是靶子"
	};

	private string[] name11 = new string[]
	{
		"Pitiless",
		"Memorial",
		"Special",
		"Garbage"
	};

	private string[] name22 = new string[]
	{
		"Hickey",
		"Miracle",
		"Dazzling",
		"Indulge"
	};

	private string[] name33 = new string[]
	{
		"Unique",
		"Allure Love",
		"Absurd",
		"Miracle"
	};

	private string[] name44 = new string[]
	{
		"Suffocate",
		"Despair",
		"Phantom",
		"Insane"
	};

	public GameObject wanchengBtn;

	/// <summary>
	/// Combo fade value, from 1 down to 0; it is used as the alpha of ComboText.
	/// </summary>
	private float shijian = 1f;

	/// <summary>
	/// Starts true and is cleared by the first GambleEnd, so later calls do not pay again.
	/// </summary>
	private bool gambleEndFlage = true;

	/// <summary>
	/// Combo multiplier (1 to 3), recomputed in Update from lianjicishu.
	/// </summary>
	private int defenbeishu = 1;

	/// <summary>
	/// Tutorial progress. ButtonGameTutorialContinue raises it by one per press and saves it to
	/// "jiaochengjindu".
	/// </summary>
	private int step;
}
