/*
 * Builds a combat level at startup from an XML layout, and handles end-of-game, missile and
 * sideways-move calls. Awake first instantiates the combat canvas and a hit-digit prefab, then
 * picks a level number from PlayerPrefs and passes it to LoadLevel. LoadLevel spawns five groups
 * of prefabs under named scene parents, swaps materials on terrain parts, and then writes gamble
 * prices into the canvas. It depends on uICombat already being set, so StartLaod must run first.
 * Gameover and GameDeath share the isover and gameFinsh flags, which tell a finished match apart
 * from a death.
 */
using UnityEngine;
using System.IO.Compression;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using UnityEngine.UI;
using DG.Tweening;

public class Gamecontroller : MonoBehaviour
{
    /// <summary>
    /// The combat canvas created in StartLaod; LoadLevel writes gamble prices and button texts into
    /// it.
    /// </summary>
    public UICombat uICombat;
    public bool gameFinsh;
    public Transform[] playerTransform;

    public bool isjieshupaiming;
    int changjing;
    public GameObject superMisslile;
    public GameObject misslile;
    /// <summary>
    /// Horizontal input set by ZuoYouMove; it only ever holds -1, 0 or 1.
    /// </summary>
    public float Movevilue;//移动比值

    /// <summary>
    /// Order matters: StartLaod must set uICombat before LoadLevel writes to it. A missing
    /// "GameTutorial" key reads as 0, so a first run loads level 0. Otherwise the stored "LevelNum"
    /// is loaded and the time scale is set back to 1.
    /// </summary>
    void Awake()
    {
        StartLaod();
        if (PlayerPrefs.GetInt("GameTutorial") == 0)
        {
            LoadLevel(0);
        }
        else
        {
            LoadLevel(PlayerPrefs.GetInt("LevelNum"));
            Time.timeScale = 1.0f;
        }
    }


    /// <summary>
    /// Reading .asset on a ResourceRequest blocks until the load completes, so both prefabs are
    /// ready synchronously. A missing resource makes Instantiate throw.
    /// </summary>
    void StartLaod()
    {
        uICombat = (GameObject.Instantiate(Resources.LoadAsync("scene/CanvasCombat").asset) as GameObject).GetComponent<UICombat>();
        // Named as in the scene, so GameNetworkManager finds it by "CanvasCombat".
        uICombat.gameObject.name = "CanvasCombat";

        // Frees loaded assets that nothing references any more; the instantiated canvas is still
        // referenced, so its assets stay loaded.
        Resources.UnloadUnusedAssets();

        // The hit-digit instance is handed to the canvas through its texiaodaoshu field.
        uICombat.texiaodaoshu = ((GameObject.Instantiate(Resources.LoadAsync("scene/DigitHit123").asset) as GameObject)).transform;

        Resources.UnloadUnusedAssets();

    }


    void Update()
    {

    }
    /// <summary>
    /// Starts true; both end paths set it true again, and nothing in this class clears it.
    /// </summary>
    public bool isover=true;
    /// <summary>
    /// Setting gameFinsh to true marks a finished match, as opposed to GameDeath, which sets it to
    /// false. Both then open the finish UI through the UICombat singleton rather than the uICombat
    /// field.
    /// </summary>
    public void Gameover()
    {
        gameFinsh = true;


        isover = true;

        UICombat.instance.UIFinish();

    }
    /// <summary>
    /// Opens the same finish UI as Gameover but with gameFinsh false, then makes ADController's
    /// chapingAD(100) and hidefloatAD calls.
    /// </summary>
    public void GameDeath()
    {
        gameFinsh = false;

        isover = true;

        UICombat.instance.UIFinish(); ADController.instence.chapingAD(100);
        ADController.instence.hidefloatAD();
    }

    /// <summary>
    /// Spawns the super missile prefab at the player's current position and points its
    /// daodanzuizhongnwe component at target. The prefab must carry that component, or the
    /// assignment throws. The spawned missile keeps the prefab's own rotation.
    /// </summary>
    public void SuperMisslileFire(GameObject player, Transform target)
    {
        GameObject d = GameObject.Instantiate(superMisslile);
        d.transform.position = player.transform.position;
        d.GetComponent<daodanzuizhongnwe>().m_Target = target;
    }

    /// <summary>
    /// Works like SuperMisslileFire, but with the ordinary missile prefab.
    /// </summary>
    public void MisslileFire(GameObject player, Transform target)
    {
        GameObject d = GameObject.Instantiate(misslile);
        d.transform.position = player.transform.position;
        d.GetComponent<daodanzuizhongnwe>().m_Target = target;
    }

    public void LaodPlayer()
    {
    }

    /// <summary>
    /// Normalises the input: 1 and -1 pass through, and any other value, such as 2 or 0, gives 0.
    /// </summary>
    public void ZuoYouMove(int move)
    {
        if (move == 1)
        {
            Movevilue = 1;
        }
        else if (move == -1)
        {
            Movevilue = -1;
        }
        else{
            Movevilue = 0;
        }
    }

    /// <summary>
    /// Level 3, for example, reads XML/Level-3 from Resources; a missing file leaves xml null, and
    /// xml.text then throws. All five sections (terrain, city, rocks, planet, prop) must exist
    /// under Level/GameObject. The scene must also hold objects with the matching section names,
    /// because each one is looked up with GameObject.Find for every spawned instance.
    /// </summary>
    public void LoadLevel(int levelNember)
    {
        TextAsset xml = (TextAsset)Resources.Load("XML/" + "Level-" + levelNember, typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml.text);
        XmlNode root = doc.SelectSingleNode("Level").SelectSingleNode("GameObject");
        // The element name is the prefab name under TerrainPrefabFile. Position and rotation are
        // set in world space after parenting, while scale is local and so is relative to the
        // parent's scale.
        foreach (XmlElement Element1 in root.SelectSingleNode("LoadTerrainPrefabFile").ChildNodes)
        {

            // Every attribute is parsed with float.Parse in the invariant culture, as the layout
            // file holds them; a missing attribute gives an empty string and throws, stopping the
            // whole level load.
            float x = float.Parse(Element1.GetAttribute("posX"), CultureInfo.InvariantCulture);
            float y = float.Parse(Element1.GetAttribute("posY"), CultureInfo.InvariantCulture);
            float z = float.Parse(Element1.GetAttribute("posZ"), CultureInfo.InvariantCulture);
            float rotationx = float.Parse(Element1.GetAttribute("rotX"), CultureInfo.InvariantCulture);
            float rotationy = float.Parse(Element1.GetAttribute("rotY"), CultureInfo.InvariantCulture);
            float rotationz = float.Parse(Element1.GetAttribute("rotZ"), CultureInfo.InvariantCulture);
            float scalex = float.Parse(Element1.GetAttribute("scaX"), CultureInfo.InvariantCulture);
            float scaley = float.Parse(Element1.GetAttribute("scaY"), CultureInfo.InvariantCulture);
            float scalez = float.Parse(Element1.GetAttribute("scaZ"), CultureInfo.InvariantCulture);
            GameObject game = GameObject.Instantiate(Resources.LoadAsync("TerrainPrefabFile/" + Element1.Name).asset) as GameObject;//创建obj对象
            game.name = Element1.Name;
            game.transform.parent = GameObject.Find("LoadTerrainPrefabFile").transform;
            game.transform.position = new Vector3(x, y, z);
            game.transform.eulerAngles = new Vector3(rotationx, rotationy, rotationz);
            game.transform.localScale = new Vector3(scalex, scaley, scalez);

            // Each child element names a part of the spawned prefab and holds a material name as
            // its text. Every transform in the hierarchy with that name, the root included, that
            // also has a Renderer gets a copy of that material from TerrainPrefabFile/Materials.
            foreach (XmlElement Element2 in Element1.ChildNodes)
            {
                foreach (Transform a in game.GetComponentsInChildren<Transform>())
                {
                    if (a.name == Element2.Name)
                    {
                        //保存修改过的材质
                        if (a.GetComponent<Renderer>() != null)
                        {
                            // The copy made by Instantiate is assigned instead of the loaded
                            // asset, so each matching part gets its own material; a missing
                            // material makes Instantiate throw.
                            a.GetComponent<Renderer>().sharedMaterial = Instantiate(Resources.Load("TerrainPrefabFile/Materials/" + Element2.InnerText)) as Material;
                        }
                    }
                }
            }
        }

        // The city, rock and planet sections repeat the terrain placement without material
        // overrides. Each one loads from its own folder and is parented to its own scene object.
        foreach (XmlElement Element1 in root.SelectSingleNode("LoadCityPrefabFile").ChildNodes)
        {

            float x = float.Parse(Element1.GetAttribute("posX"), CultureInfo.InvariantCulture);
            float y = float.Parse(Element1.GetAttribute("posY"), CultureInfo.InvariantCulture);
            float z = float.Parse(Element1.GetAttribute("posZ"), CultureInfo.InvariantCulture);
            float rotationx = float.Parse(Element1.GetAttribute("rotX"), CultureInfo.InvariantCulture);
            float rotationy = float.Parse(Element1.GetAttribute("rotY"), CultureInfo.InvariantCulture);
            float rotationz = float.Parse(Element1.GetAttribute("rotZ"), CultureInfo.InvariantCulture);
            float scalex = float.Parse(Element1.GetAttribute("scaX"), CultureInfo.InvariantCulture);
            float scaley = float.Parse(Element1.GetAttribute("scaY"), CultureInfo.InvariantCulture);
            float scalez = float.Parse(Element1.GetAttribute("scaZ"), CultureInfo.InvariantCulture);
            GameObject game = GameObject.Instantiate(Resources.LoadAsync("CityPrefabFile/" + Element1.Name).asset) as GameObject;//创建obj对象
            game.name = Element1.Name;
            game.transform.parent = GameObject.Find("LoadCityPrefabFile").transform;
            game.transform.position = new Vector3(x, y, z);
            game.transform.eulerAngles = new Vector3(rotationx, rotationy, rotationz);
            game.transform.localScale = new Vector3(scalex, scaley, scalez);

        }

        foreach (XmlElement Element1 in root.SelectSingleNode("LoadRocksPrefabFile").ChildNodes)
        {

            float x = float.Parse(Element1.GetAttribute("posX"), CultureInfo.InvariantCulture);
            float y = float.Parse(Element1.GetAttribute("posY"), CultureInfo.InvariantCulture);
            float z = float.Parse(Element1.GetAttribute("posZ"), CultureInfo.InvariantCulture);
            float rotationx = float.Parse(Element1.GetAttribute("rotX"), CultureInfo.InvariantCulture);
            float rotationy = float.Parse(Element1.GetAttribute("rotY"), CultureInfo.InvariantCulture);
            float rotationz = float.Parse(Element1.GetAttribute("rotZ"), CultureInfo.InvariantCulture);
            float scalex = float.Parse(Element1.GetAttribute("scaX"), CultureInfo.InvariantCulture);
            float scaley = float.Parse(Element1.GetAttribute("scaY"), CultureInfo.InvariantCulture);
            float scalez = float.Parse(Element1.GetAttribute("scaZ"), CultureInfo.InvariantCulture);
            GameObject game = GameObject.Instantiate(Resources.LoadAsync("RocksPrefabFile/" + Element1.Name).asset) as GameObject;//创建obj对象
            game.name = Element1.Name;
            game.transform.parent = GameObject.Find("LoadRocksPrefabFile").transform;
            game.transform.position = new Vector3(x, y, z);
            game.transform.eulerAngles = new Vector3(rotationx, rotationy, rotationz);
            game.transform.localScale = new Vector3(scalex, scaley, scalez);

        }

        foreach (XmlElement Element1 in root.SelectSingleNode("LoadPlanetPrefabFile").ChildNodes)
        {

            float x = float.Parse(Element1.GetAttribute("posX"), CultureInfo.InvariantCulture);
            float y = float.Parse(Element1.GetAttribute("posY"), CultureInfo.InvariantCulture);
            float z = float.Parse(Element1.GetAttribute("posZ"), CultureInfo.InvariantCulture);
            float rotationx = float.Parse(Element1.GetAttribute("rotX"), CultureInfo.InvariantCulture);
            float rotationy = float.Parse(Element1.GetAttribute("rotY"), CultureInfo.InvariantCulture);
            float rotationz = float.Parse(Element1.GetAttribute("rotZ"), CultureInfo.InvariantCulture);
            float scalex = float.Parse(Element1.GetAttribute("scaX"), CultureInfo.InvariantCulture);
            float scaley = float.Parse(Element1.GetAttribute("scaY"), CultureInfo.InvariantCulture);
            float scalez = float.Parse(Element1.GetAttribute("scaZ"), CultureInfo.InvariantCulture);
            GameObject game = GameObject.Instantiate(Resources.LoadAsync("PlanetPrefabFile/" + Element1.Name).asset) as GameObject;//创建obj对象
            game.name = Element1.Name;
            game.transform.parent = GameObject.Find("LoadPlanetPrefabFile").transform;
            game.transform.position = new Vector3(x, y, z);
            game.transform.eulerAngles = new Vector3(rotationx, rotationy, rotationz);
            game.transform.localScale = new Vector3(scalex, scaley, scalez);

        }

        foreach (XmlElement Element1 in root.SelectSingleNode("LoadPropPrefabFile").ChildNodes)
        {

            float x = float.Parse(Element1.GetAttribute("posX"), CultureInfo.InvariantCulture);
            float y = float.Parse(Element1.GetAttribute("posY"), CultureInfo.InvariantCulture);
            float z = float.Parse(Element1.GetAttribute("posZ"), CultureInfo.InvariantCulture);
            float rotationx = float.Parse(Element1.GetAttribute("rotX"), CultureInfo.InvariantCulture);
            float rotationy = float.Parse(Element1.GetAttribute("rotY"), CultureInfo.InvariantCulture);
            float rotationz = float.Parse(Element1.GetAttribute("rotZ"), CultureInfo.InvariantCulture);
            float scalex = float.Parse(Element1.GetAttribute("scaX"), CultureInfo.InvariantCulture);
            float scaley = float.Parse(Element1.GetAttribute("scaY"), CultureInfo.InvariantCulture);
            float scalez = float.Parse(Element1.GetAttribute("scaZ"), CultureInfo.InvariantCulture);
            // Prop prefabs come from the prefab folder, not from a folder named after the section.
            GameObject game = GameObject.Instantiate(Resources.LoadAsync("prefab/" + Element1.Name).asset) as GameObject;//创建obj对象
            game.name = Element1.Name;
            game.transform.parent = GameObject.Find("LoadPropPrefabFile").transform;
            game.transform.position = new Vector3(x, y, z);
            game.transform.eulerAngles = new Vector3(rotationx, rotationy, rotationz);
            game.transform.localScale = new Vector3(scalex, scaley, scalez);
        }

        // Prices rise linearly with the stored "guamlashu" count, which reads as 0 when unset. At
        // 0 they are 100, 300 and 500; at 2 they are 180, 500 and 900.
        uICombat. GambleGoldMoney1 = 100+40* PlayerPrefs.GetInt("guamlashu");
        uICombat. GambleGoldMoney2 = 300 + 100 * PlayerPrefs.GetInt("guamlashu");
        uICombat.GambleGoldMoney3 = 500 + 200* PlayerPrefs.GetInt("guamlashu");


        uICombat.GambleGoldbutton1.text = uICombat.GambleGoldMoney1.ToString();
        uICombat.GambleGoldbutton2.text = uICombat.GambleGoldMoney2.ToString();
        uICombat.GambleGoldbutton3.text = uICombat.GambleGoldMoney3.ToString();

        Debug.Log("场景加载完成");
    
        // Runs last, once the prices and labels are in place.
        uICombat.UIStartGambleGoldButton(1);
    }
}
