/*
 * Moves a player ship along a track on every physics step. Forward position advances along z at a
 * speed that ramps up at the start. Sideways position follows a steering input taken from
 * screen-corner touches, a forward-raycast AI or the accelerometer, and is clamped between -20 and
 * 20. After each move a short sphere cast sorts what it touched by layer: layer 9 pickups start
 * boost or item-roll coroutines, layer 11 ends the race, layer 12 collects a coin and layer 0
 * crashes the ship. Speed effects run as coroutines that all write the shared playerspeed field,
 * most of them started and stopped by name so that later effects can cancel earlier ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class PlayerControl : MonoBehaviour {

	/// <summary>
	/// Edit reads the screen-corner touch zones and AI uses a forward raycast; Touch and
	/// Accelerometer both fall through to the accelerometer branch of GetSteerInput.
	/// </summary>
	public enum MobileInputMode {Edit, Touch,AI, Accelerometer };
	
	public GameObject MainCamera;
	public int LevelNum;

	public GameObject speedPowerUpParticle;
	public GameObject speedPowerDownParticle;
	public GameObject frozenHitParticle;
	public GameObject frozenParticle;
	public GameObject pickupCoinsParticle;
	public GameObject shieldParticle;
	public GameObject Danqijiasutexiao;

	public AudioClip[] sounds;

	[Tooltip("The starting speed of the vehicle - in m/s")]
	public float speed = 80;

	/// <summary>
	/// Also scales steering: FixedUpdate uses the point halfway between this value and 1, so a
	/// multiplier of 2 with steerSpeed 8 gives 8 × 1.5 = 12.
	/// </summary>
	private float speedMultiplier = 1f;

	[Tooltip("The steering speed of the vehicle")]
	public float steerSpeed = 8;
	
	[Tooltip("The amount the vehicle tilts when turning - in degrees")]
	public float tiltAngle = 30;

	[Tooltip("The speed at which the vehicle turns")]
	public float tiltSpeed = 10;

	[Tooltip("A prefab to instantiate when the vehicle crashes")]
	public GameObject collisionParticles;

	[Tooltip("Make the player invincible - useful for testing")]
	public bool isInvincible = false;

	[Tooltip("The Collision radius of the vehicle")]
	public float collisionRadius = 0.5f;

	[Tooltip("player左右平移变量")]
	public float playerTranslation = 0.1f;

	/// <summary>
	/// Indexed by the stored ship number in SetShipModel, so ship numbers 0 to 8 are covered; the
	/// value is the sideways distance moved per physics step at full steer input.
	/// </summary>
	public float[] playerTranslations = { 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f };
	
	[Header("Mobile Options")]
	[Tooltip("What input method to use on mobile devices")]
	public MobileInputMode inputMode = MobileInputMode.Accelerometer;

	[Tooltip("How sensitive the turning is to changes in the device orientation")]
	[Range(1,10)]
	public float accelerometerSensitivity = 4;

	[Tooltip("player初始速度")]
	public float initialPlayerSpeed=22f;

	[Tooltip("当前player速度")]
	public float playerspeed;
	public bool DaojuTrue;
	/// <summary>
	/// SuperMissileFlage is true for the duration of Chaojidan; while it is set, single-touch
	/// steering and MisslileHit are ignored.
	/// </summary>
	public bool SuperMissileFlage, SpeedUpFlage;
	public bool misslileFireFlage;
	public bool superMisslileFireFlage;	
	public bool shieldOpenFlage;
	public bool speedUpOpenFlage;

	//positive value = steer to the right
	//negative value = steer to the left
	public float steer;
	public float Steer {
		get { return steer; }
	}

	/// <summary>
	/// Base forward speed per ship number; SetShipModel adds 0.75 per upgrade level, so ship 2 at
	/// level 4 gets 21.5 + 3 = 24.5.
	/// </summary>
	public float[] initialPlayerSpeeds = { 20f, 20.75f, 21.5f, 22.25f, 23f, 23.75f, 24.5f, 25.25f, 26f };

	//positive value = tilt to the right
	//negative value = tilt to the left
	public float tilt;

	/// <summary>
	/// Set by a layer-0 hit; from then on Speed reports 0.
	/// </summary>
	private bool crashed = false;

	//positive value = moving forward
	public float Speed {
		get { 
			if (crashed) {
				return 0;
			}
			return speed * speedMultiplier; 
		}
	}

	public float SpeedMultiplier {
		get {
			return speedMultiplier;
		}

		set {
			speedMultiplier = value;
		}
	}
	/// <summary>
	/// Current x position: seeded from the transform in Awake, changed only by steering, and kept
	/// within -20 to 20.
	/// </summary>
	public float xzhou;//平移系数
	/// <summary>
	/// Current z position: seeded in Awake and advanced each physics step by the start ramp or by
	/// playerspeed.
	/// </summary>
	public float kaishi;

	/// <summary>
	/// The x and z positions are captured before anything moves, because FixedUpdate rebuilds the
	/// position from these two fields. Reset leaves playerspeed at 0.
	/// </summary>
	private void Awake() {
		kaishi = this.transform.position.z;
		xzhou = this.transform.position.x;
		powerupLayer = LayerMask.NameToLayer ("Powerup");
		SetShipModel ();
		Reset();
		// Needs an active scene object named exactly "gamecontroller" that carries a
		// Gamecontroller component.
		gamecontroller = GameObject.Find("gamecontroller").GetComponent<Gamecontroller>();
	}
    
    /// <summary>
    /// 全局音效
    /// </summary>
    private void PlaySound(string soundName)
    {
        // Searches linearly by clip name and plays only the first match; if no clip has that name,
        // nothing plays.
        foreach (var item in sounds)
        {
            if (item.name == soundName)
            {
                // Each call adds its own fully 3D AudioSource, so overlapping sounds do not cut
                // each other off; shanchuds removes the source after 5 seconds.
                AudioSource sfxAudio = gameObject.AddComponent<AudioSource>();
                sfxAudio.playOnAwake = false;
                sfxAudio.spatialBlend = 1.0f;
                sfxAudio.clip = item;
                sfxAudio.Play();
                StartCoroutine(shanchuds(sfxAudio));
                return;
            }
        }
    }
    /// <summary>
    /// WaitForSeconds counts scaled time. Only the AudioSource component is destroyed, and a clip
    /// longer than 5 seconds is cut off when it is.
    /// </summary>
    public IEnumerator shanchuds(AudioSource sfxAudio)
    {
        yield return new WaitForSeconds(5.0f);
        Destroy(sfxAudio);
    }
    public void Reset()
    {
        playerspeed = 0;
    }
    public GameObject shipModel;

    private string shipEnginesName;

    private int powerupLayer;
    private int airshipNub;
    private int airshipNubLevel;
    private string airshipNubSkinNub;
    public bool gameTutorialProp;//引导道具滚动
    public bool gameTutorialGold;//引导金币碰撞
     private bool setShipModelBool;//模型创建执行限制
    private int mingci;
    /// <summary>
    /// 飞船模型加载
    /// </summary>
    public void SetShipModel()
    {
        // Only the first call builds a model. The guard flag is set whether or not the
        // "airshipNub" key existed, so a later call does not retry.
        if (!setShipModelBool)
        {
            if (shipModel != null)
            {
                Destroy(shipModel);
            }
            if (PlayerPrefs.HasKey("airshipNub"))
            {
                airshipNub = PlayerPrefs.GetInt("airshipNub");
                print("player============="+ airshipNub);
                // The resource path is built from the stored number plus one, so a stored 0 loads
                // StarSparrowModular1. The model spawns at the player's pose and is then parented
                // so that it follows the player.
                shipModel = Instantiate(Resources.Load("scene/player/StarSparrowModular" + (airshipNub + 1)), transform.position, transform.rotation) as GameObject;
                Resources.UnloadUnusedAssets();
                shipModel.transform.parent = transform;
                // GetInt returns 0 when the level key is absent, so an unupgraded ship gets level
                // 0 and no speed bonus.
                shipModel.GetComponent<LevelController>().Level(PlayerPrefs.GetInt("Ship" + airshipNub + "Level"));
                initialPlayerSpeed = initialPlayerSpeeds[airshipNub];
                initialPlayerSpeed += PlayerPrefs.GetInt("Ship" + airshipNub + "Level") * 0.75f;
                playerTranslation = playerTranslations[airshipNub];
                if (PlayerPrefs.HasKey("Ship" + airshipNub + "SkinNub"))
                {
                    foreach (Transform child in shipModel.GetComponentsInChildren<Transform>())
                    {
                        // GetComponentsInChildren includes the root. Every renderer except those
                        // on the three named children gets its own fresh instance of the skin
                        // material named by the stored skin string.
                        if (child.name != "penguan1" && child.name != "penguan2" && child.name != "ParticleSystem")
                        {
                            if (child.GetComponent<Renderer>() != null)
                            {
                                child.GetComponent<Renderer>().sharedMaterial = Instantiate(Resources.Load("ShipMaterials/StarSparrow_" + PlayerPrefs.GetString("Ship" + airshipNub + "SkinNub"))) as Material;
                            }
                        }
                    }
                }
            }
        }
        setShipModelBool = true;
    }
    private Gamecontroller gamecontroller;
    public Jinengrang jineng;
	public UICombat uICombat;
    /// <summary>
    /// Keeps the AI on one chosen side for as long as the ray keeps hitting the same kind of
    /// obstacle; cleared when the ray sees nothing, or sees something not on layer 0.
    /// </summary>
    bool fangxiang = false;//防止AI一直向左或者向右
    int intxiang;//确定左右
    private void suiji()
    {
        // The integer overload excludes its maximum, so the result is 0 or 1, which gives a steer
        // direction of +1 or -1 with equal odds.
        int i = UnityEngine.Random.Range(0, 2);//随机生成0到1的整数
        if (i == 0)
        {
            intxiang = 1;
        }
        else
        {
            intxiang = -1;
        }
    }
    /// <summary>
    /// Holds the last Edit-mode steer value. A single touch outside both zones leaves it unchanged,
    /// so the ship keeps steering the last way until all touches lift. Chaojidan zeroes it.
    /// </summary>
    public float shuzhi = 0;
	/// <summary>
	/// Set when the finish line is crossed; from then on GetSteerInput always returns 0.
	/// </summary>
	private bool iscaozuo;//有操作动画
	private float GetSteerInput() {
        if (!iscaozuo)
        {
            if (inputMode == MobileInputMode.Edit)
            {
                if (Input.touchCount == 1)
                {
                    if (!SuperMissileFlage)
                    {
                        // The zones are the bottom-left and bottom-right corners: x below 16.7% or
                        // above 83.3% of the width, and y below 37.5% of the height. On a
                        // 1920×1080 screen the left zone is x < 320.6 and y < 405.
                        if (Input.GetTouch(0).position.x < 0.167f * Screen.width && Input.GetTouch(0).position.y < 0.375f * Screen.height)//判断触控位置
                        {
                            shuzhi = -1;
                        }
                        else if (Input.GetTouch(0).position.x > 0.833f * Screen.width && Input.GetTouch(0).position.y < 0.375f * Screen.height)//判断触控位置
                        {
                            shuzhi = 1;
                        }
                    }

                }
                else if (Input.touchCount > 1)//多点触控
                {

                    // Only the first two touches are checked. Both corners held gives 0; one
                    // corner held with the other touch outside the opposite corner gives that
                    // corner's direction; any other layout keeps the previous value.
                    if (Input.GetTouch(0).position.x < 0.167f * Screen.width && Input.GetTouch(0).position.y < 0.375f * Screen.height && Input.GetTouch(1).position.x > 0.833f * Screen.width && Input.GetTouch(1).position.y < 0.375f * Screen.height)//判断触控位置
                    {
                        shuzhi = 0;
                    }
                    else if (Input.GetTouch(0).position.x < 0.167f * Screen.width && Input.GetTouch(0).position.y < 0.375f * Screen.height && (Input.GetTouch(1).position.x < 0.833f * Screen.width || Input.GetTouch(1).position.y > 0.375f * Screen.height))//判断触控位置
                    {
                        shuzhi = -1;
                    }
                    else if (Input.GetTouch(1).position.x < 0.167f * Screen.width && Input.GetTouch(1).position.y < 0.375f * Screen.height && Input.GetTouch(0).position.x > 0.833f * Screen.width && Input.GetTouch(0).position.y < 0.375f * Screen.height)//判断触控位置
                    {
                        shuzhi = 0;
                    }
                    else if ((Input.GetTouch(1).position.x > 0.167f * Screen.width || Input.GetTouch(1).position.y > 0.375f * Screen.height) && Input.GetTouch(0).position.x > 0.833f * Screen.width && Input.GetTouch(0).position.y < 0.375f * Screen.height)//判断触控位置
                    {
                        shuzhi = 1;
                    }
                }
                else if (Input.touchCount == 0)
                {
                    shuzhi = 0;
                }
                return shuzhi;
            }
            else if (inputMode == MobileInputMode.AI)
            {
                //只参考前方碰撞
                RaycastHit hit;
                Vector3 forceDir = transform.TransformDirection(Vector3.forward);//将对象的方向从本地空间转换为世界空间
                // Casts 50 units along the ship's forward axis. Only layer 0, the same layer that
                // crashes the ship in FixedUpdate, makes the AI swerve.
                if (Physics.Raycast(transform.position, forceDir, out hit, 50))
                {
                    UnityEngine.Debug.DrawLine(transform.position, hit.point, Color.red);
                    if (hit.collider.gameObject.layer == 0)
                    {
                        if (!fangxiang)
                        {
                            suiji();
                            fangxiang = true;
                        }
                        return intxiang;//反向量
                    }
                    else
                    {
                        fangxiang = false;
                        return 0;
                    }
                }
                else
                {
                    fangxiang = false;
                    return 0;
                }
             }
            else
            {
                // Used by both Touch and Accelerometer modes.
                return accelerometerSensitivity * Input.acceleration.x;
            }
        }
        else
        {
            return 0;
        }
    }

	//steer left/right, move forward
	#region 失速
	public bool iskaishijiasu = true;
	/// <summary>
	/// Reset to 3 each time AccelerationBlanket starts and counted down once per frame.
	/// </summary>
	public float EddectTime = 3;
	public float Jiasuliang = 20;

	public float EddectTime2 = 3;
	public float Jiasuliang2 = 10;
	public float jiasudu = 0;
	#endregion
    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed timestep. In the start ramp, jiasudu
    /// grows by 2 per second and z advances by it. With playerspeed 22 the ramp lasts about 11 s
    /// and covers about 121 units; with playerspeed 0 it ends on the first step.
    /// </summary>
    private void FixedUpdate() {
		if (iskaishijiasu)
		{
			jiasudu += Time.deltaTime * 2;
			kaishi += Time.deltaTime * jiasudu;
			if(jiasudu> playerspeed)
            {
				jiasudu = playerspeed; 
				// On the step where the ramp ends, z advances twice: once by jiasudu and once by
				// playerspeed.
				kaishi += Time.deltaTime * playerspeed;
				iskaishijiasu = false;
            }

		}
		else
		{
			kaishi += Time.deltaTime * playerspeed;
		}

		float steerInput = GetSteerInput();
		float steerAmount = steerSpeed * Mathf.Lerp(speedMultiplier, 1.0f, 0.5f);
        // Eases toward the target by tiltSpeed × step of the remaining gap, so with tiltSpeed 10
        // and a 0.02 s step it closes 20% per step. Sideways movement below uses the raw input,
        // not this value.
        steer = Mathf.Lerp (steer, steerAmount * steerInput, tiltSpeed * Time.deltaTime);

        float tiltAmount = -steerInput * tiltAngle;
		tilt = Mathf.Lerp (tilt, tiltAmount, tiltSpeed * Time.deltaTime);

        // Setting world euler angles replaces the model's whole rotation with a pure z tilt.
        shipModel.transform.eulerAngles = new Vector3(0f, 0f,tilt);

        // At playerTranslation 0.05, full input and a 0.02 s step, the ship moves 2.5 units per
        // second, so crossing the 40-unit range takes 16 s.
        xzhou += steerInput * playerTranslation;
        if (xzhou < -20)
        {
            xzhou = -20;
        }
        if (xzhou > 20)
        {
            xzhou = 20;
        }
        // Position is rebuilt absolutely from xzhou and kaishi, so any other change to x or z is
        // overwritten each step; y is kept.
        transform.position = new Vector3(xzhou, transform.position.y, kaishi);
        float rayDistance = collisionRadius;

        RaycastHit hit;
		// The sphere starts collisionRadius behind the ship and travels 1 unit forward, so it
		// covers from just behind to just ahead of the ship. Only the first hit is handled each
		// step.
		if (Physics.SphereCast(gameObject.transform.position - rayDistance * Vector3.forward, collisionRadius, Vector3.forward, out hit, 1f)) {
			// Pickups are matched by object name; unknown names, and any pickup touched after the
			// finish, do nothing.
			if (hit.collider.gameObject.layer == 9&& !isover)
			{
				switch (hit.collider.gameObject.name)
				{
					case "SpeedPowerup":                 //加速道具
						// Started by name so that ColseSpeed, SuperMisslileHit and gameovers can
						// stop them by name.
						StartCoroutine("AccelerationBlanket");
						StartCoroutine("ShipEnginesParticleSystem");
						// Disables the pickup for 0.5 s; without this the per-step cast would
						// trigger it again on the next steps.
						StartCoroutine(DaojuRollshuaxin(hit.collider));
						uICombat.Lianjicishuchuan();
						uICombat.PlayZongFenshu(5);
						PlaySound("SpeedBoost");
						PlaySound("quanli");
						break;
					case "RollDJ":                    //可抽取普通道具
						// The roll only runs when jineng.jnshu holds fewer than two entries.
						// Otherwise the pickup is passed with no effect and stays enabled.
						if (jineng.jnshu.Count < 2)
						{
							jineng.StartRoll();
							StartCoroutine(DaojuRollshuaxin(hit.collider));
							uICombat.Lianjicishuchuan();
							uICombat.PlayZongFenshu(5);
							PlaySound("xiaoyin5");
						}
						break;
					case "RollDJJC":                 //可抽取紫色道具
						if (jineng.jnshu.Count < 2)
						{
							jineng.StartRoll();
							StartCoroutine(DaojuRollshuaxin(hit.collider));
							uICombat.Lianjicishuchuan();
							uICombat.PlayZongFenshu(5);
							PlaySound("xiaoyin5");
						}
						break;
					default:
						break;
				}




			}
			else if(hit.collider.gameObject.layer == 11&& !isover)//撞线
			{
				// Runs once: gameovers sets isover on its first frame, which closes this branch.
				gamecontroller.gameFinsh = true;
				gamecontroller.isjieshupaiming = true;
				// The rank read here decides the medal and the level-completion record in
				// gameovers.
				mingci = GetComponent<Mingcishezhi>().mingci;
				uICombat.uICombat.SetActive(false);
                iscaozuo = true;
                StartCoroutine("gameovers");
                GameObject.Find("BG_Audio").GetComponent<Musicjiaoben>().Bofangbeijing(2);
                PlaySound("win");
            }
			else if(hit.collider.gameObject.layer == 12)//金币
			{
                pickupCoinsParticle.GetComponent<ParticleSystem>().Play();
                uICombat.zengjiajinbi();
				PlaySound("bonus_01");
				Destroy(hit.collider.gameObject);
			}
			else if (hit.collider.gameObject.layer == 0)//撞击到其他物体
            {
                collisionParticles.SetActive(true);
                // Detached so it stays active when the player's children are deactivated below;
                // the camera is detached for the same reason.
                collisionParticles.transform.parent = null;
				PlaySound("Explosion");
                crashed = true;
                steer = 0;
                // Needs a direct child named "Main Camera".
                transform.Find("Main Camera").parent = null;
				playerspeed = 0;
                // Stops FixedUpdate, so there is no further movement or hit detection; coroutines
                // already started keep running.
                enabled = false;
				foreach (Transform child in transform)   //处于同一级目录下的对象，进行遍历children
				{
					child.gameObject.SetActive(false);
				}
                GameObject.Find("BG_Audio").GetComponent<Musicjiaoben>().Bofangbeijing(2);
				speedPowerUpParticle.SetActive(false);
				speedPowerDownParticle.SetActive(false);
				frozenHitParticle.SetActive(false);
				frozenParticle.SetActive(false);
				pickupCoinsParticle.SetActive(false);
				shieldParticle.SetActive(false);
				Danqijiasutexiao.SetActive(false);
                gamecontroller.GameDeath();
				GetComponent<Mingcishezhi>().isdead=true;
				uICombat.uICombat.SetActive(false);
            }
        }
    }

	/// <summary>
	/// Editor-only gizmo drawn at the ship's centre; the actual cast starts one radius behind it.
	/// </summary>
	void OnDrawGizmosSelected() {
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(transform.position, collisionRadius);
	}
	/// <summary>
	/// Living players sorted by mingci in ascending order; each one's list position is written back
	/// to its huoIndex.
	/// </summary>
	public List<Transform> huoplayer;
    public int huoIndex;
    /// <summary>
    /// The super missile targets the first entry of the sorted list, the lowest mingci, and fires
    /// only when this player's own mingci is not 0. Sorting after every add gives the same final
    /// order as one sort at the end.
    /// </summary>
    public void DaFrist()
    {
        if (superMisslileFireFlage)
        {
            superMisslileFireFlage = false;
        }
        huoplayer.Clear();
        foreach (var i in UICombat.instance.wanjia)
        {
            if (!i.GetComponent<Mingcishezhi>().isdead)
            {
                huoplayer.Add(i);
                huoplayer.Sort(delegate (Transform a, Transform b){ return a.GetComponent<Mingcishezhi>().mingci.CompareTo(b.GetComponent<Mingcishezhi>().mingci); });//比较排序生成新数组
            }
        }
        for (int i = 0; i < huoplayer.Count; i++)
        {
            huoplayer[i].GetComponent<Mingcishezhi>().huoIndex = i;
        }
        if (gameObject.GetComponent<Mingcishezhi>().mingci != 0)
        {
            gamecontroller.SuperMisslileFire(gameObject, huoplayer[0].transform);
            PlaySound("rocket");
        }

    }
    /// <summary>
    /// Fires at the player one place ahead in the sorted list: at huoIndex 2 the target is entry 1.
    /// A player at index 0 does not fire.
    /// </summary>
    public void DaQianFrist()
    {
        if (misslileFireFlage)
        {
            misslileFireFlage = false;
        }
        huoplayer.Clear();
        foreach (var i in UICombat.instance.wanjia)
        {
            if (!i.GetComponent<Mingcishezhi>().isdead)
            {
                huoplayer.Add(i);
                huoplayer.Sort(delegate (Transform a, Transform b) { return a.GetComponent<Mingcishezhi>().mingci.CompareTo(b.GetComponent<Mingcishezhi>().mingci); });//比较排序生成新数组
            }
        }
        for (int i = 0; i < huoplayer.Count; i++)
        {
            huoplayer[i].GetComponent<Mingcishezhi>().huoIndex = i;
        }
        if (gameObject.GetComponent<Mingcishezhi>().huoIndex != 0)
        {
            gamecontroller.MisslileFire(gameObject, huoplayer[gameObject.GetComponent<Mingcishezhi>().huoIndex - 1].transform);
            PlaySound("rocket");
        }
    }
    /// <summary>
    /// Stopping before starting restarts each effect from its beginning instead of running two
    /// copies of it.
    /// </summary>
    public void Danqijiasu()
    {
        if (speedUpOpenFlage)
        {
            speedUpOpenFlage = false;
        }
        StopCoroutine("ShipEnginesParticleSystem");
        StartCoroutine("ShipEnginesParticleSystem");
        StopCoroutine("SpeedUp");
        StartCoroutine("SpeedUp");
        PlaySound("SpeedBoost");
        PlaySound("danqi");
    }
    /// <summary>
    /// isInvincible absorbs the next missile hit in SuperMisslileHit or MisslileHit, which clear it
    /// and hide the shield. The layer-0 crash branch does not read it.
    /// </summary>
    public void ShieldOpen()
    {
        if (shieldOpenFlage)
        {
            shieldOpenFlage = false;
        }
        shieldParticle.gameObject.SetActive(true);
        isInvincible = true;
        PlaySound("xiaoyin2");
    }
    #region 道具结算
    //开启音速炸
    public void SuperMisslileHit()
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
            speedPowerDownParticle.GetComponent<ParticleSystem>().Stop();
            frozenHitParticle.GetComponent<ParticleSystem>().Play();
            // All speed coroutines are stopped first, so the freeze is the only effect that
            // restores playerspeed afterwards.
            StopCoroutine("Chaojidan");
            StopCoroutine("Jiansudan");
            StopCoroutine("SpeedUp");
            StopCoroutine("AccelerationBlanket");
            StartCoroutine("Chaojidan");
            PlaySound("Explosion");
        }

    }
    public void MisslileHit()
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

            // Ignored during the freeze, so a slowdown cannot replace Chaojidan before it
            // finishes.
            if (!SuperMissileFlage)
            {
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
    /// Hides the boost visuals and cancels the coroutines before they reach their reset, so
    /// playerspeed keeps whatever boost was already added.
    /// </summary>
    public void ColseSpeed()
    {
        StopCoroutine("AccelerationBlanket");
        StopCoroutine("SpeedUp");
        StopCoroutine("ShipEnginesParticleSystem");
        speedPowerUpParticle.gameObject.SetActive(false);
        foreach (GameObject engine in shipModel.GetComponent<LevelController>().Engines)
        {
            engine.gameObject.SetActive(false);
        }
    }
    //加速模块
    public IEnumerator AccelerationBlanket()
    {
        SpeedUpFlage = true;
        speedPowerUpParticle.gameObject.SetActive(true);
        speedPowerUpParticle.transform.Find("FxShield/shift_shield").GetComponent<TextureShifter>().Zhixing();

        EddectTime = 3;
        playerspeed += Jiasuliang;
        while (EddectTime > 0)
        {
            EddectTime -= Time.deltaTime;
            yield return 1;
        }
        playerspeed = initialPlayerSpeed;
        speedPowerUpParticle.gameObject.SetActive(false);
        SpeedUpFlage = false;
    }
    //单加速模块
    IEnumerator SpeedUp()
    {
        SpeedUpFlage = true;
        EddectTime2 = 3;
        Danqijiasutexiao.SetActive(true);
        playerspeed += Jiasuliang2;
        while (EddectTime2 > 0)
        {
            EddectTime2 -= Time.deltaTime;
            yield return 1;
        }
        Danqijiasutexiao.SetActive(false);
        playerspeed = initialPlayerSpeed;
        SpeedUpFlage = false;
    }
    //道具刷新
    public IEnumerator DaojuRollshuaxin(Collider col)
    {
        // Needs a child named "Cube"; the collider and that child come back after 0.5 s.
        col.enabled = false;
        col.transform.Find("Cube").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        col.enabled = true;
        col.transform.Find("Cube").gameObject.SetActive(true);
    }
    #endregion

    //结束当前局
    private bool isover;//结束跑道只执行一次
    /// <summary>
    /// Spawns the end camera 20 ahead and 1 up, shifted 1 unit toward x = 0, then brakes from 20 at
    /// 8.5 per second, about 2.35 s.
    /// </summary>
    private IEnumerator gameovers()
    {
        isover = true;
        GameObject fxjiansu;
        GameObject xiangji;
        Vector3 vector2;
        if (this.transform.position.x > 0)
        {
            Vector3 vector = new Vector3(-1, 1, 20);
            fxjiansu = Resources.Load("Cameraweozhji") as GameObject;
            vector2 = transform.position;//player位置
            xiangji = Instantiate(fxjiansu, vector2 + vector, Quaternion.identity);
        }
        else
        {
            Vector3 vector = new Vector3(1, 1, 20);
            fxjiansu = Resources.Load("Cameraweozhji") as GameObject;
            vector2 = transform.position;//player位置
            xiangji = Instantiate(fxjiansu, vector2 + vector, Quaternion.identity);
        }
        StopCoroutine("ShipEnginesParticleSystem");
        StopCoroutine("Jiansudan");
        StopCoroutine("SpeedUp");
        StopCoroutine("AccelerationBlanket");
        speedPowerDownParticle.SetActive(false);
        speedPowerDownParticle.GetComponent<ParticleSystem>().Stop();
        Danqijiasutexiao.SetActive(false);
        speedPowerUpParticle.gameObject.SetActive(false);
        foreach (GameObject engine in shipModel.GetComponent<LevelController>().Engines)
        {
            engine.gameObject.SetActive(false);
        }
        playerspeed = 20;
        while (playerspeed > 0)
        {
            playerspeed -= Time.deltaTime * 8.5f;
            yield return 1;
        }
        playerspeed = 0;
        yield return new WaitForSeconds(0.5f);

        // The medal shows only after the tutorial is done, for first place, on a level not yet
        // recorded as complete.
        if (PlayerPrefs.GetInt("GameTutorial") == 1)
        {
            LevelNum = PlayerPrefs.GetInt("LevelNum");
            if (mingci == 0&& PlayerPrefs.GetInt("LevelComplete"+ LevelNum) == 0)
            {
                yield return new WaitForSeconds(1f);
                xiangji.transform.Find("xunzhang").gameObject.SetActive(true);
                uICombat.menuSound.PlaySound(17);
                yield return new WaitForSeconds(4f);
            }
          }
        yield return new WaitForSeconds(1f);
        gamecontroller.Gameover();
        // If GameTutorial is 0, the run is recorded as the tutorial instead of a level result.
        if (PlayerPrefs.GetInt("GameTutorial") == 0)
        {
            PlayerPrefs.SetInt("GameTutorial", 1);
        }
        else if (mingci == 0)
        {
            LevelNum = PlayerPrefs.GetInt("LevelNum");
            PlayerPrefs.SetInt("LevelComplete" + LevelNum, 1);
            ADController.instence.Maidian("level_end", "" + LevelNum, "1");
        }
        else
        {
            ADController.instence.Maidian("level_end", "" + LevelNum, "0");
        }
        ADController.instence.chapingAD(100);
        ADController.instence.hidefloatAD();
    }
    /// <summary>
    /// Turns off the same speed visuals as gameovers without touching playerspeed or any coroutine.
    /// </summary>
    public void NETJieshugame()
    {
        speedPowerDownParticle.SetActive(false);
        speedPowerDownParticle.GetComponent<ParticleSystem>().Stop();
        Danqijiasutexiao.SetActive(false);
        speedPowerUpParticle.gameObject.SetActive(false);
        foreach (GameObject engine in shipModel.GetComponent<LevelController>().Engines)
        {
            engine.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Brakes at 20 per second until playerspeed is below the base speed minus 10 (22 to under 12
    /// takes about 0.5 s), holds for 2.9 s, then climbs back at 20 per second. DaojuTrue is cleared
    /// only when the race is not over.
    /// </summary>
    IEnumerator Jiansudan()
    {
        DaojuTrue = true;
        SpeedUpFlage = false;
        Danqijiasutexiao.SetActive(false);
        speedPowerUpParticle.SetActive(false);
        speedPowerDownParticle.SetActive(false);
        speedPowerDownParticle.GetComponent<ParticleSystem>().Stop();
        while (playerspeed >= initialPlayerSpeed-10)
        {
            playerspeed -= Time.deltaTime * 20;
            yield return 1;
        }
        speedPowerDownParticle.SetActive(true);
        speedPowerDownParticle.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(2.9f);
        speedPowerDownParticle.GetComponent<ParticleSystem>().Stop();
        speedPowerDownParticle.SetActive(false);
        if (!isover)
        {
            while (playerspeed < initialPlayerSpeed)
            {
                playerspeed += Time.deltaTime * 20;
                yield return 1;
            }
            playerspeed = initialPlayerSpeed;
            DaojuTrue = false;
        }

    }
    /// <summary>
    /// Stops the ship and steering, shows the freeze effect after 0.1 s for 4 s, then climbs back
    /// at 40 per second, reaching 22 in about 0.55 s.
    /// </summary>
    IEnumerator Chaojidan()
    {
        SuperMissileFlage = true;
        DaojuTrue = true;
        SpeedUpFlage = false;
        Danqijiasutexiao.SetActive(false);
        speedPowerUpParticle.SetActive(false);
        frozenParticle.gameObject.SetActive(false);
        if (playerspeed > 0)
        {
            playerspeed = 0;
        }
        shuzhi = 0;
        yield return new WaitForSeconds(0.1f);
        frozenParticle.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        SuperMissileFlage = false;
        frozenParticle.gameObject.SetActive(false);
        DaojuTrue = false;
        if (!isover)
        {
            while (playerspeed < initialPlayerSpeed)
            {
                playerspeed += Time.deltaTime * 40;
                yield return 1;
            }
            playerspeed = initialPlayerSpeed;
        }

    }

    /// <summary>
    /// Grows every engine's lengthScale at 100 per second to 25 (about 0.25 s), holds 2 s, then
    /// shrinks it back. Only Engines[0] is tested, so at least one engine is required, and the
    /// others follow it because they get the same step.
    /// </summary>
    public IEnumerator ShipEnginesParticleSystem()
    {
        foreach (GameObject engine in shipModel.GetComponent<LevelController>().Engines)
        {
            engine.gameObject.SetActive(true);
        }
        while (shipModel.GetComponent<LevelController>().Engines[0].GetComponent<ParticleSystemRenderer>().lengthScale < 25)
        {
            foreach (GameObject engine in shipModel.GetComponent<LevelController>().Engines)
            {
                engine.GetComponent<ParticleSystemRenderer>().lengthScale += (Time.deltaTime * 100);
            }
            yield return 1;
        }
        yield return new WaitForSeconds(2f);
        while (shipModel.GetComponent<LevelController>().Engines[0].GetComponent<ParticleSystemRenderer>().lengthScale > 0)
        {
            foreach (GameObject engine in shipModel.GetComponent<LevelController>().Engines)
            {
                engine.GetComponent<ParticleSystemRenderer>().lengthScale -= (Time.deltaTime * 100);
            }
            yield return 1;
        }
        foreach (GameObject engine in shipModel.GetComponent<LevelController>().Engines)
        {
            engine.gameObject.SetActive(false);
        }
    }


}
