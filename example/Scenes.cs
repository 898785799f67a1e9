// The host's part: a builder for each scene the game loads, making placeholder objects that carry the game's own
// components with their fields set as the scene sets them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using FenvaDex.Union;
using SimpleTween;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Host.Placeholders;

namespace Host
{
    /// <summary>
    /// Registers a builder for each scene name with SceneManager; loading a scene calls its
    /// builder, which makes root objects carrying the game's components with their fields set.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Program.Start compares the scene it loads with Boot to decide whether to create the
        /// sound objects itself.
        /// </summary>
        public const string Boot = "Boot", FunctionTest = "FunctionTest";

        /// <summary>Registers every scene and prefab; race scenes are the LevelName of each level file.</summary>
        public static void Register()
        {
            // Prefabs are registered here, so the one call Program.Start makes also sets up every
            // Resources path the builders load.
            Prefabs.Register();
            SceneManager.Register(Boot, BuildBoot);
            SceneManager.Register("MainUI", BuildMainUI);
            SceneManager.Register("Loading", BuildLoading);
            SceneManager.Register(FunctionTest, BuildFunctionTest);
            SceneManager.Register("Kit", BuildKit);
            // Each XML/Level-*.xml under Resources.Root names its race scene in Level/LevelName; a
            // file without that node gives a null and a NullReferenceException.
            foreach (var file in System.IO.Directory.GetFiles(System.IO.Path.Combine(Resources.Root, "XML"), "Level-*.xml"))
            {
                var doc = new XmlDocument();
                doc.Load(file);
                string scene = doc.SelectSingleNode("Level/LevelName").InnerText;
                // scene is declared inside the loop body, so each lambda keeps its own file's
                // name.
                SceneManager.Register(scene, () => BuildRace(scene));
            }
            // The online scenes have no level file; BuildRace adds the network manager for any
            // name starting with "Online".
            foreach (var online in new[] { "Online", "Online2", "Online3" }) { string s = online; SceneManager.Register(s, () => BuildRace(s)); }
        }

        /// <summary>The music and menu sound objects the boot scene keeps for the whole game.</summary>
        public static Musicjiaoben SoundObjects()
        {
            // MenuSounds gets an AudioSource and 18 named clips; Program.Start finds this object
            // by the name "MenuSounds" to keep it across scene loads.
            var sounds = Root<MenuSound>("MenuSounds");
            sounds.gameObject.AddComponent<AudioSource>();
            sounds.audioClip = Clips("click", "back", "ship", "open", "count", "go", "coin", "combo", "count up", "results", "rank", "done", "buy", "type", "warp", "portal", "engine", "medal");
            // The music object's AudioSource goes into audios, with two clips, menu and race.
            var music = Root<Musicjiaoben>("BG_Audio");
            music.audios = music.gameObject.AddComponent<AudioSource>();
            music.beijing1 = new AudioClip { name = "menu music" };
            music.beijing2 = new AudioClip { name = "race music" };
            // Only the music component is returned; callers reach MenuSounds by name.
            return music;
        }

        static void BuildBoot()
        {
            var music = SoundObjects();
            // The boot script and the title both play through the same music object.
            var boot = Fill(Root<Zuikaishi>("Zuikaishi"));
            boot.bofang = music;
            Root<UIstar>("Title").bofang = music;
        }

        static void BuildLoading()
        {
            Root<Camera>("Main Camera").tag = "MainCamera";
            // Loading has a main camera, the loading script and the bar, each filled with
            // placeholders.
            Fill(Root<LoadingScrpts>("Loading"));
            Fill(Root<JiazaiGame>("LoadingBar"));
        }

        static void BuildFunctionTest()
        {
            var camera = Root<Camera>("Main Camera");
            camera.tag = "MainCamera";
            // SDK is built with new GameObject, so it has a plain Transform rather than the
            // RectTransform that Child adds.
            var sdk = new GameObject("SDK", typeof(GameInit));
            var enter = sdk.AddComponent<GameEnter>();
            // GameEnter's camera field is private, so it is set by reflection with NonPublic.
            typeof(GameEnter).GetField("_camera", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(enter, camera);
        }

        /// <summary>A race: the section parents the level file fills, the game controller, scenery and the side view that
        /// watches the player; the main camera is the player's own.</summary>
        static void BuildRace(string scene)
        {
            // Empty parents whose names the level file's sections look up.
            foreach (var section in new[] { "LoadTerrainPrefabFile", "LoadCityPrefabFile", "LoadRocksPrefabFile", "LoadPlanetPrefabFile", "LoadPropPrefabFile" })
                Child((Transform)null, section);
            Root<Xiangjigensui>("SideCamera");
            Fill(Root<Beijingzhuan>("Background"));
            Fill(Root<Xingqiu>("Scenery"));
            var controller = Root<Gamecontroller>("gamecontroller");
            // A loaded object that is not a GameObject makes the cast throw an
            // InvalidCastException.
            controller.superMisslile = (GameObject)Resources.Load("prefab/MisslileSuper");
            controller.misslile = (GameObject)Resources.Load("prefab/Misslile");
            // Only scenes whose names start with "Online" get the network manager, whose player
            // prefab is the same one the player loads from.
            if (scene.StartsWith("Online")) Root<GameNetworkManager>("Game Manager").playerPrefab = (GameObject)Resources.Load("scene/Player");
            // The tutorial UI's empty arrays get four placeholders each.
            if (scene == "GameTutorial") Fill(Root<GameTutorialUI>("TutorialUI"), 4);
        }

        /// <summary>
        /// The item and level kit on a race track, placed as a level scene would: a section with its block, speed-up,
        /// message and power-up spawner, a collectable bonus, a credit multiplier, two skins with their shop entries
        /// (each entry's button activates its skin, then refreshes every entry, as a shop screen would), and a button
        /// starting two tweens.
        /// </summary>
        static void BuildKit()
        {
            // "Kit" neither starts with "Online" nor equals "GameTutorial", so BuildRace adds
            // neither extra.
            BuildRace("Kit");
            var section = Root<ConstantSection>("Section");
            section.block = (GameObject)Resources.Load("prefab/Block");
            section.gameObject.AddComponent<PowerupSpawner>();
            section.gameObject.AddComponent<SpeedIncreaser>();
            section.gameObject.AddComponent<SectionMessage>().message = "Asteroid field ahead";
            // The bonus is a child of the collectable; once it is destroyed, Unity's bool test on
            // it in KitStatus turns false and the status reads "taken".
            var bonus = Add<BonusCredits>(Root<PowerupCollectable>("Collectable").transform, "Bonus");
            bonus.infoText = "Bonus credits";
            Root<CreditMultiplier>("Multiplier").itemID = "double";
            var items = new List<ShipSkinMenuItem>();
            foreach (var colour in new[] { "Red", "Blue" })
            {
                var skin = Root<ShipSkin>(colour + "Skin");
                // Item IDs are the lowercase colours, "red" and "blue".
                skin.itemID = colour.ToLowerInvariant();
                var item = Root<ShipSkinMenuItem>(colour + "SkinItem");
                item.item = skin;
                item.statusText = Add<Text>(item.transform, "Status");
                // The listener captures this iteration's skin and the shared list, which holds
                // both items by the time any click can happen.
                item.gameObject.AddComponent<Button>().onClick.AddListener(() => { skin.OnActivated(); items.ForEach(i => i.UpdateStatus()); });
                items.Add(item);
            }
            Root<Button>("TweenButton").onClick.AddListener(() =>
            {
                // The float tween logs values with two decimals, and the int tween counts from 0
                // to 10.
                new TweenFloat(v => Debug.Log("[tween] float " + v.ToString("0.00")), 0, 1, 0.5f);
                new TweenInt(v => Debug.Log("[tween] int " + v), 0, 10, 0.5f);
            });
            // KitStatus is linked to the same items, section and bonus the kit built.
            var status = Root<KitStatus>("KitStatus");
            status.items = items.ToArray();
            status.section = section;
            status.bonus = bonus;
        }

        /// <summary>The menu: main screen, career planets and levels, garage, store, options, name entry and privacy.</summary>
        static void BuildMainUI()
        {
            var mainCamera = Root<Camera>("Main Camera");
            mainCamera.tag = "MainCamera";
            // ui.cam below is this Animator on the main camera.
            mainCamera.gameObject.AddComponent<Animator>();
            mainCamera.gameObject.AddComponent<AnimatorHelper>();

            var ui = Root<UImain>("Canvas");
            ui.mainCamera = mainCamera.gameObject;
            ui.cam = mainCamera.GetComponent<Animator>();
            // Ships 2 to 9 cost 5000 to 60000, and the nine skin prices rise from 1000 in steps of
            // 500.
            ui.ship2Money = 5000; ui.ship3Money = 10000; ui.ship4Money = 15000; ui.ship5Money = 20000;
            ui.ship6Money = 30000; ui.ship7Money = 40000; ui.ship8Money = 50000; ui.ship9Money = 60000;
            ui.shipSkinMoney = new[] { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000 };

            // Name entry (first run): the intro text, then the name field with its check and start button.
            ui.ui15obj = Child(ui, "ui15obj");
            // The intro text holds the menu and the name field.
            var intro = Add<Xianshiwenzi>(ui.ui15obj.transform, "Intro");
            intro.sud = ui;
            intro.text = intro.gameObject.AddComponent<Text>();
            var nameField = Child(ui.ui15obj, "NickName", typeof(InputField), typeof(Shuruname));
            intro.shurumingzi = nameField;
            ui.NickName = nameField.GetComponent<InputField>();
            var check = nameField.GetComponent<Shuruname>();
            // The start button and the name field and its screen all start hidden.
            check._inputField = ui.NickName;
            check.buttomnstart = Child(ui.ui15obj, "StartButton");
            check.buttomnstart.SetActive(false);
            nameField.SetActive(false);
            ui.ui15obj.SetActive(false);

            // Career: the ship flying between the planets.
            var path = Fill(Root<MoveShipPath>("ShipPath"));
            // With the default five paths, ships sit 100 apart along x and turn 30 degrees each; i
            // = 2 gives x 200 and yaw 60, with its camera 10 up and 20 back.
            for (int i = 0; i < path.shipPaths.Length; i++)
            {
                path.shipPaths[i].transform.position = new Vector3(100 * i, 0, 0);
                path.shipPaths[i].transform.eulerAngles = new Vector3(0, 30 * i, 0);
                path.cameraPaths[i].transform.position = new Vector3(100 * i, 10, -20);
            }
            ui.moveShipPath = path;
            // The light follows the ship that Fill made on the path.
            Root<Floowcam>("ShipLight").target = path.ship;

            // Eleven node slots take the first eleven SceneNodes names and sit 40 apart at z 200,
            // so slot 10 is at x 400.
            var nodes = Fill(Root<LoadSceneNode>("SceneNodes"), 11);
            for (int i = 0; i < nodes.nodename.Length; i++)
            {
                nodes.nodename[i].name = Prefabs.SceneNodes[i];
                nodes.nodename[i].position = new Vector3(40 * i, 0, 200);
            }
            ui.loadscene = nodes;

            // Intro3D's empty arrays get four entries, which uiman[0] relies on below.
            var intro3d = Fill(Root<Kaishikongzhi>("Intro3D"), 4);
            intro3d.uimans = ui;
            intro3d.loadscene = nodes;
            intro3d.chuansong.AddComponent<MeshRenderer>();
            intro3d.taget.position = new Vector3(0, 0, 300);
            intro3d.feijitag.AddComponent<TextMesh>();
            intro3d.feijitag.AddComponent<Shezhi2>();
            ui.kaishikong = intro3d;

            // Fields set above, such as ui15obj, NickName and mainCamera, are already set, so Fill
            // keeps them and fills the rest.
            Fill(ui);
            // This needs uI1main, which Fill(ui) has just made.
            intro3d.uiman[0] = ui.uI1main.transform;
            ui.ui14obj.SetActive(false);
            ui.uI10LoadScene.SetActive(false);
            ui.airShip.AddComponent<TouchAndRotate>();
            Child(ui.uI6ShowShipMoney, "Price", typeof(Text));

            // Screens' own widgets.
            Add<Shezhiyuyans>(ui.uI5Options.transform, "Title").wenziID = "Title";
            // Find returns the "Title" child made on the line above, which then gets its Text.
            ui.uI5Options.transform.Find("Title").gameObject.AddComponent<Text>();
            var shop = Fill(Add<shopshezhi>(ui.uI1main.transform, "StoreButton"));
            shop.shopUI = ui.uI4Store;
            Fill(Add<Uijiaocheng1>(ui.ui14obj.transform, "Hint"));
            Fill(Add<WaitUIshezhi>(ui.ui12obj.transform, "Waiting"));
            var title = Fill(Add<ZhorEnTille>(ui.uI1main.transform, "Logo"));
            title.gameObject.AddComponent<Text>();
            title.gameObject.AddComponent<Gradient>();
            Child(Add<Btnanxia>(ui.uI1main.transform, "CareerButton").transform, "Image", typeof(Image));
            Child(Add<Dianjzibianse>(ui.uI1main.transform, "OnlineButton").transform, "Text", typeof(Text));
            Child(Add<Fanhuidianxia>(ui.ui12obj.transform, "BackButton").transform, "Image", typeof(Image));
            Child(Add<Donghuazbianse>(ui.uI1main.transform, "PressStart").transform, "ImageBJ", typeof(Text));
            Child(ui.uI1main, "Glow", typeof(Image), typeof(Fangdasuoxiao));
            // With Fill's default five levels, the completion numbers run 10, 20, 30, 40, 50.
            for (int i = 0; i < ui.UI7Level.Length; i++) ui.UI7Level[i].AddComponent<LevelComplete>().levelCompleteNumber = 10 * (i + 1);

            var cards = Fill(Add<UI2TollgateChange>(ui.uI7CareerModeChildren.transform, "LevelCards"), 11);
            // Each of the eleven level cards gets a Button and a hidden "lock" child.
            foreach (var card in cards.yuansu) { card.AddComponent<Button>(); Child(card, "lock").SetActive(false); }

            var privacy = Fill(Root<Yinsi>("Privacy"));
            // Both privacy panels start hidden.
            privacy.yinsiUI.SetActive(false);
            privacy.gerenUI.SetActive(false);
        }
    }

    /// <summary>The kit scene's readout: a line of what the kit's parts hold, written whenever it changes.</summary>
    public class KitStatus : MonoBehaviour
    {
        /// <summary>
        /// Set by BuildKit; the readout reads each item's status Text, the section's completion and
        /// whether the bonus still exists.
        /// </summary>
        public ShipSkinMenuItem[] items;
        public ConstantSection section;
        public BonusCredits bonus;
        /// <summary>
        /// The last line logged; it starts null, so the first LateUpdate always logs.
        /// </summary>
        private string shown;

        void LateUpdate()
        {
            // An empty status text shows as "-", and the block count is the number of SlideMotion
            // objects in the scene.
            string now = "gold " + PlayerPrefs.GetInt("_gold") + " | active skin " + PlayerPrefs.GetString("ActiveSkin", "none")
                         + string.Concat(items.Select(i => " | " + i.name + " " + (i.statusText.text == "" ? "-" : i.statusText.text)))
                         + " | speed " + GameManager.Player.speed + " | blocks " + FindObjectsOfType(typeof(SlideMotion)).Length
                         + " | section complete " + section.IsCompleted() + " | bonus " + (bonus ? "waiting" : "taken");
            // Logging only on change keeps one line per state, not one per frame.
            if (now != shown) Debug.Log("[kit] " + (shown = now));
        }
    }
}
