/*
 * Drives one computer-controlled ship. Start loads its model, skin and speed tuning from an XML
 * resource, selected by the current level number and aiid, then switches the component off, so
 * FixedUpdate does nothing until something enables it again. Each fixed step, FixedUpdate moves
 * the ship forward from its spawn point by an accumulated distance, and sideways by the steering
 * value that GetSteerInput picks from three forward probes. It also sweeps a short sphere ahead to
 * react to pickups, coins, layer-11 objects and layer-0 obstacles. Speed effects run as coroutines
 * that change aISpeed and later set it back to initialAISpeed. Callers stop any competing
 * coroutines by name before starting a new one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class AI : MonoBehaviour
{
    //各种特效
    public GameObject speedPowerUpParticle = null;//加速炸弹尾焰特效
    public GameObject speedPowerDownParticle = null;//减速尾焰特效
    public GameObject frozenHitParticle = null;//命中超级炸弹特效
    public GameObject frozenParticle = null;//超级炸弹减速全场
    public GameObject pickupCoinsParticle = null;//拾取金币特效
    public GameObject shieldParticle = null;//保护罩特效
    public GameObject Danqijiasutexiao;//单气加速尾焰的特效
    public GameObject collisionParticles;//碰撞特效


    public float speed = 80.0f;
    public float steerSpeed = 8.0f;
    public float tiltAngle = 30.0f;
    public float tiltSpeed = 10.0f;
    public float collisionRadius = 0.5f;
    public float aITranslation = 0.1f;
    /// <summary>
    /// Per-skin sideways step added for each fixed step at full steering input. Indexed by skin
    /// digit minus one, so skin 1 uses element 0.
    /// </summary>
    public float[] aITranslations = new float[9] { 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f };
    public float accelerometerSensitivity = 4.0f;

    /// <summary>
    /// Only a default: SetShipModel overwrites it before Start copies it into aISpeed.
    /// </summary>
    [Tooltip("AI初始速度")]
    public float initialAISpeed = 22.0f;
    /// <summary>
    /// Base speeds per skin, also indexed by skin digit minus one. For example, skin 3 starts from
    /// 21.5 before the level bonus and random part are added.
    /// </summary>
    public float[] initialAISpeeds = new float[9] { 20f, 20.75f, 21.5f, 22.25f, 23f, 23.75f, 24.5f, 25.25f, 26 };
    /// <summary>
    /// Used as a one-based index into both probe-length tables, so only values 1 to 5 are valid.
    /// </summary>
    public int aILevel = 1;
    /// <summary>
    /// Length of the two angled forward raycasts for each aILevel. Level 1 looks 30 units ahead.
    /// </summary>
    private int[] RaycastFrontlength = new int[5] { 30, 35, 40, 45, 50 };
    /// <summary>
    /// Side-probe lengths for each aILevel, used only by the last fallback branch of GetSteerInput.
    /// </summary>
    private float[] RaycastSidelength = new float[5] { 0.7f, 0.8f, 0.9f, 1f, 1.2f };

    /// <summary>
    /// Scales Speed and the steering rate. In this class it is only ever set to 1, by Reset.
    /// </summary>
    private float speedMultiplier = 1.0f;
    /// <summary>
    /// Direction flag for raySideRotationScan. True means the side probes are currently pitching
    /// toward negative angles.
    /// </summary>
    private bool pingPangRotation = true;
    private bool stopRotation = true;
    private float rotationSpeed = 200f;

    //AI出生进行一段短暂加速
    public bool iskaishijiasu = true;

    /// <summary>
    /// Countdown for AccelerationBlanket, reset to 3 each time that boost starts. EddectTime2 plays
    /// the same role for SpeedUp.
    /// </summary>
    public float EddectTime = 3f;
    public float Jiasuliang = 20f;//加速量
    public float EddectTime2 = 3f;
    public float Jiasuliang2 = 10f;//加速量

    public float Steer
    {
        get { return steer; }
    }

    public float Speed
    {
        // Zero after a crash, whatever the multiplier.
        get { return crashed ? (0f) : (speed * speedMultiplier); }
    }

    public bool isInvincible = false;
    /// <summary>
    /// Sideways offset accumulated from steering input. It is added to the spawn x each step, and
    /// it is not clamped itself.
    /// </summary>
    private float xzhou;//飞机固定朝前的位置
    /// <summary>
    /// Distance travelled forward since spawn. The position's z is always the spawn z plus this
    /// value.
    /// </summary>
    private float kaishi;//AI出生行驶
    /// <summary>
    /// Live forward speed, in units per second, that FixedUpdate integrates into kaishi. Boosts,
    /// slowdowns and the game-over ramp all write it.
    /// </summary>
    [Tooltip("当前AI速度")]
    public float aISpeed;
    /// <summary>
    /// Spawn z and spawn x, captured in Start. Movement is computed as offsets from these rather
    /// than from the current transform.
    /// </summary>
    public float zzhou;
    public float xzhous;

    //射线
    public GameObject collisionRaycast;
    public GameObject collisionRaycastLeftForward;
    public GameObject collisionRaycastRightForward;
    public GameObject collisionRaycast4;
    public GameObject collisionRaycast5;

    /// <summary>
    /// Last steering decision, -1, 0 or 1. It is kept between calls, so a branch that assigns
    /// nothing leaves the previous value in force.
    /// </summary>
    private float aIRotation;

    //飞机特效
    private GameObject shipEnginesParticleSystem;
    private string shipEnginesName;

    //其他
    private float steer = 0f;
    private float tilt = 0f;
    private bool crashed = false;

    private float startingSpeed;

    public GameObject shipModel;
    private int powerupLayer;
    private Gamecontroller gamecon;
    private float rayRotation;

    public AudioClip[] sounds;
    private float SpeedMin = 6.25f;
    private float SpeedMax = 18.75f;

    //超级飞弹自寻锁定ID
    public int aiid;
    /// <summary>
    /// Sideways position after the spawn offset is added and the result is clamped to the range -20
    /// to 20.
    /// </summary>
    private float Xzhoudsa;
    public float jiasudu;

    //射线
    private RaycastHit hit1;
    private RaycastHit hit2;
    private RaycastHit hit2Up;
    private RaycastHit hit2Down;
    private RaycastHit hit3;
    private RaycastHit hit3Up;
    private RaycastHit hit3Down;
    private RaycastHit hit4;
    private RaycastHit hit5;

    private Ray ray1;
    private Ray ray2;
    private Ray ray2Up;
    private Ray ray2Down;
    private Ray ray3;
    private Ray ray3Up;
    private Ray ray3Down;
    private Ray ray4;
    private Ray ray5;
    /// <summary>
    /// Ships that are not dead, sorted by ascending mingci. It is rebuilt by DaFrist and
    /// DaQianFrist each time a missile skill fires.
    /// </summary>
    public List<Transform> huoplayer = new List<Transform>();
    public int huoIndex = 0;
    /// <summary>
    /// Number of skills currently held, at most 2. Each one has its own repeating invoke, AIjineng
    /// or AIjineng2.
    /// </summary>
    private int aijinengshu = 0;
    /// <summary>
    /// Most recently rolled skill ID. AIjineng and AIjineng2 both read this single field when they
    /// fire.
    /// </summary>
    private int aijinengID = 0;
    /// <summary>
    /// IDs of held skills. A roll that repeats one of these is discarded.
    /// </summary>
    public List<int> aijn = new List<int>();
    /// <summary>
    /// Set once by gameovers. It blocks further missile reactions and stops the slow and freeze
    /// coroutines from restoring speed.
    /// </summary>
    private bool isover;
    private PlayerControl player;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        // Must run before aISpeed is copied below, because it sets initialAISpeed from the level
        // data.
        SetShipModel();
        zzhou = transform.position.z;
        xzhous = transform.position.x;
        powerupLayer = LayerMask.NameToLayer("Powerup");
        gamecon = GameObject.Find("gamecontroller").GetComponent<Gamecontroller>();
        startingSpeed = speed;
        aISpeed = initialAISpeed;

        // The player reference is looked up here but not used elsewhere in this class.
        player = FindObjectOfType(typeof(PlayerControl)) as PlayerControl;


        // Started before the component is disabled. Disabling a MonoBehaviour does not stop its
        // coroutines, so the probes keep sweeping while the ship waits.
        StartCoroutine("raySideRotationScan");
        GetComponent<AI>().enabled = false;
        
    }

    /// <summary>
    /// Time.deltaTime inside FixedUpdate is the fixed step. Forward motion is therefore integrated
    /// per physics step, while the sideways step at 183 is a fixed amount per call that does not
    /// depend on time.
    /// </summary>
    void FixedUpdate()
    {
        // Launch ramp: jiasudu grows by 2 per second and is integrated into distance until it
        // passes aISpeed. Starting from 0 with aISpeed 22, this takes about 11 s. After that the
        // ship runs at aISpeed directly, so later speed changes apply at once.
        if (iskaishijiasu)
        {
            jiasudu = jiasudu + Time.deltaTime * 2;
            kaishi = kaishi + Time.deltaTime * jiasudu;
            if (jiasudu > aISpeed)
            {
                jiasudu = aISpeed;
                kaishi = kaishi + Time.deltaTime * aISpeed;
                iskaishijiasu = false;
            }
        }
        else
        {
            kaishi = kaishi + Time.deltaTime * aISpeed;
        }
        //固定朝前
        float input = GetSteerInput();
        // Averages the multiplier with 1. With multiplier 1 and steerSpeed 8 the scale stays 8.
        // The smoothed steer is only exposed through Steer and does not move the ship.
        float scaleSteerSpeed = steerSpeed * Mathf.Lerp(speedMultiplier, 1, 0.5f);
        steer = Mathf.Lerp(steer, scaleSteerSpeed * input, tiltSpeed * Time.deltaTime);
        // Banks against the steering direction. An input of 1 eases the roll toward -30 degrees at
        // a rate of tiltSpeed per second.
        float rot = -input * tiltAngle;
        tilt = Mathf.Lerp(tilt, rot, tiltSpeed * Time.deltaTime);

        //飞船转向
        Vector3 e = transform.eulerAngles;
        e.z = tilt;
        transform.eulerAngles = e;

        //飞船移动
        xzhou = xzhou + input * aITranslation;
        // Only the final position is clamped. If steering keeps pushing past ±20, xzhou keeps
        // growing, and the ship must steer back by that excess before it leaves the wall.
        Xzhoudsa = xzhous + xzhou;
        if (Xzhoudsa < -20)
        {
            Xzhoudsa = -20;
        }
        if (Xzhoudsa > 20)
        {
            Xzhoudsa = 20;
        }

        // The position is written directly each step. Height is kept, and forward is always spawn
        // z plus distance.
        transform.position = new Vector3(Xzhoudsa, transform.position.y, zzhou + kaishi);

        float z = collisionRadius;


        //飞机撞射线
        RaycastHit hit;
        // The sweep starts one radius behind the centre and travels 1 unit forward. This covers
        // from about one unit behind the centre to one unit ahead of it. Layer numbers below
        // choose the reaction: 9 pickups, 12 coins, 11 game over, 0 crash.
        if (Physics.SphereCast(transform.position - (z * Vector3.forward), collisionRadius, Vector3.forward, out hit, 1f))
        {
            if (hit.collider.gameObject.layer == 9)
            {
                string name = hit.collider.gameObject.name;
                // Any layer-9 object that is neither SpeedPowerup nor RollDJ is ignored. A RollDJ
                // hit while two skills are already held also does nothing.
                if (name != "SpeedPowerup")
                {
                    if (name != "RollDJ")
                    {
                        return;
                    }
                    else if (aijinengshu < 2)
                    {
                        AIRolljineng();
                        // Hiding the pickup's collider for half a second stops the following fixed
                        // steps from hitting it again.
                        StartCoroutine(DaojuRollshuaxin(hit.collider));
                        PlaySound("xiaoyin5");
                        return;
                    }
                }
                else
                {
                    // A speed pickup both raises aISpeed and stretches the engine trails. It is
                    // not guarded against an AccelerationBlanket that is already running.
                    StartCoroutine("AccelerationBlanket");
                    StartCoroutine("ShipEnginesParticleSystem");
                    StartCoroutine(DaojuRollshuaxin(hit.collider));
                    PlaySound("SpeedBoost");
                    PlaySound("quanli");
                    return;
                }
            }
            else if (hit.collider.gameObject.layer == 12)
            {
                // Coins are destroyed outright rather than hidden and restored like layer-9
                // pickups.
                pickupCoinsParticle.GetComponent<ParticleSystem>().Play();
                PlaySound("bonus_01");
                Destroy(hit.collider.gameObject);

            }
            else if (hit.collider.gameObject.layer == 11)
            {
                // The flag guards against starting the game-over ramp again on later steps that
                // still touch the layer-11 object.
                if (!isover)
                {
                    StartCoroutine("gameovers");
                }
            }
            else if (hit.collider.gameObject.layer ==0 )
            {
                // A layer-0 hit is final. The component turns itself off, hides every child
                // including the ship model and all effect objects, marks itself dead for the
                // ranking logic, and cancels both skill timers.
                Destroy(Instantiate(collisionParticles, transform.position, Quaternion.identity), 2.0f);
                PlaySound("Explosion");
                crashed = true;
                steer = 0;
                aISpeed = 0;
                gameObject.GetComponent<AI>().enabled = false;
                
                foreach (Transform item in transform)
                    item.gameObject.SetActive(false);

                speedPowerUpParticle.SetActive(false);
                speedPowerDownParticle.SetActive(false);
                frozenHitParticle.SetActive(false);
                frozenParticle.SetActive(false);
                pickupCoinsParticle.SetActive(false);
                shieldParticle.SetActive(false);
                Danqijiasutexiao.SetActive(false);
                gameObject.GetComponent<Mingcishezhi>().isdead = true;
                CancelInvoke("AIjineng");
                CancelInvoke("AIjineng2");
            }
        }
    }
   
    /// <summary>
    /// Editor-only view of the collision sphere used by the forward sweep.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, collisionRadius);
    }

    /// <summary>
    /// Restores steering, tilt, multiplier, crash flag and base speed. It does not touch aISpeed,
    /// position, or the component's enabled state.
    /// </summary>
    public void Reset()
    {
        steer = 0f;
        tilt = 0f;
        speedMultiplier = 1f;
        crashed = false;
        speed = startingSpeed;
    }

    //设置飞船各种材质
    public void SetShipModel()
    {
        // Reads the AI root of the XML file and looks for the child named Level- plus the saved
        // LevelNum. GetInt returns 0 when the key is missing, giving Level-0.
        TextAsset xmlText = Resources.Load(@"XML/AILevel", typeof(TextAsset)) as TextAsset;
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(xmlText.text);
        XmlNodeList nodeList = xmlDoc.SelectSingleNode("AI").ChildNodes;
        string levels = "Level-" + PlayerPrefs.GetInt("LevelNum").ToString();
        foreach (XmlElement xe in nodeList)
        {
            if (xe.Name == levels)
            {
                int level = 0;
                int shipSkins = 0;
                // The attribute is chosen by aiid from Ai1 to Ai4. Any other aiid leaves level and
                // skin at 0.
                switch (aiid)
                {
                    case 1:
                        int result1 = int.Parse(xe.GetAttribute("Ai1"));
                        // The value packs two digits. For example, 35 gives level 5 from the units
                        // digit and skin 3 from the tens digit.
                        level = result1 / 1 % 10;//取ai1个位上的数
                        shipSkins = result1 / 10 % 10;//取ai1十位上的数
                        break;
                    case 2:
                        int result2 = int.Parse(xe.GetAttribute("Ai2"));
                        level = result2 / 1 % 10;
                        shipSkins = result2 / 10 % 10;
                        break;
                    case 3:
                        int result3 = int.Parse(xe.GetAttribute("Ai3"));
                        level = result3 / 1 % 10;
                        shipSkins = result3 / 10 % 10;
                        break;
                    case 4:
                        int result4 = int.Parse(xe.GetAttribute("Ai4"));
                        level = result4 / 1 % 10;
                        shipSkins = result4 / 10 % 10;
                        break;
                }

                // The skin digit is appended to the prefab path, and the model is spawned as a
                // child at the ship's own pose.
                Object shipModelPrefab = Resources.Load("scene/player/StarSparrowModular" + shipSkins);
                shipModel = Instantiate(shipModelPrefab, transform.position, transform.rotation, transform) as GameObject;
                shipModelPrefab = null;
                Resources.UnloadUnusedAssets();
                shipModel.GetComponent<LevelController>().Level(level);
                shipModel.transform.parent = transform;
                // Speed is the skin base, plus 0.75 per level, plus a random amount from 0 to 1.
                // For attribute 35 this is 21.5 + 3.75 = 25.25, plus up to 1.
                initialAISpeed = initialAISpeeds[shipSkins - 1];
                initialAISpeed = initialAISpeed + level * 0.75f;
                initialAISpeed = initialAISpeed + UnityEngine.Random.Range(0, 1f);
                aITranslation = aITranslations[shipSkins - 1];
                // One colour is picked per ship. Every matching renderer then gets its own
                // instantiated copy of that colour's material.
                string[] colorList = new string[] { "Black", "Blue", "Cyan", "Green", "Orange", "Purple", "Red", "Yellow" };
                string randomColorName = colorList[UnityEngine.Random.Range(0, colorList.Length)];
                foreach (Transform trans in shipModel.GetComponentsInChildren<Transform>())
                {
                    // Parts with these three names and objects without a Renderer keep their own
                    // materials.
                    if (trans.name != "penguan1" && trans.name != "penguan2" && trans.name != "ParticleSystem" && trans.GetComponent<Renderer>() != null)
                    {
                        trans.GetComponent<Renderer>().sharedMaterial = Instantiate(Resources.Load("ShipMaterials/StarSparrow_" + randomColorName)) as Material;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilt on every steering call, because the probes move with the ship and the side probes
    /// are rotated by raySideRotationScan.
    /// </summary>
    private void RayInitialize()
    {
        ray1 = new Ray(collisionRaycast.transform.position, collisionRaycast.transform.forward);
        ray2 = new Ray(collisionRaycastLeftForward.transform.position, collisionRaycastLeftForward.transform.forward);
        ray3 = new Ray(collisionRaycastRightForward.transform.position, collisionRaycastRightForward.transform.forward);
        ray4 = new Ray(collisionRaycast4.transform.position, collisionRaycast4.transform.forward);
        ray5 = new Ray(collisionRaycast5.transform.position, collisionRaycast5.transform.forward);
    }

    //用射线检测转向
    private float GetSteerInput()
    {
        // Three probes decide the steering: a 50-unit sphere cast from the centre along the centre
        // probe (hit1), and the left-forward (hit2) and right-forward (hit3) raycasts. On a miss
        // the out hit has a null collider, which is what the branches test.
        RayInitialize();

        Physics.SphereCast(transform.position, collisionRadius, collisionRaycast.transform.forward, out hit1, 50f);
        Physics.Raycast(ray2, out hit2, RaycastFrontlength[aILevel - 1]);
        Physics.Raycast(ray3, out hit3, RaycastFrontlength[aILevel - 1]);

        Debug.DrawLine(transform.position, hit1.point, Color.red);
        Debug.DrawLine(collisionRaycastLeftForward.transform.position, hit2.point, Color.red);
        Debug.DrawLine(collisionRaycastRightForward.transform.position, hit3.point, Color.red);

        // Centre-only hit. A pickup or coin keeps the ship straight. Anything else is passed on
        // the side where the hit point lies relative to the collider's centre: a point left of
        // centre gives -1.
        if (hit1.collider != null && hit2.collider == null && hit3.collider == null)
        {
            if (hit1.collider.gameObject.layer == 9 || hit1.collider.gameObject.layer == 12)
            {
                aIRotation = 0;
            }
            else
            {
                if (hit1.point.x < hit1.collider.transform.position.x)
                {
                    aIRotation = -1;
                }
                else
                {
                    aIRotation = 1;
                }
                
            }
        }
        else if (hit1.collider == null && hit2.collider != null && hit3.collider == null)
        {
            // Left-only hit. A pickup or coin steers toward it with -1, and anything else steers
            // away with +1.
            if (hit2.collider.gameObject.layer == 9 || hit2.collider.gameObject.layer == 12)
            {
                aIRotation = -1;
            }
            else
            {
                aIRotation = 1;
            }
        }
        else if (hit1.collider == null && hit2.collider == null && hit3.collider != null)
        {
            // Right-only hit, mirroring the left case: +1 toward a pickup or coin, -1 away from
            // anything else.
            if (hit3.collider.gameObject.layer == 9 || hit3.collider.gameObject.layer == 12)
            {
                aIRotation = 1;
            }
            else
            {
                aIRotation = -1;
            }
        }
        else if (hit1.collider != null && hit2.collider != null && hit3.collider == null)
        {
            // Centre and left. Any pair of pickups or coins steers left. An obstacle at the centre
            // with an item on the left also steers left. An item at the centre with an obstacle on
            // the left goes straight. Every other pair, including layers other than 0, 9 and 12,
            // steers right.
            if ((hit1.collider.gameObject.layer == 9 && hit2.collider.gameObject.layer == 9) || (hit1.collider.gameObject.layer == 12 && hit2.collider.gameObject.layer == 12) || (hit1.collider.gameObject.layer == 9 && hit2.collider.gameObject.layer == 12) || (hit1.collider.gameObject.layer == 12 && hit2.collider.gameObject.layer == 9))
            {
                aIRotation = -1;
            }
            else if ((hit1.collider.gameObject.layer == 0 && hit2.collider.gameObject.layer == 9) || (hit1.collider.gameObject.layer == 0 && hit2.collider.gameObject.layer == 12))
            {
                aIRotation = -1;
            }
            else if ((hit1.collider.gameObject.layer == 9 && hit2.collider.gameObject.layer == 0) || (hit1.collider.gameObject.layer == 12 && hit2.collider.gameObject.layer == 0))
            {
                aIRotation = 0;
            }
            else
            {
                aIRotation = 1;
            }
        }
        else if (hit1.collider != null && hit2.collider == null && hit3.collider != null)
        {
            // Centre and right, the mirror image of the centre-and-left case with every sign
            // flipped.
            if ((hit1.collider.gameObject.layer == 9 && hit3.collider.gameObject.layer == 9) || (hit1.collider.gameObject.layer == 12 && hit3.collider.gameObject.layer == 12) || (hit1.collider.gameObject.layer == 9 && hit3.collider.gameObject.layer == 12) || (hit1.collider.gameObject.layer == 12 && hit3.collider.gameObject.layer == 9))
            {
                aIRotation = 1;
            }
            else if ((hit1.collider.gameObject.layer == 0 && hit3.collider.gameObject.layer == 9) || (hit1.collider.gameObject.layer == 0 && hit3.collider.gameObject.layer == 12))
            {
                aIRotation = 1;
            }
            else if ((hit1.collider.gameObject.layer == 9 && hit3.collider.gameObject.layer == 0) || (hit1.collider.gameObject.layer == 12 && hit3.collider.gameObject.layer == 0))
            {
                aIRotation = 0;
            }
            else
            {
                aIRotation = -1;
            }
        }
        else if (hit1.collider == null && hit2.collider != null && hit3.collider != null)
        {
            // Both sides without the centre. Items on both sides, or an item on the left with a
            // layer-0 object on the right, steer left. A layer-0 object on the left with an item
            // on the right steers right. Anything else goes straight.
            if ((hit2.collider.gameObject.layer == 9 && hit3.collider.gameObject.layer == 9) || (hit2.collider.gameObject.layer == 12 && hit3.collider.gameObject.layer == 12) || (hit2.collider.gameObject.layer == 9 && hit3.collider.gameObject.layer == 12) || (hit2.collider.gameObject.layer == 12 && hit3.collider.gameObject.layer == 9))
            {
                aIRotation = -1;
            }
            else if ((hit2.collider.gameObject.layer == 9 && hit3.collider.gameObject.layer == 0) || (hit2.collider.gameObject.layer == 12 && hit3.collider.gameObject.layer == 0))
            {
                aIRotation = -1;
            }
            else if ((hit2.collider.gameObject.layer == 0 && hit3.collider.gameObject.layer == 9) || (hit2.collider.gameObject.layer == 0 && hit3.collider.gameObject.layer == 12))
            {
                aIRotation = 1;
            }
            else
            {
                aIRotation = 0;
            }
        }
        else if (hit1.collider != null && hit2.collider != null && hit3.collider != null)
        {
            // All three hit, classed only as layer 0 or not 0. For example, layer 0 at the centre
            // and on the left with something else on the right gives +1. When all three are layer
            // 0, the last branch steers by the hit point as in the centre-only case.
            if (hit1.collider.gameObject.layer == 0 && hit2.collider.gameObject.layer != 0 && hit3.collider.gameObject.layer != 0)
            {
                aIRotation = 1;
            }
            else if (hit1.collider.gameObject.layer != 0 && hit2.collider.gameObject.layer == 0 && hit3.collider.gameObject.layer != 0)
            {
                aIRotation = 1;
            }
            else if (hit1.collider.gameObject.layer != 0 && hit2.collider.gameObject.layer != 0 && hit3.collider.gameObject.layer == 0)
            {
                aIRotation = -1;
            }
            else if (hit1.collider.gameObject.layer != 0 && hit2.collider.gameObject.layer == 0 && hit3.collider.gameObject.layer == 0)
            {
                aIRotation = 0;
            }
            else if (hit1.collider.gameObject.layer == 0 && hit2.collider.gameObject.layer != 0 && hit3.collider.gameObject.layer == 0)
            {
                aIRotation = -1;
            }
            else if (hit1.collider.gameObject.layer == 0 && hit2.collider.gameObject.layer == 0 && hit3.collider.gameObject.layer != 0)
            {
                aIRotation = 1;
            }
            else if (hit1.collider.gameObject.layer != 0 && hit2.collider.gameObject.layer != 0 && hit3.collider.gameObject.layer != 0)
            {
                aIRotation = 0;
            }
            else
            {
                if (hit1.point.x < hit1.collider.transform.position.x)
                {
                    aIRotation = -1;
                }
                else
                {
                    aIRotation = 1;
                }
            }
        }
        else if (hit1.collider == null && hit2.collider == null && hit3.collider == null)
        {
            // Nothing ahead within range means no steering.
            aIRotation = 0;
        }
        else
        {
            if (Physics.Raycast(ray4, out hit4, RaycastSidelength[aILevel - 1]))
            {
                if (hit4.collider.gameObject.layer == 10)
                {
                    aIRotation = 1;
                }
            }
            else if (Physics.Raycast(ray5, out hit5, RaycastSidelength[aILevel - 1]))
            {
                if (hit5.collider.gameObject.layer == 10)
                {
                    aIRotation = -1;
                }
            }
        }
        // The returned value is also kept in aIRotation for the next call.
        return aIRotation;
    }

    /// <summary>
    /// Pitches both side probes back and forth around 0 while holding their yaw at -10 and +10
    /// degrees. At 200 degrees per second and 60 frames per second, each frame moves about 3.3
    /// degrees. A single frame therefore passes ±2 and flips the direction.
    /// </summary>
    IEnumerator raySideRotationScan()
    {
        // Skipped on the first run, because pingPangRotation starts true, so the first sweep goes
        // negative.
        while (!pingPangRotation)
        {
            rayRotation = rayRotation + Time.deltaTime * rotationSpeed;
            collisionRaycastLeftForward.transform.rotation = Quaternion.Euler(rayRotation, -10, 0);
            collisionRaycastRightForward.transform.rotation = Quaternion.Euler(rayRotation, 10, 0);
            if (rayRotation > 2)
            {
                pingPangRotation = true;
            }
            yield return 1;
        }

        while (pingPangRotation)
        {
            rayRotation = rayRotation - Time.deltaTime * rotationSpeed;
            collisionRaycastLeftForward.transform.rotation = Quaternion.Euler(rayRotation, -10, 0);
            collisionRaycastRightForward.transform.rotation = Quaternion.Euler(rayRotation, 10, 0);
            if (rayRotation < -2)
            {
                pingPangRotation = false;
            }
            yield return 1;
        }
        // Starts a fresh run of itself and waits for it, so the sweep repeats for as long as the
        // object is active.
        yield return StartCoroutine("raySideRotationScan");
    }

    public void DaFrist()
    {
        // Rebuilds the list of living ships from UICombat's list, sorted by ascending mingci. Each
        // ship's huoIndex is then its position in that order.
        huoplayer.Clear();
        foreach (Transform item in UICombat.instance.wanjia)
        {
            if (item.GetComponent<Mingcishezhi>().isdead == false)
            {
                huoplayer.Add(item);
                huoplayer.Sort(delegate (Transform a, Transform b)
                {
                    return a.GetComponent<Mingcishezhi>().mingci.CompareTo(b.GetComponent<Mingcishezhi>().mingci);
                });
            }
        }

        for (int i = 0; i < huoplayer.Count; i++)
        {
            huoplayer[i].GetComponent<Mingcishezhi>().huoIndex = i;
        }
        // A ship whose own mingci is 0 does not fire. Any other ship fires at the first entry, the
        // one with the lowest mingci.
        if (gameObject.GetComponent<Mingcishezhi>().mingci != 0)
        {
            gamecon.SuperMisslileFire(gameObject, huoplayer[0].transform);
            PlaySound("rocket");
        }

       
    }

    public void DaQianFrist()
    {
        huoplayer.Clear();
        foreach (Transform item in UICombat.instance.wanjia)
        {
            if (item.GetComponent<Mingcishezhi>().isdead == false)
            {
                huoplayer.Add(item);
                huoplayer.Sort(delegate (Transform a, Transform b)
                {
                    return a.GetComponent<Mingcishezhi>().mingci.CompareTo(b.GetComponent<Mingcishezhi>().mingci);
                });
            }
        }

        for (int i = 0; i < huoplayer.Count; i++)
        {
            huoplayer[i].GetComponent<Mingcishezhi>().huoIndex = i;
        }
        // Targets the ship just before this one in the sorted order. With its own huoIndex at 2,
        // the target is huoplayer[1]. Index 0 has no one ahead and fires nothing.
        if (gameObject.GetComponent<Mingcishezhi>().huoIndex != 0)
        {
            gamecon.MisslileFire(gameObject, huoplayer[gameObject.GetComponent<Mingcishezhi>().huoIndex - 1].transform);
            PlaySound("rocket");
        }
    }
    public void Danqijiasu()
    {
        // Restarts rather than stacking the trail effect. SpeedUp is stopped without resetting
        // speed, so a second call within 3 s adds another 10 on top of the first, and only the
        // final reset returns to initialAISpeed.
        StopCoroutine("ShipEnginesParticleSystem");
        StartCoroutine("ShipEnginesParticleSystem");
        StopCoroutine("SpeedUp");
        StartCoroutine("SpeedUp");
        PlaySound("SpeedBoost");
        PlaySound("danqi");
    }
    public void Baohu()
    {
        // The shield stays until the next Daodan or Daodan2, which consumes it instead of applying
        // its effect.
        shieldParticle.gameObject.SetActive(true);
        isInvincible = true;
        PlaySound("xiaoyin2");
    }

    public void Daodan()
    {
        if (!isover)
        {
            // A shielded hit only removes the shield and plays the hit effect. Speed is left
            // alone.
            if (isInvincible)
            {
                isInvincible = false;
                frozenHitParticle.GetComponent<ParticleSystem>().Play();
                shieldParticle.gameObject.SetActive(false);
                PlaySound("bonus_03");
            }
            else
            {
                // Every other speed coroutine is stopped before Chaojidan starts, so only one of
                // them controls aISpeed and restores it.
                speedPowerDownParticle.GetComponent<ParticleSystem>().Stop();
                frozenHitParticle.GetComponent<ParticleSystem>().Play();
                frozenParticle.SetActive(false);
                StopCoroutine("Chaojidan");
                StopCoroutine("Jiansudan");
                // Stopping both boosts first keeps their end-of-boost reset from overwriting the freeze.
                StopCoroutine("SpeedUp");
                StopCoroutine("AccelerationBlanket");
                StartCoroutine("Chaojidan");
                PlaySound("Explosion");
            }
        }
    }
    public void Daodan2()
    {
        if (!isover)
        {
            if (isInvincible)
            {
                isInvincible = false;
                frozenHitParticle.GetComponent<ParticleSystem>().Play();
                shieldParticle.gameObject.SetActive(false);
                PlaySound("bonus_03");
            }
            else
            {
                // The same pre-emption as Daodan, but it starts the slowdown instead of the
                // freeze.
                speedPowerDownParticle.SetActive(false);
                speedPowerDownParticle.GetComponent<ParticleSystem>().Stop();
                frozenHitParticle.GetComponent<ParticleSystem>().Play();
                StopCoroutine("Chaojidan");
                StopCoroutine("Jiansudan");
                StopCoroutine("SpeedUp");
                StopCoroutine("AccelerationBlanket");
                StartCoroutine("Jiansudan");
                PlaySound("SlowDown");
            }
        }
    }

    /// <summary>
    /// Finds a clip by name in sounds and plays it on a new 3D AudioSource added to this object. An
    /// unknown name plays nothing.
    /// </summary>
    private void PlaySound(string soundName)
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].name == soundName)
            {
                AudioSource sfxAudio = gameObject.AddComponent<AudioSource>();
                sfxAudio.playOnAwake = false;
                sfxAudio.spatialBlend = 1;
                sfxAudio.clip = sounds[i];
                sfxAudio.Play();
                // Each source is removed after 5 s, so clips longer than that are cut off.
                StartCoroutine(shanchuds(sfxAudio));
                return;
            }
        }
    }
    public IEnumerator shanchuds(AudioSource sfxAudio)
    {
        yield return new WaitForSeconds(5f);
        Destroy(sfxAudio);
    }
    /// <summary>
    /// Rolls a skill ID from 0 to 3. A duplicate of a held skill is dropped, although the pickup
    /// that caused the roll is still hidden.
    /// </summary>
    private void AIRolljineng()
    {
        if (aijinengshu < 2)
        {
            aijinengID = UnityEngine.Random.Range(0, 4);
            if (!aijn.Contains(aijinengID))
            {
                aijn.Add(aijinengID);
                if (aijinengshu == 0)
                {
                    // The first held skill uses the AIjineng timer and the second uses AIjineng2.
                    // Each timer fires after 1 s and then every 2 s.
                    InvokeRepeating("AIjineng", 1, 2);
                }
                else
                {
                    InvokeRepeating("AIjineng2", 1, 2);
                }
                aijinengshu++;
            }
        }
    }

    private void AIjineng()
    {
        // Each tick has a 1-in-4 chance to use the skill. On average it fires on the fourth tick,
        // about 7 s after pickup. It then frees the slot and cancels its own timer.
        int ID = UnityEngine.Random.Range(0, 4);
        if (ID == 0)
        {
            switch (aijinengID)
            {
                case 0:
                    DaFrist();
                    break;
                case 1:
                    DaQianFrist();
                    break;
                case 2:
                    Danqijiasu();
                    break;
                case 3:
                    Baohu();
                    break;
            }
            // The count and the list are both released here, so the next RollDJ pickup can roll
            // again.
            aijinengshu--;
            aijn.Remove(aijinengID);
            CancelInvoke("AIjineng");
        }
    }
    /// <summary>
    /// Same as AIjineng for the second skill slot. It also acts on the latest rolled ID.
    /// </summary>
    private void AIjineng2()
    {
        int ID = UnityEngine.Random.Range(0, 4);
        if (ID == 0)
        {
            switch (aijinengID)
            {
                case 0:
                    DaFrist();
                    break;
                case 1:
                    DaQianFrist();
                    break;
                case 2:
                    Danqijiasu();
                    break;
                case 3:
                    Baohu();
                    break;
            }
            aijinengshu--;
            aijn.Remove(aijinengID);
            CancelInvoke("AIjineng2");
        }
    }

    /// <summary>
    /// The loop has no yield, so the whole drop happens at once, to at most initialAISpeed minus
    /// 10. With both values at 22 it lands on 12. Speed is restored after 2 s.
    /// </summary>
    IEnumerator SlowDown_()
    {
        if (aISpeed > 0)
        {
            while (aISpeed > initialAISpeed - 10)
            {
                aISpeed--;
            }
            yield return new WaitForSeconds(2);
            aISpeed = initialAISpeed;
        }
    }
    IEnumerator gameovers()
    {
        // Set first, so the slowdown and freeze coroutines that are still running skip their speed
        // restore.
        isover = true;
        CancelInvoke("AIjineng");
        CancelInvoke("AIjineng2");
        StopCoroutine("ShipEnginesParticleSystem");
        StopCoroutine("Jiansudan");
        StopCoroutine("SpeedUp");
        StopCoroutine("AccelerationBlanket");
        speedPowerDownParticle.SetActive(false);
        speedPowerDownParticle.GetComponent<ParticleSystem>().Stop();
        Danqijiasutexiao.SetActive(false);
        speedPowerUpParticle.gameObject.SetActive(false);
        foreach (var item in shipModel.GetComponent<LevelController>().Engines)
        {
            item.SetActive(false);
        }
        // Speed is forced to 20 and then ramps down by 8.5 per second, reaching 0 in about 2.35 s.
        aISpeed = 20;
        while (aISpeed > 0)
        {
            aISpeed = aISpeed - Time.deltaTime * 8.5f;
            yield return 1;
        }
        aISpeed = 0;
    }
    //圆圈光环加速
    IEnumerator AccelerationBlanket()
    {
        // Shows the ring effect, adds Jiasuliang for 3 s, then sets aISpeed to initialAISpeed
        // rather than subtracting the boost. Any other speed change made during the boost is
        // therefore overwritten.
        speedPowerUpParticle.gameObject.SetActive(true);
        speedPowerUpParticle.transform.Find("shift_shield").GetComponent<TextureShifter>().Zhixing();
        EddectTime = 3f;
        aISpeed = aISpeed + Jiasuliang;
        while (EddectTime > 0)
        {
            EddectTime -= Time.deltaTime;
            yield return 1;
        }
        speedPowerUpParticle.gameObject.SetActive(false);
        aISpeed = initialAISpeed;
    }

    //单气加速
    IEnumerator SpeedUp()
    {
        // A smaller boost with the same 3 s pattern. It also ends by setting aISpeed to
        // initialAISpeed.
        EddectTime2 = 3f;
        aISpeed = aISpeed + Jiasuliang2;
        Danqijiasutexiao.SetActive(true);
        while (EddectTime2 > 0)
        {
            EddectTime2 -= Time.deltaTime;
            yield return 1;
        }
        Danqijiasutexiao.SetActive(false);
        aISpeed = initialAISpeed;
    }

    private IEnumerator DaojuRollshuaxin(Collider col)
    {
        // Hides the pickup, which needs a child named Cube, for half a second and then shows it
        // again so others can take it.
        col.enabled = false;
        col.transform.Find("Cube").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        col.enabled = true;
        col.transform.Find("Cube").gameObject.SetActive(true);
    }

    //单气减速
    IEnumerator Jiansudan()
    {
        // Removes any boost visuals, then drops speed by 20 per second until it is below
        // initialAISpeed minus 10. From 22 the drop takes about half a second.
        Danqijiasutexiao.SetActive(false);
        speedPowerUpParticle.SetActive(false);
        speedPowerDownParticle.SetActive(false);
        speedPowerDownParticle.GetComponent<ParticleSystem>().Stop();
        // If speed is already below the threshold, the loop is skipped and the effect shows at
        // once.
        while (aISpeed >= initialAISpeed - 10)
        {
            aISpeed = aISpeed - Time.deltaTime * 20;
            yield return 1;
        }
        speedPowerDownParticle.SetActive(true);
        speedPowerDownParticle.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(2.9f);
        speedPowerDownParticle.GetComponent<ParticleSystem>().Stop();
        speedPowerDownParticle.SetActive(false);
        // The recovery ramp also runs at 20 per second. It is skipped after game over, so the
        // game-over ramp is not undone.
        if (!isover)
        {
            while (aISpeed < initialAISpeed)
            {
                aISpeed = aISpeed + Time.deltaTime * 20;
                yield return 1;
            }
            aISpeed = initialAISpeed;
        }
    }
    //超级炸弹冰冻
    IEnumerator Chaojidan()
    {
        // Speed is cut to 0 at once and held for about 4.1 s. It then rises by 40 per second, so
        // it is back at 22 after about 0.55 s.
        Danqijiasutexiao.SetActive(false);
        speedPowerUpParticle.SetActive(false);
        frozenParticle.SetActive(false);
        // The check avoids raising a negative speed to 0, though none of the code here sets speed
        // below 0.
        if (aISpeed > 0)
        {
            aISpeed = 0;
        }
        yield return new WaitForSeconds(0.1f);
        frozenParticle.SetActive(true);
        yield return new WaitForSeconds(4f);
        frozenParticle.SetActive(false);
        // As in Jiansudan, the restore is skipped after game over.
        if (!isover)
        {
            while (aISpeed < initialAISpeed)
            {
                aISpeed = aISpeed + Time.deltaTime * 40;
                yield return 1;
            }
            aISpeed = initialAISpeed;
        }
    }
    /// <summary>
    /// Switches all engine trails on and stretches them by 100 per second until the first one
    /// reaches 25, which takes a quarter second from 0. It holds them for 2 s, shrinks them back,
    /// and switches them off.
    /// </summary>
    IEnumerator ShipEnginesParticleSystem()
    {
        foreach (GameObject item in shipModel.GetComponent<LevelController>().Engines)
        {
            item.SetActive(true);
        }
        // Only the first engine's length is tested, and the others change by the same step, so the
        // list needs at least one engine.
        while (shipModel.GetComponent<LevelController>().Engines[0].GetComponent<ParticleSystemRenderer>().lengthScale < 25)
        {
            foreach (GameObject item in shipModel.GetComponent<LevelController>().Engines)
            {
                item.GetComponent<ParticleSystemRenderer>().lengthScale = item.GetComponent<ParticleSystemRenderer>().lengthScale + Time.deltaTime * 100;
            }
            yield return 1;
        }
        // Restarting this coroutine by name, as Danqijiasu does, begins again from the trails'
        // current length rather than from 0.
        yield return new WaitForSeconds(2f);
        while (shipModel.GetComponent<LevelController>().Engines[0].GetComponent<ParticleSystemRenderer>().lengthScale > 0)
        {
            foreach (GameObject item in shipModel.GetComponent<LevelController>().Engines)
            {
                item.GetComponent<ParticleSystemRenderer>().lengthScale = item.GetComponent<ParticleSystemRenderer>().lengthScale - Time.deltaTime * 100;
            }
            yield return 1;
        }
        foreach (GameObject item in shipModel.GetComponent<LevelController>().Engines)
        {
            item.SetActive(false);
        }
    }
}
