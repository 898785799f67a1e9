/*
 * Runs a Unity main menu scene as a singleton MonoBehaviour whose public handlers, wired to UI
 * buttons, switch panels, cameras and lights, and keep gold, owned ships, ship levels, skins and
 * video reward counters in PlayerPrefs. Start fills in any missing PlayerPrefs keys before
 * anything reads them, then RefreshUnlock builds three preview copies of the ship chosen by
 * airshipNub. Buying a ship, an upgrade or a skin takes two steps: a button handler checks gold
 * and records MoneyMode and the price, then UI9ShipConfirmButton deducts the gold and writes the
 * new state. The anjianbiaoji field records which screen is open, so BackBtnzong can send one back
 * action to the matching handler. Level selection ends in LoadScene, which reads the level XML and
 * switches to the Loading scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UImain : MonoBehaviour
{

	/// <summary>
	/// Set in Awake, so it stays null until this component's Awake has run; other scripts reach the
	/// menu through it.
	/// </summary>
	public static UImain instece;

	//--------------------引导-------------------
	public GameObject mainCamera;
	/// <summary>
	/// Swapped with mainCamera whenever the career map opens or closes, and envLight and envLight2
	/// are toggled in the same pairs, so the two cameras and two lights are never active together
	/// after any of these handlers.
	/// </summary>
	public GameObject shipCamera;
	public GameObject[] mainCameraPatch;
	public GameObject envLight;
	public GameObject envLight2;

	//------------------主界面------------------
	public GameObject uI1main;
	/// <summary>
	/// Filled from the saved NickName in OnEnable and written back by most handlers that leave the
	/// main panel, so edits survive only when the player moves on from it.
	/// </summary>
	public InputField NickName;
	//------------------经典模式------------
	public GameObject uI2CareerMode;
	/// <summary>
	/// Indexed by moveShipPath.thisPosition; the career handlers hide every entry and then show
	/// only the one for the current position.
	/// </summary>
	public GameObject[] uI2LevelExplain;
	//------------------关卡------------
	public GameObject uI7CareerModeChildren;
	/// <summary>
	/// One panel per map position; UI2LevelButton shows only the entry for positions 0 to 9.
	/// </summary>
	public GameObject[] UI7Level;


	//------------------赌博-------------
	public int uI3Mode1GambleMoney = 0;
	public int uI3Mode2GambleMoney = 0;
	public Button uI3Mode1Button;
	public Button uI3Mode2Button;
	//------------------商店-------------
	public GameObject uI4Store;
	//------------------设置------------------
	public GameObject uI5Options;
	/// <summary>
	/// Its sprite is swapped between the Off and On sprites below by UI5OptionsSilenceButton to
	/// match the current volume.
	/// </summary>
	public Button uI5OptionsSilenceButton;
	public Sprite uI5OptionsSilenceButtonOff;
	public Sprite uI5OptionsSilenceButtonOn;
	//------------------飞船------------------
	public GameObject uI6Airship;
	public GameObject uI6Skinme;
	public GameObject uI6AirshipExplain;
	public GameObject uI6Unlock;

	/// <summary>
	/// Prices for the ships at airshipNub 1 through 8; ship 0 needs no price because Start marks it
	/// as owned.
	/// </summary>
	public int ship2Money;
	public int ship3Money;
	public int ship4Money;
	public int ship5Money;
	public int ship6Money;
	public int ship7Money;
	public int ship8Money;
	public int ship9Money;
	/// <summary>
	/// Read with airshipNub as the index, so it needs an entry for every ship index from 0 to 8.
	/// </summary>
	public int[] shipSkinMoney;
	/// <summary>
	/// Captured by UI6UpLevelButton and used later by UI9ShipConfirmButton, so both must stay
	/// unchanged while the confirm dialog is open.
	/// </summary>
	private int shipLevel;
	private int shipUpLevelMoney;

	public GameObject uI6BuyButton;
	public GameObject uI6ChangeButton;
	public GameObject uI6UpLevelButton;
	public GameObject uI6Fulllevel;
	public GameObject uI6BuySkinButton;
	public GameObject uI6SkinmeButton;
	/// <summary>
	/// RefreshUnlock sets the level slider to the ship level, the speed slider to airshipNub plus
	/// that level, and the control slider to airshipNub.
	/// </summary>
	public Slider uI6SliderLevel;
	public Slider uI6SliderSpeed;
	public Slider uI6SliderControl;
	public GameObject uI6ShowShipMoney;

	public GameObject airShip;
	/// <summary>
	/// Parents for the three preview copies that LoadShipModePrefan creates; each copy is placed at
	/// its parent's origin.
	/// </summary>
	public Transform shipmodepraent1;
	public Transform shipmodepraent2;
	public Transform shipmodepraent3;

	//------------------金币不足------------------
	public GameObject uI8GoldDeficit;
	//------------------飞船购买确认------------------
	public GameObject uI9ShipConfirm;
	/// <summary>
	/// The dialog text is built from Language.Get strings around the price; the second button and
	/// the centre position are used only for the notice shown when a skin is asked for on a ship
	/// that is not owned.
	/// </summary>
	public Text uI9ShipConfirmText;
	public GameObject uI9ShipConfirmBackButton;
	public GameObject uI9ShipConfirmButton;
	public GameObject uI9ShipConfirmButton2;
	public GameObject uI9ShipConfirmBackButtonCentrePOS;
	public GameObject uI9ShipConfirmBackButtonLeftPOS;
	//------------------过场动画------------------
	public GameObject uI10LoadScene;
	//------------------新手游戏教程------------------
	public GameObject uI11GameTutorial;

	/// <summary>
	/// Its thisPosition selects which explain panel and which level panel the career handlers show.
	/// </summary>
	public MoveShipPath moveShipPath;

	public Text goldText;
	public MenuSound menuSound;

	/// <summary>
	/// True when the ship screen was opened from the main menu (UI1Airship) and false when it was
	/// opened from level select (UI7LevelButton, NetFeiji); UI6BackButton uses it to choose where
	/// to return.
	/// </summary>
	private bool backToMainUiOrUi7;

	/// <summary>
	/// The price of the ship chosen in UI6BuyButton, deducted only when the purchase is confirmed.
	/// </summary>
	private int shipMoney;

	/// <summary>
	/// Holds "shipMoney", "shipUpdate", "shipSkin" or null; UI9ShipConfirmButton completes only the
	/// purchase it names and then sets it back to null.
	/// </summary>
	private string MoneyMode;

	/// <summary>
	/// The level id passed to UI7LevelButton; UI6ChangeShipButton later stores it as LevelNum and
	/// loads it.
	/// </summary>
	private int loadLevel;


	/// <summary>
	/// Index 0 to 8 of the ship on show. The up and down handlers wrap it around, and it is saved
	/// to PlayerPrefs only when the ship at that index is owned.
	/// </summary>
	int airshipNub;

	public GameObject ui12obj;
	public GameObject ui14obj;//教程
	public GameObject ui15zongobj;

	public Kaishikongzhi kaishikong;

	public LoadSceneNode loadscene;

	public Text jiagetex1;
	public Text jiagetex2;
	public Text jiagetex3;
	public Text jiagetex4;

	public Animator cam;


	public GameObject ui15obj;
	public string _gameVersion = "1";

	public Text feijiname;
	/// <summary>
	/// True while the ship screen was entered from the main menu; in that case RefreshUnlock hides
	/// both the play button and the online button, even for owned ships.
	/// </summary>
	private bool isfeichuanku = false;

	public GameObject NetButtonAir;
	public GameObject Fanhuizhumain;

	public Text voideoText1;
	public Text voideoText2;
	public Text voideoText3;

	public GameObject zudanglibao;

	/// <summary>
	/// Set by UI1OnlineModeButton once the tutorial is done and cleared by UI3BackButton; it
	/// decides whether an owned ship shows NetButtonAir or uI6ChangeButton.
	/// </summary>
	private bool isnet;

	/// <summary>
	/// Saves the anjianbiaoji value while the store is opened from another screen; BackBtnzong
	/// cases 9 and 11 restore it.
	/// </summary>
	private int nage;

	public Image jindutiao;

	/// <summary>
	/// Screen marker from 0 to 11 written by the handlers and read by BackBtnzong and the
	/// gold-deficit handlers; 4 marks the online path.
	/// </summary>
	private int anjianbiaoji = 0;

	public Text yazhuxianshu;

	private GameObject temporaryship;

	/// <summary>
	/// The current preview instances; RefreshUnlock destroys and replaces them on every call, so
	/// any reference held elsewhere goes stale.
	/// </summary>
	public GameObject temporaryship1;
	public GameObject temporaryship2;
	public GameObject temporaryship3;


	void Awake()
    {
		instece = this;
	}

	/// <summary>
	/// Runs once. It sets the gift panel, gold and ship defaults before the panels read
	/// PlayerPrefs, then resets the panels and builds the ship previews.
	/// </summary>
	void Start()
	{
		// The daily gift compares the stored date, as a day number, with today's. The panel is
		// shown when the gift was taken today.
		if (PlayerPrefs.GetInt("meiri") != (int)DateTime.Today.ToOADate())
		{
			zudanglibao.SetActive(false);
        }
        else {
			zudanglibao.SetActive(true);
		}

		// Time.timeScale is global across scenes, so the menu sets it back to normal speed
		// whatever value was set before it loaded.
		Time.timeScale = 1;
		// GameObject.Find returns null when no active object has this name, and the GetComponent
		// call would then throw, so a MenuSounds object must exist in the scene.
		menuSound = GameObject.Find("MenuSounds").GetComponent<MenuSound>();
		// A first launch stores 0 gold so that later reads and additions start from an existing
		// key.
		if (PlayerPrefs.HasKey("_gold"))
		{
			goldText.text = PlayerPrefs.GetInt("_gold").ToString();
		}
		else
		{
			PlayerPrefs.SetInt("_gold", 0);
			goldText.text = PlayerPrefs.GetInt("_gold").ToString();
		}

		if (!PlayerPrefs.HasKey("airshipNub"))
		{
			PlayerPrefs.SetInt("airshipNub", 0);
		}
		airshipNub = PlayerPrefs.GetInt("airshipNub");

		// Seeds ownership for nine ships: ship 0 starts owned (1) and ships 1 to 8 unowned (0).
		// Keys that already exist are left alone, so earlier purchases are kept.
		for (int i = 0; i < 9; i++)
		{
			if (!PlayerPrefs.HasKey("BuyAirShip" + i))
			{
				if (i == 0)
				{
					PlayerPrefs.SetInt("BuyAirShip" + i, 1);
				}
				else
				{
					PlayerPrefs.SetInt("BuyAirShip" + i, 0);
				}
			}
		}

		// Ship levels start at 0; RefreshUnlock and UI6UpLevelButton treat 3 as the highest level.
		for (int i = 0; i < 9; i++)
		{
			if (!PlayerPrefs.HasKey("Ship" + i + "Level"))
			{
				PlayerPrefs.SetInt("Ship" + i + "Level", 0);
			}
		}


		for (int i = 0; i < 9; i++)
		{
			if (!PlayerPrefs.HasKey("Ship" + i + "SkinUnlock"))
			{
				PlayerPrefs.SetInt("Ship" + i + "SkinUnlock", 0);
			}
		}

		// Default level and mission numbers for a first launch; later LevelNum is written by
		// UI6ChangeShipButton and LoadScene.
		if (!PlayerPrefs.HasKey("LevelNum"))
		{
			PlayerPrefs.SetInt("LevelNum", 10);
		}

		if (!PlayerPrefs.HasKey("UIMissionNumber"))
		{
			PlayerPrefs.SetInt("UIMissionNumber", 10);
		}

		if (!PlayerPrefs.HasKey("GameTutorial"))
		{
			PlayerPrefs.SetInt("GameTutorial", 0);
		}

		// Reset on every menu start, unlike the keys above, which are only filled when missing.
		PlayerPrefs.SetInt("OnlineMode", 0);

		mainCamera.SetActive(true);
		shipCamera.SetActive(false);
		ui12obj.SetActive(false);
		uI2CareerMode.SetActive(false);
		uI4Store.SetActive(false);
		uI5Options.SetActive(false);
		uI6Airship.SetActive(false);
		uI7CareerModeChildren.SetActive(false);
		uI8GoldDeficit.SetActive(false);
		uI9ShipConfirm.SetActive(false);
		uI11GameTutorial.SetActive(false);
		// Must run after airshipNub is loaded and the ship keys are seeded, because it reads both
		// to build the previews and set the buttons.
		RefreshUnlock();
	}

	/// <summary>
	/// Hides the ui15obj panel, starts the game through kaishikong and sets the Firstdenglu flag.
	/// </summary>
	public void QuedengOkGame() {
		ui15obj.SetActive(false);
		kaishikong.FirstKaishiGame();
		PlayerPrefs.SetInt("Firstdenglu", 1);
	}

	/// <summary>
	/// Unity calls OnEnable after Awake and before Start, so the nickname field and the video
	/// reward labels are filled before the first frame.
	/// </summary>
	void OnEnable()
	{
		NickName.text = PlayerPrefs.GetString("NickName");
		UpdateVedioText();
	}

	void Update()
	{
		// Escape is handled only while the main panel is active, and GetKeyUp reports each release
		// once, so one press leads to a single ExitGame call.
		if (uI1main.activeSelf)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				ADController.instence.ExitGame();
			}
		}
	}

	public void GoldRefresh()
	{
		goldText.text = PlayerPrefs.GetInt("_gold").ToString();
	}

	/// <summary>
	/// Opens the career map when GameTutorial is 1. Any other value sends the player into the
	/// tutorial path instead, with anjianbiaoji set to 10.
	/// </summary>
	public void UI1CareerModeButton()
	{
        if (PlayerPrefs.GetInt("GameTutorial")==1)
		{
			uI1main.SetActive(false);
			uI2CareerMode.SetActive(true);
			mainCamera.SetActive(false);
			shipCamera.SetActive(true);

			envLight.SetActive(false);
			envLight2.SetActive(true);

			ui12obj.SetActive(true);

			PlayerPrefs.SetString("NickName", NickName.text);
			moveShipPath.MoveToPlanet();
			// thisPosition is read after MoveToPlanet, so the explain panel shown matches the
			// position that call leaves behind.
			foreach (var go in uI2LevelExplain)
			{
				go.SetActive(false);
			}

			uI2LevelExplain[moveShipPath.thisPosition].SetActive(true);
			GoldRefresh();

			anjianbiaoji = 1;

			loadscene.Loadstart2();

			ADController.instence.Maidian("module_check", "", "");
		}
		else {
			Jiaoxuemoshi();
			anjianbiaoji = 10;
        }
		ADController.instence.hidefloatAD();
	}

	/// <summary>
	/// Same camera, light and map setup as the career entry, but it opens ui14obj and does not hide
	/// the other explain panels first.
	/// </summary>
	public void Jiaoxuemoshi() {
		uI1main.SetActive(false);
		ui14obj.SetActive(true);
		mainCamera.SetActive(false);
		shipCamera.SetActive(true);

		loadscene.Loadstart2();

		envLight.SetActive(false);
		envLight2.SetActive(true);

		ui12obj.SetActive(true); 

		PlayerPrefs.SetString("NickName", NickName.text);
		moveShipPath.MoveToPlanet();
		uI2LevelExplain[moveShipPath.thisPosition].SetActive(true);
		GoldRefresh();

		
	}


	public void UI1OnlineModeButton()
	{
		PlayerPrefs.SetString("NickName", NickName.text);
		// Until the tutorial is done, the online button shows the tutorial panel (anjianbiaoji 8);
		// after that it sets isnet, which changes which play button the ship screen offers.
		if (PlayerPrefs.GetInt("GameTutorial") == 0)
		{
			uI1main.SetActive(false);
			ui12obj.SetActive(true);
			uI11GameTutorial.SetActive(true);
			anjianbiaoji = 8;
		}
		else
		{
			uI1main.SetActive(false);
			ui12obj.SetActive(true);

			isnet = true;
			anjianbiaoji = 4;
		}
	}


	public void UI1StoreButton()
	{
		PlayerPrefs.SetString("NickName", NickName.text);
		mainCamera.GetComponent<AnimatorHelper>().Play("flyMainToStore");
		uI1main.SetActive(false);
		ui12obj.SetActive(true);
		uI4Store.SetActive(true);
		GoldRefresh();

		anjianbiaoji = 3;

		ADController.instence.chapingAD(30);

		ADController.instence.Maidian("module_check", "", "");
		ADController.instence.hidefloatAD();
	}

	/// <summary>
	/// Saves the current screen marker in nage before switching to 11, so FanhuizongUI through
	/// BackBtnzong can return to the previous screen.
	/// </summary>
	public void zongshop() {
		nage = anjianbiaoji;
		ui15zongobj.SetActive(false);
		uI4Store.SetActive(true);
		anjianbiaoji = 11;
		ADController.instence.Maidian("module_check", "", "");
	}

	public void FanhuizongUI() {
		ui15zongobj.SetActive(true);
		uI4Store.SetActive(false);
	}

	public void UI1OptionsButton()
	{
		PlayerPrefs.SetString("NickName", NickName.text);
		mainCamera.GetComponent<AnimatorHelper>().Play("flyMainToOptions");
		uI1main.SetActive(false);
		ui12obj.SetActive(true);
		uI5Options.SetActive(true);
		GoldRefresh();

		anjianbiaoji = 5;

		ADController.instence.Maidian("module_check", "", "");
		ADController.instence.hidefloatAD();
	}

	/// <summary>
	/// Sets isfeichuanku and backToMainUiOrUi7 before RefreshUnlock, because RefreshUnlock reads
	/// isfeichuanku to hide both play buttons on this path.
	/// </summary>
	public void UI1Airship()
	{
		isfeichuanku = true;
		PlayerPrefs.SetString("NickName", NickName.text);
		mainCamera.GetComponent<AnimatorHelper>().Play("flyMainToAirShip");
		uI1main.SetActive(false);
		ui12obj.SetActive(true);
		uI6Airship.SetActive(true);
		uI6AirshipExplain.SetActive(true);
		uI6Skinme.SetActive(false);
		airShip.SetActive(true);
		backToMainUiOrUi7 = true;
		airShip.GetComponent<TouchAndRotate>().rotate = true;
		GoldRefresh();
		RefreshUnlock();


		anjianbiaoji = 2;
		ADController.instence.Maidian("module_check", "", "");
		ADController.instence.hidefloatAD();
	}

	/// <summary>
	/// Reverses the career entry: it swaps the cameras and lights back, clears the explain panels
	/// and calls loadscene.destoryLoadstart2 to match the Loadstart2 call made on entry.
	/// </summary>
	public void UI2BackButton()
	{
		uI2CareerMode.SetActive(false);
		StartCoroutine(kaishikong.UImanchuxian());
		ui12obj.SetActive(false);
		for (int i = 0; i < uI2LevelExplain.Length; i++)
		{
			uI2LevelExplain[i].SetActive(false);
		}
		mainCamera.SetActive(true);
		shipCamera.SetActive(false);

		loadscene.destoryLoadstart2();

		envLight.SetActive(true);
		envLight2.SetActive(false);
		GoldRefresh();
	}

	/// <summary>
	/// Same as UI2BackButton, but it also closes the tutorial panel opened by Jiaoxuemoshi.
	/// </summary>
	public void UI14BackButton()
	{
		uI2CareerMode.SetActive(false);
		StartCoroutine(kaishikong.UImanchuxian());
		ui12obj.SetActive(false);
		for (int i = 0; i < uI2LevelExplain.Length; i++)
		{
			uI2LevelExplain[i].SetActive(false);
		}
		mainCamera.SetActive(true);
		shipCamera.SetActive(false);

		loadscene.destoryLoadstart2();

		envLight.SetActive(true);
		envLight2.SetActive(false);
		ui14obj.SetActive(false);
		GoldRefresh();
	}

	public void UI2NextButton()
	{
		for (int i = 0; i < uI2LevelExplain.Length; i++)
		{
			uI2LevelExplain[i].SetActive(false);
		}

		// Every panel is hidden before moving, so only the panel for the new thisPosition is shown
		// afterwards.
		moveShipPath.NextPosition();
		uI2LevelExplain[moveShipPath.thisPosition].SetActive(true);
	}

	public void UI2LastButton()
	{
		for (int i = 0; i < uI2LevelExplain.Length; i++)
		{
			uI2LevelExplain[i].SetActive(false);
		}

		moveShipPath.LastPosition();
		uI2LevelExplain[moveShipPath.thisPosition].SetActive(true);
	}

	public void UI2LevelButton()
	{
		uI2CareerMode.SetActive(false);
		uI7CareerModeChildren.SetActive(true);

		for (int i = 0; i < UI7Level.Length; i++)
		{
			UI7Level[i].SetActive(false);
		}

		// Every case shows the panel at thisPosition, so positions 0 to 9 act the same and any
		// other value leaves all level panels hidden.
		switch (moveShipPath.thisPosition)
		{
			case 0:
				UI7Level[moveShipPath.thisPosition].SetActive(true);
				break;
			case 1:
				UI7Level[moveShipPath.thisPosition].SetActive(true);
				break;
			case 2:
				UI7Level[moveShipPath.thisPosition].SetActive(true);
				break;
			case 3:
				UI7Level[moveShipPath.thisPosition].SetActive(true);
				break;
			case 4:
				UI7Level[moveShipPath.thisPosition].SetActive(true);
				break;
			case 5:
				UI7Level[moveShipPath.thisPosition].SetActive(true);
				break;
			case 6:
				UI7Level[moveShipPath.thisPosition].SetActive(true);
				break;
			case 7:
				UI7Level[moveShipPath.thisPosition].SetActive(true);
				break;
			case 8:
				UI7Level[moveShipPath.thisPosition].SetActive(true);
				break;
			case 9:
				UI7Level[moveShipPath.thisPosition].SetActive(true);
				break;
		}

		// Marks the level panel so a back action returns to the career map, where BackBtnzong sets
		// the marker to 1.
		anjianbiaoji = 6;
		ADController.instence.chapingAD(50);
	}

	public void UI7BackButton()
	{
		for (int i = 0; i < UI7Level.Length; i++)
		{
			UI7Level[i].SetActive(false);
		}

		uI7CareerModeChildren.SetActive(false);
		uI2CareerMode.SetActive(true);

		uI6ChangeButton.SetActive(false);
		NetButtonAir.SetActive(false);
		GoldRefresh();
	}

	/// <summary>
	/// Switches from level select to the ship screen on the main camera, stores the chosen level id
	/// in loadLevel and saves a matching guamlashu number.
	/// </summary>
	public void UI7LevelButton(int i)
	{
		uI7CareerModeChildren.SetActive(false);
		uI6Airship.SetActive(true);
		uI6ChangeButton.SetActive(true);
		NetButtonAir.SetActive(false);
		airShip.SetActive(true);
		backToMainUiOrUi7 = false; //返回飞船界面UI
		mainCamera.SetActive(true);
        shipCamera.SetActive(false);

		loadscene.destoryLoadstart2();

		envLight.SetActive(true);
		envLight2.SetActive(false);
		uI6AirshipExplain.SetActive(true);
		uI6Skinme.SetActive(false);
		PlayerPrefs.SetString("NickName", NickName.text);
		mainCamera.GetComponent<AnimatorHelper>().Play("flyMainToAirShip");
		airShip.GetComponent<TouchAndRotate>().rotate = true;
		GoldRefresh();
		menuSound.PlaySound(2);
		loadLevel = i;

		anjianbiaoji = 7;

		// For ids whose tens digit d is 1 to 5 and whose ones digit u is 0 to 4, guamlashu becomes
		// 5*(d-1)+u+1; for example, 23 gives 5*1+3+1 = 9. Any other id leaves guamlashu unchanged.
		switch (i)
		{
			case 10:
				PlayerPrefs.SetInt("guamlashu", 1);
				break;
			case 11:
				PlayerPrefs.SetInt("guamlashu", 2);
				break;
			case 12:
				PlayerPrefs.SetInt("guamlashu", 3);
				break;
			case 13:
				PlayerPrefs.SetInt("guamlashu", 4);
				break;
			case 14:
				PlayerPrefs.SetInt("guamlashu", 5);
				break;
			case 20:
				PlayerPrefs.SetInt("guamlashu", 6);
				break;
			case 21:
				PlayerPrefs.SetInt("guamlashu", 7);
				break;
			case 22:
				PlayerPrefs.SetInt("guamlashu", 8);
				break;
			case 23:
				PlayerPrefs.SetInt("guamlashu", 9);
				break;
			case 24:
				PlayerPrefs.SetInt("guamlashu", 10);
				break;
			case 30:
				PlayerPrefs.SetInt("guamlashu", 11);
				break;
			case 31:
				PlayerPrefs.SetInt("guamlashu", 12);
				break;
			case 32:
				PlayerPrefs.SetInt("guamlashu", 13);
				break;
			case 33:
				PlayerPrefs.SetInt("guamlashu", 14);
				break;
			case 34:
				PlayerPrefs.SetInt("guamlashu", 15);
				break;
			case 40:
				PlayerPrefs.SetInt("guamlashu", 16);
				break;
			case 41:
				PlayerPrefs.SetInt("guamlashu", 17);
				break;
			case 42:
				PlayerPrefs.SetInt("guamlashu", 18);
				break;
			case 43:
				PlayerPrefs.SetInt("guamlashu", 19);
				break;
			case 44:
				PlayerPrefs.SetInt("guamlashu", 20);
				break;
			case 50:
				PlayerPrefs.SetInt("guamlashu", 21);
				break;
			case 51:
				PlayerPrefs.SetInt("guamlashu", 22);
				break;
			case 52:
				PlayerPrefs.SetInt("guamlashu", 23);
				break;
			case 53:
				PlayerPrefs.SetInt("guamlashu", 24);
				break;
			case 54:
				PlayerPrefs.SetInt("guamlashu", 25);
				break;
		}
		RefreshUnlock();

		// Runs after RefreshUnlock and sets the play button from ownership alone, whatever
		// isfeichuanku holds.
		if (!isnet)
		{
			if (PlayerPrefs.GetInt("BuyAirShip" + airshipNub) == 1)
			{
				uI6ChangeButton.SetActive(true);
			}
			else
			{
				uI6ChangeButton.SetActive(false);
			}
		}
		else
		{
			if (PlayerPrefs.GetInt("BuyAirShip" + airshipNub) == 1)
			{
				NetButtonAir.SetActive(true);
			}
			else
			{
				NetButtonAir.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Opens the ship screen from level select like UI7LevelButton, but without storing a level or
	/// a guamlashu value, and it leaves anjianbiaoji unchanged.
	/// </summary>
	public void NetFeiji()
	{
		uI7CareerModeChildren.SetActive(false);
		uI6Airship.SetActive(true);
		uI6ChangeButton.SetActive(false);
		NetButtonAir.SetActive(true);
		airShip.SetActive(true);
		backToMainUiOrUi7 = false;
		mainCamera.SetActive(true);
		shipCamera.SetActive(false);

		loadscene.destoryLoadstart2();

		envLight.SetActive(true);
		envLight2.SetActive(false);
		uI6AirshipExplain.SetActive(true);
		uI6Skinme.SetActive(false);
		PlayerPrefs.SetString("NickName", NickName.text);
		mainCamera.GetComponent<AnimatorHelper>().Play("flyMainToAirShip");
		airShip.GetComponent<TouchAndRotate>().rotate = true;
		GoldRefresh();
		RefreshUnlock();
		menuSound.PlaySound(2);
	}

	public void UI7LevelButton2(int i)
	{
		switch (i)
		{
			case 20:
				break;
			case 21:
				break;
			case 22:
				break;
			case 23:
				break;
			case 24:
				break;
			case 25:
				break;
			case 26:
				break;
			case 27:
				break;
			case 28:
				break;
			case 29:
				break;
		}
	}

	public void UI7LevelButton3(int i)
	{
		switch (i)
		{
			case 30:
				break;
			case 31:
				break;
			case 32:
				break;
			case 33:
				break;
			case 34:
				break;
			case 35:
				break;
			case 36:
				break;
			case 37:
				break;
			case 38:
				break;
			case 39:
				break;
		}
	}

	public void UI7LevelButton4(int i)
	{
		switch (i)
		{
			case 40:
				break;
			case 41:
				break;
			case 42:
				break;
			case 43:
				break;
			case 44:
				break;
			case 45:
				break;
			case 46:
				break;
			case 47:
				break;
			case 48:
				break;
			case 49:
				break;
		}
	}

	public void UI7LevelButton5(int i)
	{
		switch (i)
		{
			case 50:
				break;
			case 51:
				break;
			case 52:
				break;
			case 53:
				break;
			case 54:
				break;
			case 55:
				break;
			case 56:
				break;
			case 57:
				break;
			case 58:
				break;
			case 59:
				break;
		}
	}

	public void UI7LevelButton6(int i)
	{
		switch (i)
		{
			case 60:
				break;
			case 61:
				break;
			case 62:
				break;
			case 63:
				break;
			case 64:
				break;
			case 65:
				break;
			case 66:
				break;
			case 67:
				break;
			case 68:
				break;
			case 69:
				break;
		}
	}

	public void UI7LevelButton7(int i)
	{
		switch (i)
		{
			case 70:
				break;
			case 71:
				break;
			case 72:
				break;
			case 73:
				break;
			case 74:
				break;
			case 75:
				break;
			case 76:
				break;
			case 77:
				break;
			case 78:
				break;
			case 79:
				break;
		}
	}

	public void UI7LevelButton8(int i)
	{
		switch (i)
		{
			case 80:
				break;
			case 81:
				break;
			case 82:
				break;
			case 83:
				break;
			case 84:
				break;
			case 85:
				break;
			case 86:
				break;
			case 87:
				break;
			case 88:
				break;
			case 89:
				break;
		}
	}

	

	/// <summary>
	/// Leaves the ship screen for the main menu and clears isnet, so the next ship screen offers
	/// the offline play button.
	/// </summary>
	public void UI3BackButton()
	{
		StartCoroutine(kaishikong.UImanchuxian());
		ui12obj.SetActive(false);

		GoldRefresh();
		mainCamera.GetComponent<AnimatorHelper>().Play("flyAirShipToMain");
		uI6Airship.SetActive(false);

		StartCoroutine(kaishikong.UImanchuxian());
		ui12obj.SetActive(false);

		airShip.SetActive(false);
		airShip.GetComponent<TouchAndRotate>().rotate = false;
		GoldRefresh();
		isnet = false;
		// Only an owned ship is saved as the selection, so browsing to a locked ship and backing
		// out keeps the previously saved ship.
		if (PlayerPrefs.GetInt("BuyAirShip" + airshipNub) == 1)
		{
			PlayerPrefs.SetInt("airshipNub", airshipNub);
			Debug.Log("选择飞船" + airshipNub);
		}
		moveShipPath.ShowShip();
	}

	public void UI4BackButton()
	{
		mainCamera.GetComponent<AnimatorHelper>().Play("flyStoreToMain");
		uI4Store.SetActive(false);
		StartCoroutine(kaishikong.UImanchuxian());
		ui12obj.SetActive(false);

		GoldRefresh();
	}

	/// <summary>
	/// Shows each stored counter against its target. For example, vedio2 = 1 gives "(1/2) Get"; a
	/// missing key reads as 0.
	/// </summary>
	public void UpdateVedioText() {
		int num1 = PlayerPrefs.GetInt("vedio1");
		voideoText1.text = "(" + num1 + "/1) Get";
		int num2 = PlayerPrefs.GetInt("vedio2");
		voideoText2.text = "(" + num2 + "/2) Get";
		int num3 = PlayerPrefs.GetInt("vedio3");
		voideoText3.text = "(" + num3 + "/3) Get";
	}



	public void UI4Gold1000Button()
	{
        // While vedio1 is below its target of 1, a press plays the ad; Goumaichenggeng1 raises the
        // count, and the next press after that pays out through secess1.
        if (PlayerPrefs.GetInt("vedio1") < 1)
        {
			ADController.instence.playerVideoAD("aideo01");
		}
		else {
			secess1();
		}
		
	}

	public void UI4Gold3000Button()
	{
		if (PlayerPrefs.GetInt("vedio2") < 2)
		{
			ADController.instence.playerVideoAD("aideo02");
		}
		else
		{
			secess2();
		}
		
	}

	public void UI4Gold5000Button()
	{
		if (PlayerPrefs.GetInt("vedio3") < 3)
		{
			ADController.instence.playerVideoAD("aideo03");
		}
		else
		{
			secess3();
		}
		
	}

	public void UI4Gold20000Button()
	{
		// Always plays the ad; the reward for this one is paid in Goumaichenggeng4.
		ADController.instence.playerVideoAD("aideo04");
	}



	IEnumerator xiaoshiwait() {
		yield return new WaitForSeconds(20);
	}

	/// <summary>
	/// Adds 10000 gold and sets vedio1 back to 0, so the next reward needs the full count of views
	/// again.
	/// </summary>
	public void secess1() {
		PlayerPrefs.SetInt("_gold", PlayerPrefs.GetInt("_gold") + 10000);
		GoldRefresh();
		StopCoroutine("xiaoshiwait");
		PlayerPrefs.SetInt("vedio1", 0);
		UpdateVedioText();
	}

	/// <summary>
	/// Raises the view count by one; payment waits until the matching gold button is pressed again
	/// with the count at its target.
	/// </summary>
	public void Goumaichenggeng1() {
		int num1 = PlayerPrefs.GetInt("vedio1");
		num1 += 1;
		PlayerPrefs.SetInt("vedio1", num1);
		UpdateVedioText();
	}

	/// <summary>
	/// Adds 30000 gold and restarts the vedio2 count at 0, out of a target of 2 views.
	/// </summary>
	public void secess2() {
		PlayerPrefs.SetInt("_gold", PlayerPrefs.GetInt("_gold") + 30000);
		GoldRefresh();
		StopCoroutine("xiaoshiwait");
		PlayerPrefs.SetInt("vedio2", 0);
		UpdateVedioText();
	}

	public void Goumaichenggeng2()
	{
		int num1 = PlayerPrefs.GetInt("vedio2");
		num1 += 1;
		PlayerPrefs.SetInt("vedio2", num1);
		UpdateVedioText();
	}

	/// <summary>
	/// Adds 50000 gold and restarts the vedio3 count at 0, out of a target of 3 views.
	/// </summary>
	public void secess3() {
		PlayerPrefs.SetInt("_gold", PlayerPrefs.GetInt("_gold") + 50000);
		GoldRefresh();
		StopCoroutine("xiaoshiwait");
		PlayerPrefs.SetInt("vedio3", 0);
		UpdateVedioText();
	}

	public void Goumaichenggeng3()
	{
		int num1 = PlayerPrefs.GetInt("vedio3");
		num1 += 1;
		PlayerPrefs.SetInt("vedio3", num1);
		UpdateVedioText();
	}

	/// <summary>
	/// Adds 20000 gold and marks the daily gift as claimed; zudanglibao is shown at once instead of
	/// waiting for the next Start.
	/// </summary>
	public void Goumaichenggeng4()
	{
		PlayerPrefs.SetInt("_gold", PlayerPrefs.GetInt("_gold") + 20000);
		// Storing today's date marks the daily gift as claimed until the date changes.
		PlayerPrefs.SetInt("meiri", (int)DateTime.Today.ToOADate());
		zudanglibao.SetActive(true);
		GoldRefresh();
		StopCoroutine("xiaoshiwait");
	}

	public void UI4GoldGGButton() {
        
	}

	/// <summary>
	/// Adds a flat 1000 gold and refreshes the label; it changes no view counter.
	/// </summary>
	public void Bofangshipinjiangli() {
		PlayerPrefs.SetInt("_gold", PlayerPrefs.GetInt("_gold") + 1000);
		GoldRefresh();
	}


	public void Shibaigoumai() {
		StopCoroutine("xiaoshiwait");
	}


	public void UI5BackButton()
	{
		mainCamera.GetComponent<AnimatorHelper>().Play("flyOptionsToMain");
		uI5Options.SetActive(false);
		StartCoroutine(kaishikong.UImanchuxian());
		ui12obj.SetActive(false);

		GoldRefresh();
	}

	public void UI5OptionsSilenceButton()
	{
		if (PlayerPrefs.HasKey("soundOff"))
		{
			// Exact comparison with 1: any volume other than exactly 1 counts as muted, so a press
			// sets it back to 1.
			if (AudioListener.volume == 1)
			{
				AudioListener.volume = 0;
				PlayerPrefs.SetInt("soundOff", 0);
				uI5OptionsSilenceButton.image.sprite = uI5OptionsSilenceButtonOff;
			}
			else
			{
				AudioListener.volume = 1;
				PlayerPrefs.SetInt("soundOff", 1);
				uI5OptionsSilenceButton.image.sprite = uI5OptionsSilenceButtonOn;
			}
		}
		else
		{
			PlayerPrefs.SetInt("soundOff", 1);
			if (AudioListener.volume == 1)
			{
				AudioListener.volume = 0;
				PlayerPrefs.SetInt("soundOff", 0);
				uI5OptionsSilenceButton.image.sprite = uI5OptionsSilenceButtonOff;
			}
			else
			{
				AudioListener.volume = 1;
				PlayerPrefs.SetInt("soundOff", 1);
				uI5OptionsSilenceButton.image.sprite = uI5OptionsSilenceButtonOn;
			}
		}
	}

	/// <summary>
	/// With backToMainUiOrUi7 true it returns to the main menu and saves an owned ship. Otherwise
	/// it swaps back to the ship camera and the career lights and reopens level select, without
	/// saving the ship.
	/// </summary>
	public void UI6BackButton()
	{
		if (backToMainUiOrUi7)
		{
			mainCamera.GetComponent<AnimatorHelper>().Play("flyAirShipToMain");
			uI6Airship.SetActive(false);

			StartCoroutine(kaishikong.UImanchuxian());
			ui12obj.SetActive(false);

			airShip.SetActive(false);
			airShip.GetComponent<TouchAndRotate>().rotate = false;
			GoldRefresh();
			if (PlayerPrefs.GetInt("BuyAirShip" + airshipNub) == 1)
			{
				PlayerPrefs.SetInt("airshipNub", airshipNub);
				Debug.Log("选择飞船" + airshipNub);
			}
			moveShipPath.ShowShip();

			isfeichuanku = false;
		}
		else
		{
			mainCamera.GetComponent<AnimatorHelper>().Play("flyAirShipToMain");
			airShip.GetComponent<TouchAndRotate>().rotate = false;

			mainCamera.SetActive(false);
			shipCamera.SetActive(true);

			loadscene.Loadstart2();

			envLight.SetActive(false);
			envLight2.SetActive(true);

			uI6Airship.SetActive(false);
			airShip.SetActive(false);
			uI7CareerModeChildren.SetActive(true);
		}
	}

	public void UI6UpButton()
	{
		// Wraps downward: from 0 it goes to -1, then to 9, then to 8, the last ship index.
		airshipNub--;

		if (airshipNub < 0)
		{
			airshipNub = 9;
			airshipNub--;
		}

		// The play buttons are set here only on the level-select path; RefreshUnlock, called next,
		// sets them again from ownership, isnet and isfeichuanku.
		if (!backToMainUiOrUi7)
		{
			if (!isnet)
			{
				if (PlayerPrefs.GetInt("BuyAirShip" + airshipNub) == 1)
				{
					if (isfeichuanku)
					{
						uI6ChangeButton.SetActive(false);
					}
					else {
						uI6ChangeButton.SetActive(true);
					}

					
				}
				else
				{
					uI6ChangeButton.SetActive(false);
				}
			}
			else
			{
				if (PlayerPrefs.GetInt("BuyAirShip" + airshipNub) == 1)
				{
					NetButtonAir.SetActive(true);
				}
				else
				{
					NetButtonAir.SetActive(false);
				}
			}
		}

		RefreshUnlock();
	}

	public void UI6DownButton()
	{
		// Wraps upward: from 8 it goes to 9, which is reset to 0.
		airshipNub++;

		if (airshipNub == 9)
		{
			airshipNub = 0;
		}

		if (!backToMainUiOrUi7)
		{
			if (!isnet)
			{
				if (PlayerPrefs.GetInt("BuyAirShip" + airshipNub) == 1)
				{
					if (isfeichuanku)
					{
						uI6ChangeButton.SetActive(false);
					}
					else {
						uI6ChangeButton.SetActive(true);
					}
				}
				else
				{
					uI6ChangeButton.SetActive(false);
				}
			}
			else
			{
				if (PlayerPrefs.GetInt("BuyAirShip" + airshipNub) == 1)
				{
					NetButtonAir.SetActive(true);
				}
				else
				{
					NetButtonAir.SetActive(false);
				}
			}
		}

		RefreshUnlock();
	}

	/// <summary>
	/// Rebuilds the three previews for airshipNub and applies the stored level. It then sets the
	/// ship-screen buttons: owned ships get play, upgrade and skin controls, while unowned ships
	/// get the buy button and price.
	/// </summary>
	public void RefreshUnlock() {
		//用新模型123
		temporaryship1 = LoadShipModePrefan(airshipNub, temporaryship1, shipmodepraent1, new Vector3(15, 0, -15));
		temporaryship2 = LoadShipModePrefan(airshipNub, temporaryship2, shipmodepraent2, new Vector3(0, 0, 0));
		temporaryship3 = LoadShipModePrefan(airshipNub, temporaryship3, shipmodepraent3, new Vector3(0, 0, 0));
		// Applied before the ownership check, so unowned previews also show their stored level.
		temporaryship1.GetComponent<LevelController>().Level(PlayerPrefs.GetInt("Ship" + airshipNub + "Level"));
		temporaryship2.GetComponent<LevelController>().Level(PlayerPrefs.GetInt("Ship" + airshipNub + "Level"));
		temporaryship3.GetComponent<LevelController>().Level(PlayerPrefs.GetInt("Ship" + airshipNub + "Level"));

		if (PlayerPrefs.GetInt("BuyAirShip" + airshipNub) == 1)
		{
			uI6Unlock.SetActive(false);

			if (!isnet)
			{
				if (isfeichuanku)
				{
					uI6ChangeButton.SetActive(false);
					NetButtonAir.SetActive(false);
				}
				else {
					uI6ChangeButton.SetActive(true);
					NetButtonAir.SetActive(false);
				}
			}
			else
			{
				if (isfeichuanku)
				{
					NetButtonAir.SetActive(false);
					uI6ChangeButton.SetActive(false);
				}
				else {
					NetButtonAir.SetActive(true);
					uI6ChangeButton.SetActive(false);
				}
				
			}
			uI6BuyButton.SetActive(false);
			uI6ShowShipMoney.SetActive(false);

			// Levels 0 to 2 show the upgrade button and level 3 or more shows the full-level
			// marker.
			if (PlayerPrefs.GetInt("Ship" + airshipNub + "Level") < 3)
			{
				uI6UpLevelButton.SetActive(true);
				uI6Fulllevel.SetActive(false);
			}
			else
			{
				uI6Fulllevel.SetActive(true);
				uI6UpLevelButton.SetActive(false);
			}

			if (PlayerPrefs.GetInt("Ship" + airshipNub + "SkinUnlock") == 1)
			{
				uI6BuySkinButton.SetActive(false);
				uI6SkinmeButton.SetActive(true);
			}
			else
			{
				uI6BuySkinButton.SetActive(true);
				uI6SkinmeButton.SetActive(false);
			}

			temporaryship1.GetComponent<LevelController>().Level(PlayerPrefs.GetInt("Ship" + airshipNub + "Level"));
			temporaryship2.GetComponent<LevelController>().Level(PlayerPrefs.GetInt("Ship" + airshipNub + "Level"));
			temporaryship3.GetComponent<LevelController>().Level(PlayerPrefs.GetInt("Ship" + airshipNub + "Level"));

			// Runs only when a skin has been chosen. Every child with a Renderer, except those
			// named penguan1, penguan2 or ParticleSystem, gets its own instantiated copy of
			// "ShipMaterials/StarSparrow_" plus the skin name, for example StarSparrow_Red. A name
			// without a matching asset makes Instantiate fail.
			if (PlayerPrefs.HasKey("Ship" + airshipNub + "SkinNub"))
			{
				foreach (Transform child in temporaryship1.GetComponentsInChildren<Transform>())
				{
					if (child.name != "penguan1" && child.name != "penguan2" &&
						child.name != "ParticleSystem" && child.GetComponent<Renderer>() != null)
					{
						child.GetComponent<Renderer>().sharedMaterial = Instantiate(
							Resources.Load("ShipMaterials/" + "StarSparrow_" +
						PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub"))) as Material;
					}
				}

				foreach (Transform child in temporaryship2.GetComponentsInChildren<Transform>())
				{
					if (child.name != "penguan1" && child.name != "penguan2" &&
						child.name != "ParticleSystem" && child.GetComponent<Renderer>() != null)
					{
						child.GetComponent<Renderer>().sharedMaterial = Instantiate(
							Resources.Load("ShipMaterials/" + "StarSparrow_" +
						PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub"))) as Material;
					}
				}

				foreach (Transform child in temporaryship3.GetComponentsInChildren<Transform>())
				{
					if (child.name != "penguan1" && child.name != "penguan2" &&
						child.name != "ParticleSystem" && child.GetComponent<Renderer>() != null)
					{
						child.GetComponent<Renderer>().sharedMaterial = Instantiate(
							Resources.Load("ShipMaterials/" + "StarSparrow_" +
						PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub"))) as Material;
					}
				}
			}
		}
		else
		{
			uI6Unlock.SetActive(true);
			uI6BuyButton.SetActive(true);
			if (!isnet)
			{
				NetButtonAir.SetActive(false);
				uI6ChangeButton.SetActive(false);
			}
			else
			{

				NetButtonAir.SetActive(false);
				uI6ChangeButton.SetActive(false);
			}
			uI6UpLevelButton.SetActive(false);
			uI6BuySkinButton.SetActive(true);
			uI6SkinmeButton.SetActive(false);
			uI6Fulllevel.SetActive(false);
			uI6ShowShipMoney.SetActive(true);

			// Prices exist only for indices 1 to 8; for index 0 the price label keeps its previous
			// text.
			switch (airshipNub)
			{
				case 1:
					uI6ShowShipMoney.GetComponentInChildren<Text>().text = ship2Money.ToString();
					break;
				case 2:
					uI6ShowShipMoney.GetComponentInChildren<Text>().text = ship3Money.ToString();
					break;
				case 3:
					uI6ShowShipMoney.GetComponentInChildren<Text>().text = ship4Money.ToString();
					break;
				case 4:
					uI6ShowShipMoney.GetComponentInChildren<Text>().text = ship5Money.ToString();
					break;
				case 5:
					uI6ShowShipMoney.GetComponentInChildren<Text>().text = ship6Money.ToString();
					break;
				case 6:
					uI6ShowShipMoney.GetComponentInChildren<Text>().text = ship7Money.ToString();
					break;
				case 7:
					uI6ShowShipMoney.GetComponentInChildren<Text>().text = ship8Money.ToString();
					break;
				case 8:
					uI6ShowShipMoney.GetComponentInChildren<Text>().text = ship9Money.ToString();
					break;
			}
		}

		// Example: with airshipNub 4 at level 2, the sliders read level 2, speed 6 and control 4.
		uI6SliderLevel.value = PlayerPrefs.GetInt("Ship" + airshipNub + "Level");
		uI6SliderSpeed.value = airshipNub + PlayerPrefs.GetInt("Ship" + airshipNub + "Level");
		uI6SliderControl.value = airshipNub;
		// Any open skin picker is closed, so every refresh returns to the explain view.
		uI6Skinme.SetActive(false);
		uI6AirshipExplain.SetActive(true);

	}

	/// <summary>
	/// Saves the ship and the level chosen earlier in UI7LevelButton and starts loading that level;
	/// LoadScene writes LevelNum again with the same value.
	/// </summary>
	public void UI6ChangeShipButton()
	{
		loadscene.destoryLoadstart3();
		PlayerPrefs.SetInt("airshipNub", airshipNub);
		moveShipPath.ShowShip();
		uI6Airship.SetActive(false);
		airShip.SetActive(false);

		PlayerPrefs.SetInt("LevelNum", loadLevel);
		loadscene.destry();
		LoadScene(loadLevel);
		Debug.Log("选择飞船" + airshipNub);

		ui12obj.SetActive(false);
	}

	/// <summary>
	/// Saves and shows the current ship without leaving the ship screen, and without checking that
	/// it is owned.
	/// </summary>
	public void NetGamefeichuan() {
		PlayerPrefs.SetInt("airshipNub", airshipNub);
		moveShipPath.ShowShip();
		Debug.Log("选择飞船" + airshipNub);
	}

	/// <summary>
	/// Only indices 1 to 8 have a case, so for ship 0 it does nothing but call bannerAD. With
	/// enough gold it records the price and opens the confirm dialog; otherwise it opens the
	/// gold-deficit panel. UI6Close hides the ship screen either way.
	/// </summary>
	public void UI6BuyButton()
	{
		MoneyMode = "shipMoney";
		switch (airshipNub)
		{
			case 1:
				if (PlayerPrefs.GetInt("_gold") >= ship2Money)
				{
					shipMoney = ship2Money;
					uI9ShipConfirm.SetActive(true);
					// Gold is only compared here; it is deducted after the player confirms, in
					// UI9ShipConfirmButton.
					uI9ShipConfirmText.text = Language.Get("NEEDYAO") + " " + ship2Money.ToString() + " " + Language.Get("GOLDBI")+ "\n" + Language.Get("SUREYOU");
					UI6Close();
				}
				else
				{
					uI8GoldDeficit.SetActive(true);
					UI6Close();
				}
				break;
			case 2:
				if (PlayerPrefs.GetInt("_gold") >= ship3Money)
				{
					shipMoney = ship3Money;
					uI9ShipConfirm.SetActive(true);
					uI9ShipConfirmText.text = Language.Get("NEEDYAO") + " " + ship3Money.ToString() + " " + Language.Get("GOLDBI")+ "\n" + Language.Get("SUREYOU");
					UI6Close();
				}
				else
				{
					uI8GoldDeficit.SetActive(true);
					UI6Close();
				}
				break;
			case 3:
				if (PlayerPrefs.GetInt("_gold") >= ship4Money)
				{
					shipMoney = ship4Money;
					uI9ShipConfirm.SetActive(true);
					uI9ShipConfirmText.text = Language.Get("NEEDYAO") + " " + ship4Money.ToString() + " " + Language.Get("GOLDBI")+ "\n" + Language.Get("SUREYOU");
					UI6Close();
				}
				else
				{
					uI8GoldDeficit.SetActive(true);
					UI6Close();
				}
				break;
			case 4:
				if (PlayerPrefs.GetInt("_gold") >= ship5Money)
				{
					shipMoney = ship5Money;
					uI9ShipConfirm.SetActive(true);
					uI9ShipConfirmText.text = Language.Get("NEEDYAO") + " " + ship5Money.ToString() + " " + Language.Get("GOLDBI")+ "\n" + Language.Get("SUREYOU"); UI6Close();
				}
				else
				{
					uI8GoldDeficit.SetActive(true);
					UI6Close();
				}
				break;
			case 5:
				if (PlayerPrefs.GetInt("_gold") >= ship6Money)
				{
					shipMoney = ship6Money;
					uI9ShipConfirm.SetActive(true);
					uI9ShipConfirmText.text = Language.Get("NEEDYAO") + " " + ship6Money.ToString() + " " + Language.Get("GOLDBI")+ "\n" + Language.Get("SUREYOU"); UI6Close();
				}
				else
				{
					uI8GoldDeficit.SetActive(true);
					UI6Close();
				}
				break;
			case 6:
				if (PlayerPrefs.GetInt("_gold") >= ship7Money)
				{
					shipMoney = ship7Money;
					uI9ShipConfirm.SetActive(true);
					uI9ShipConfirmText.text = Language.Get("NEEDYAO") + " " + ship7Money.ToString() + " " + Language.Get("GOLDBI")+ "\n" + Language.Get("SUREYOU");
					UI6Close();
				}
				else
				{
					uI8GoldDeficit.SetActive(true);
					UI6Close();
				}
				break;
			case 7:
				if (PlayerPrefs.GetInt("_gold") >= ship8Money)
				{
					shipMoney = ship8Money;
					uI9ShipConfirm.SetActive(true);
					uI9ShipConfirmText.text = Language.Get("NEEDYAO") + " " + ship8Money.ToString() + " " + Language.Get("GOLDBI")+ "\n" + Language.Get("SUREYOU");
					UI6Close();
				}
				else
				{
					uI8GoldDeficit.SetActive(true);
					UI6Close();
				}
				break;
			case 8:
				if (PlayerPrefs.GetInt("_gold") >= ship9Money)
				{
					shipMoney = ship9Money;
					uI9ShipConfirm.SetActive(true);
					uI9ShipConfirmText.text = Language.Get("NEEDYAO") + " " + ship9Money.ToString() + " " + Language.Get("GOLDBI")+ "\n" + Language.Get("SUREYOU");
					UI6Close();
				}
				else
				{
					uI8GoldDeficit.SetActive(true);
					UI6Close();
				}
				break;
		}


		ADController.instence.bannerAD();
	}

	public void UI6UpLevelButton()
	{
		shipLevel = PlayerPrefs.GetInt("Ship" + airshipNub + "Level");


		// The price grows with the target level and the ship index. For airshipNub 2 (factor 3)
		// the three upgrades cost 500+1500 = 2000, then 1000+3000 = 4000, then 2000+6000 = 8000.
		// At level 3 no case matches and the previous price stays, but RefreshUnlock hides this
		// button at that level.
		switch (shipLevel + 1)
		{
			case 1:
				shipUpLevelMoney = 500 + 500 * (airshipNub + 1);
				break;
			case 2:
				shipUpLevelMoney = 1000 + 1000 * (airshipNub + 1);
				break;
			case 3:
				shipUpLevelMoney = 2000 + 2000 * (airshipNub + 1);
				break;
		}

		if (PlayerPrefs.GetInt("_gold") >= shipUpLevelMoney)
		{
			MoneyMode = "shipUpdate";
			uI9ShipConfirm.SetActive(true);
			uI9ShipConfirmText.text = Language.Get("NEEDYAO") + " " + shipUpLevelMoney.ToString() + " " + Language.Get("GOLDBI") + "\n" + Language.Get("SUREYOU");
			UI6Close();
		}
		else
		{
			uI8GoldDeficit.SetActive(true);
			UI6Close();
		}


		ADController.instence.bannerAD();
	}

	/// <summary>
	/// An owned ship with a locked skin goes through the price check. An owned ship with an
	/// unlocked skin does nothing. An unowned ship gets a notice dialog that shows only
	/// uI9ShipConfirmButton2.
	/// </summary>
	public void UI6UnlockSkinButton()
	{
		if (PlayerPrefs.GetInt("BuyAirShip" + airshipNub) == 1)
		{
			if (PlayerPrefs.GetInt("Ship" + airshipNub + "SkinUnlock") == 0)
			{
				if (PlayerPrefs.GetInt("_gold") >= shipSkinMoney[airshipNub])
				{
					uI9ShipConfirm.SetActive(true);
					uI9ShipConfirmText.text = Language.Get("NEEDYAO") + " " + shipSkinMoney[airshipNub].ToString() + " " + Language.Get("GOLDBI")+ "\n" + Language.Get("SUREYOU");
					MoneyMode = "shipSkin";
					UI6Close();
				}
				else
				{
					uI8GoldDeficit.SetActive(true);
					UI6Close();
				}
				ADController.instence.bannerAD();
			}

		}
		else
		{
			uI9ShipConfirm.SetActive(true);
			uI9ShipConfirmText.text = Language.Get("QINGGOUMAIFJ");
			uI9ShipConfirmButton.SetActive(false);
			uI9ShipConfirmBackButton.SetActive(false);
			uI9ShipConfirmButton2.SetActive(true);
			// The back button is moved to the centre for the notice; UI9ShipConfirmBack moves it
			// back to the left position.
			uI9ShipConfirmBackButton.GetComponent<RectTransform>().position =
				uI9ShipConfirmBackButtonCentrePOS.GetComponent<RectTransform>().position;
			UI6Close();
		}
	}

	public void UI6ShipSkinmeButton()
	{
		uI6Skinme.SetActive(true);
		uI6AirshipExplain.SetActive(false);

		ADController.instence.Maidian("module_check", "", "");
	}

	/// <summary>
	/// Names outside the eight listed colours leave the saved skin unchanged, and the loops below
	/// apply whatever name is already stored.
	/// </summary>
	public void UI6ShipSkinmeChangeButton(string SkinmeName)
	{
		switch (SkinmeName)
		{
			case "Black":
				PlayerPrefs.SetString("Ship" + airshipNub + "SkinNub", "Black");
				break;
			case "Blue":
				PlayerPrefs.SetString("Ship" + airshipNub + "SkinNub", "Blue");
				break;
			case "Cyan":
				PlayerPrefs.SetString("Ship" + airshipNub + "SkinNub", "Cyan");
				break;
			case "Green":
				PlayerPrefs.SetString("Ship" + airshipNub + "SkinNub", "Green");
				break;
			case "Orange":
				PlayerPrefs.SetString("Ship" + airshipNub + "SkinNub", "Orange");
				break;
			case "Purple":
				PlayerPrefs.SetString("Ship" + airshipNub + "SkinNub", "Purple");
				break;
			case "Red":
				PlayerPrefs.SetString("Ship" + airshipNub + "SkinNub", "Red");
				break;
			case "Yellow":
				PlayerPrefs.SetString("Ship" + airshipNub + "SkinNub", "Yellow");
				break;
		}

		// Uses the same renderer filter as RefreshUnlock, so the change shows on all three
		// previews at once.
		foreach (Transform child in temporaryship1.GetComponentsInChildren<Transform>())
		{
			if (child.name != "penguan1" && child.name != "penguan2" &&
				child.name != "ParticleSystem" && child.GetComponent<Renderer>() != null)
			{
				child.GetComponent<Renderer>().sharedMaterial = Instantiate(
					Resources.Load("ShipMaterials/" + "StarSparrow_" +
				PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub"))) as Material;
			}
		}

		foreach (Transform child in temporaryship2.GetComponentsInChildren<Transform>())
		{
			if (child.name != "penguan1" && child.name != "penguan2" &&
				child.name != "ParticleSystem" && child.GetComponent<Renderer>() != null)
			{
				child.GetComponent<Renderer>().sharedMaterial = Instantiate(
					Resources.Load("ShipMaterials/" + "StarSparrow_" +
				PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub"))) as Material;
			}
		}

		foreach (Transform child in temporaryship3.GetComponentsInChildren<Transform>())
		{
			if (child.name != "penguan1" && child.name != "penguan2" &&
				child.name != "ParticleSystem" && child.GetComponent<Renderer>() != null)
			{
				child.GetComponent<Renderer>().sharedMaterial = Instantiate(
					Resources.Load("ShipMaterials/" + "StarSparrow_" +
				PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub"))) as Material;
			}
		}

		uI6Skinme.SetActive(false);
		uI6AirshipExplain.SetActive(true);

		PlayMenuSound(2);
	}

	public void UI6Close()
	{
		uI6Airship.SetActive(false);
		airShip.SetActive(false);
	}

	/// <summary>
	/// On the online path (marker 4) the gold-deficit panel closes and the player returns to the
	/// main menu through UI3BackButton; otherwise the ship screen that UI6Close hid is shown again.
	/// </summary>
	public void UI8GoldDeficitBack()
	{
		if (anjianbiaoji == 4)
		{
			UI3BackButton();
			uI8GoldDeficit.SetActive(false);
		}
        else {
			uI8GoldDeficit.SetActive(false);
			uI6Airship.SetActive(true);
			airShip.SetActive(true);
		}
		ADController.instence.hidebanner();
	}

	/// <summary>
	/// Used by BackBtnzong case 9: it closes the store and brings back the ship screen, after which
	/// BackBtnzong restores the saved marker.
	/// </summary>
	public void UI82GoldDeficitBack()
	{
			uI6Airship.SetActive(true);
			airShip.SetActive(true);
			uI4Store.SetActive(false);
	}

	public void UI8GoldDeficitStore()
	{
		// The online path keeps marker 4, so a later back action still goes through UI3BackButton.
		// The other path saves the marker in nage and uses 9.
		if (anjianbiaoji == 4)
		{
			uI8GoldDeficit.SetActive(false);
			UI6Close();
			uI4Store.SetActive(true);
			anjianbiaoji = 4;
		}
        else {
			nage = anjianbiaoji;
			uI8GoldDeficit.SetActive(false);
			UI6Close();
			uI4Store.SetActive(true);
			anjianbiaoji = 9;
        }
		ADController.instence.hidebanner();
		ADController.instence.Maidian("module_check", "", "");
	}

	/// <summary>
	/// Puts the dialog back into its purchase layout, with both regular buttons on and the back
	/// button on the left, ready for the next time it opens.
	/// </summary>
	public void UI9ShipConfirmBack()
	{
		uI9ShipConfirm.SetActive(false);
		uI9ShipConfirmButton.SetActive(true);
		uI9ShipConfirmButton2.SetActive(false);
		uI9ShipConfirmBackButton.SetActive(true);
		uI9ShipConfirmBackButton.GetComponent<RectTransform>().position =
			uI9ShipConfirmBackButtonLeftPOS.GetComponent<RectTransform>().position;

		uI6Airship.SetActive(true);
		airShip.SetActive(true);

		ADController.instence.hidebanner();
	}

	/// <summary>
	/// Completes the purchase named by MoneyMode using the price captured when the dialog opened;
	/// gold is not checked again here. MoneyMode is cleared at the end, so pressing again only
	/// refreshes the gold label.
	/// </summary>
	public void UI9ShipConfirmButton()
	{
		if (MoneyMode=="shipSkin")
		{
			int needmoney = PlayerPrefs.GetInt("_gold");
			needmoney = needmoney - shipSkinMoney[airshipNub];
			PlayerPrefs.SetInt("_gold", needmoney);
			PlayerPrefs.SetInt("Ship" + airshipNub + "SkinUnlock", 1);
			uI6BuySkinButton.SetActive(false);
			uI6SkinmeButton.SetActive(true);
			uI6Airship.SetActive(true);
			airShip.SetActive(true);
			uI9ShipConfirm.SetActive(false);
		}
		if (MoneyMode == "shipMoney")
		{
			PlayerPrefs.SetInt("_gold", PlayerPrefs.GetInt("_gold") - shipMoney);
			PlayerPrefs.SetInt("BuyAirShip" + airshipNub, 1);
			uI9ShipConfirm.SetActive(false);
			uI6Airship.SetActive(true);
			airShip.SetActive(true);
			// RefreshUnlock now sees the ship as owned; the branch after it sets the same two play
			// buttons again from isnet and isfeichuanku.
			RefreshUnlock();
			if (!isnet)
			{
				if (!isfeichuanku)
				{
					NetButtonAir.SetActive(false);
					uI6ChangeButton.SetActive(true);
				}
				else {
					NetButtonAir.SetActive(false);
					uI6ChangeButton.SetActive(false);
				}
			}
			else
			{
				if (!isfeichuanku)
				{
					NetButtonAir.SetActive(true);
					uI6ChangeButton.SetActive(false);
				}
				else {
					NetButtonAir.SetActive(false);
					uI6ChangeButton.SetActive(false);
				}
			}
		}
		if (MoneyMode == "shipUpdate")
		{
			int needmoney = PlayerPrefs.GetInt("_gold");
			needmoney = needmoney - shipUpLevelMoney;
			PlayerPrefs.SetInt("_gold", needmoney);
			// Uses the level captured when the dialog opened, so the upgrade adds exactly one
			// level to the value shown when the price was computed.
			PlayerPrefs.SetInt("Ship" + airshipNub + "Level", shipLevel + 1);

			// Reaching level 3 swaps the upgrade button for the full-level marker, as
			// RefreshUnlock would.
			if (PlayerPrefs.GetInt("Ship" + airshipNub + "Level") == 3)
			{
				uI6Fulllevel.SetActive(true);
				uI6UpLevelButton.SetActive(false);
			}

			uI6Airship.SetActive(true);
			airShip.SetActive(true);
			uI9ShipConfirm.SetActive(false);
			uI6SliderLevel.value = PlayerPrefs.GetInt("Ship" + airshipNub + "Level");

			uI6SliderSpeed.value = airshipNub + PlayerPrefs.GetInt("Ship" + airshipNub + "Level");

			temporaryship1.GetComponent<LevelController>().Level(PlayerPrefs.GetInt("Ship" + airshipNub + "Level"));
			temporaryship2.GetComponent<LevelController>().Level(PlayerPrefs.GetInt("Ship" + airshipNub + "Level"));
			temporaryship3.GetComponent<LevelController>().Level(PlayerPrefs.GetInt("Ship" + airshipNub + "Level"));

			// After the level change, the stored skin material is applied again to the same
			// renderers RefreshUnlock uses, but only when a skin name has been saved.
			foreach (Transform child in temporaryship1.GetComponentsInChildren<Transform>())
			{
				if (child.name != "penguan1" && child.name != "penguan2" &&
					child.name != "ParticleSystem" && child.GetComponent<Renderer>() != null && 
					PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub")!="")
				{
					child.GetComponent<Renderer>().sharedMaterial = Instantiate(
						Resources.Load("ShipMaterials/" + "StarSparrow_" +
					PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub"))) as Material;
				}
			}

			foreach (Transform child in temporaryship2.GetComponentsInChildren<Transform>())
			{
				if (child.name != "penguan1" && child.name != "penguan2" &&
					child.name != "ParticleSystem" && child.GetComponent<Renderer>() != null &&
					PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub") != "")
				{
					child.GetComponent<Renderer>().sharedMaterial = Instantiate(
						Resources.Load("ShipMaterials/" + "StarSparrow_" +
					PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub"))) as Material;
				}
			}

			foreach (Transform child in temporaryship3.GetComponentsInChildren<Transform>())
			{
				if (child.name != "penguan1" && child.name != "penguan2" &&
					child.name != "ParticleSystem" && child.GetComponent<Renderer>() != null &&
					PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub") != "")
				{
					child.GetComponent<Renderer>().sharedMaterial = Instantiate(
						Resources.Load("ShipMaterials/" + "StarSparrow_" +
					PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub"))) as Material;
				}
			}
		}

		goldText.text = PlayerPrefs.GetInt("_gold").ToString();
		MoneyMode = null;
		ADController.instence.hidebanner();
	}

	/// <summary>
	/// Stores the level id and shows the loading panel before the coroutine switches scenes.
	/// </summary>
	public void LoadScene(int i)
	{
		PlayerPrefs.SetInt("LevelNum", i);
		uI10LoadScene.SetActive(true);
		StartCoroutine(StartLoad(i));
	}

	/// <summary>
	/// Level 0 is the tutorial level; the tutorial_begin event is sent as the load starts.
	/// </summary>
	public void JinrujiaochengGame() {
		ui14obj.SetActive(false);
		ui12obj.SetActive(false);
		uI10LoadScene.SetActive(true);
		StartCoroutine(StartLoad(0));
		ADController.instence.Maidian("tutorial_begin", "", "");
	}

	/// <summary>
	/// Reads the TextAsset "XML/Level-" plus the id (for example Level-23), stores the inner text
	/// of Level/LevelName as LevelNameScene, and loads the Loading scene. A missing asset or a
	/// missing LevelName node throws before the scene changes.
	/// </summary>
	IEnumerator StartLoad(int i)
	{
		TextAsset textAsset = (TextAsset)Resources.Load("XML/" + "Level-" + i, typeof(TextAsset));
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(textAsset.text);
		XmlNode levelNameNode = xmlDoc.SelectSingleNode("Level").SelectSingleNode("LevelName");
		PlayerPrefs.SetString("LevelNameScene", levelNameNode.InnerText);

		SceneManager.LoadScene("Loading");
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Takes a percentage and maps it to the 0 to 1 fill range; for example, 45 gives 0.45.
	/// </summary>
	private void SetLoadingPercentage(float per)
	{
		

		jindutiao.fillAmount = per*0.01f;
	}

	/// <summary>
	/// Closes the tutorial prompt opened by UI1OnlineModeButton and plays the camera clip back to
	/// the main view.
	/// </summary>
	public void UI11BackButton()
	{
		uI11GameTutorial.SetActive(false);
		StartCoroutine(kaishikong.UImanchuxian());
		ui12obj.SetActive(false);


		mainCamera.GetComponent<AnimatorHelper>().Play("flyAirShipToMain");
	}



	public void PlayMenuSound(int i)
	{
		menuSound.PlaySound(i);
	}

	/// <summary>
	/// Sends one back action to the handler for the screen recorded in anjianbiaoji. Cases 1, 6, 7,
	/// 8, 9 and 11 then set the marker to the screen being returned to; cases 2, 3, 5 and 10 leave
	/// it as it is.
	/// </summary>
	public void BackBtnzong() {
		switch (anjianbiaoji)
		{
			case 1:
				UI2BackButton();//经典模式
				anjianbiaoji = 0;
				break;
			case 2:
				UI6BackButton();//飞机设置
				break;
			case 3:
				UI4BackButton();//商店
				break;
			case 4:
				UI3BackButton();//双物理网络
				uI8GoldDeficit.SetActive(false);
				ui14obj.SetActive(false);
				break;
			case 5:
				UI5BackButton();//设置
				break;
			case 6:
				UI7BackButton();//关卡
				anjianbiaoji = 1;
				break;
			case 7:
				UI6BackButton();//开始游戏
				// UI6BackButton takes its level-select path here because UI7LevelButton cleared
				// backToMainUiOrUi7, so the marker returns to 6.
				anjianbiaoji = 6;
				break;
			case 8:
				UI11BackButton();//教程
				anjianbiaoji = 0;
				break;
			case 9:
				UI82GoldDeficitBack();//金币不足
				anjianbiaoji = nage;
				break;
			case 10:
				UI14BackButton();
				break;
			case 11:
				FanhuizongUI();
				anjianbiaoji = nage;
				break;
			case 0:
				break;

		}
		// Runs after every case, including 0 and unlisted values, so any open store panel is
		// always closed.
		uI4Store.SetActive(false);
	}


	/// <summary>
	/// The parameter hides the nage field, so the saved screen marker is not touched. Values other
	/// than 0, 1 and 2 keep the previous stake.
	/// </summary>
	public void ShezhiNetjiage(int nage) {
		switch (nage) {
			case 0:
				uI3Mode1GambleMoney = 0;
				break;
			case 1:
				uI3Mode1GambleMoney = 1000;
				break;
			case 2:
				uI3Mode1GambleMoney = 5000;
				break;
		}
		yazhuxianshu.text = "" + uI3Mode1GambleMoney;
	}


	public void ExitGameBtn() {
		ADController.instence.ExitGame();
	}


	/// <summary>
	/// Replaces a preview: destroys the old copy if there is one, instantiates
	/// "scene/player/StarSparrowModular" plus num+1 (index 0 loads StarSparrowModular1) under the
	/// parent, zeroes its local position and sets its local rotation. Callers must keep the
	/// returned object, because assigning the parameter does not change their field.
	/// </summary>
	public GameObject LoadShipModePrefan(int num, GameObject temporaryship, Transform praenttra, Vector3 angle)
	{
		if (temporaryship)
		{
			// Unity's Destroy takes effect at the end of the frame, so the old and new copies
			// exist together for the rest of this frame.
			Destroy(temporaryship);
		}

		GameObject obj = Instantiate(Resources.Load("scene/player/StarSparrowModular" + (num + 1))) as GameObject;
		Resources.UnloadUnusedAssets();
		// SetParent keeps the world position by default, so the local position is set to zero
		// afterwards to move the copy onto its parent's origin.
		obj.transform.SetParent(praenttra);
		obj.transform.localPosition = new Vector3(0, 0, 0);
		obj.transform.localEulerAngles = angle;
		temporaryship = obj;
		return temporaryship;

	}
}
