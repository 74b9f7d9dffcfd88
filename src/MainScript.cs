/*
 * Runs one driving round. The player car steers sideways by tilt while pooled enemy cars,
 * obstacles, pickups and coins are spawned, and distance, time, score, achievements and a win
 * check are kept up. GameStart is a shared screen-state code that FixedUpdate, Update, OnGUI and
 * the touch callbacks all branch on; within this class only SwitchGameStar changes it, and it
 * saves the old code in GameLastStar. Speed is a separate state machine in CarMoveStart: touches
 * and pickups change it through SwitchCarMoveStart, and Car_move applies it each Update. A
 * collision sets is_des, which CarKongZhi turns into a crash spin and a lost life, while reaching
 * enddist runs win, run_time and the G_WIN animation before G_END. Start fixes the speed bounds,
 * builds the three MemberManager pools and opens the tutorial state, and later calls rely on what
 * it sets.
 */
using System;
using UnityEngine;

public class MainScript : ContralGameObject
{

    /// <summary>
    /// Screen-state codes kept in GameStart. G_ACH and G_SHOP make OnGUI return early, so those
    /// screens are drawn elsewhere.
    /// </summary>
    public const int G_Read = 6;
    /// <summary>
    /// GameStart begins as G_STOP. Pause, shop and tutorial screens return to the saved
    /// GameLastStar, so a state change must go through SwitchGameStar to keep that saved value
    /// right.
    /// </summary>
    public const int G_STOP = 0;
    public const int G_START = 1;
    public const int G_END = 2;
    public const int G_TIC = 3;
    public const int G_TASK = 4;
    public const int G_ACH = 5;
    public const int G_SHOP = 7;
    public const int G_WIN = 8;

    public static float ScreenWidth = 480f;
    public static float ScreenHeight = 800f;
    public static bool MusicSetting = true;
    public static bool Sound = true;
    /// <summary>
    /// Public static, so the screen state is one value for the whole program rather than per
    /// instance. Inside this class only SwitchGameStar assigns these two.
    /// </summary>
    public static int GameStart = G_STOP;
    public static int GameLastStar = G_STOP;

    /// <summary>
    /// Item counts. Each is decremented on use and saved with LoadData.Set_JinDaoDan. When the
    /// guided run is not yet done, initData raises hdjingdeng and hddaodan to 1 if they are zero.
    /// </summary>
    public static int baohuduNo;		//护盾数量
    public static int danqiNo;			//氮气数量
    public static int hdjingdeng;
    public static int hddaodan;

    /// <summary>
    /// Car movement states handled by Car_move.
    /// </summary>
    private const int CAR_OVERST = -1;
    /// <summary>
    /// Speed states as applied by Car_move. CAR_OVERST zeroes speed after a crash. CAR_0ST holds
    /// _moveSpeedMinMin. CAR_1ST eases down to _moveSpeedMin. CAR_2ST climbs toward _moveSpeedMax
    /// using the acceleration table. CAR_3ST climbs toward _moveSpeedMaxMax while nitro time lasts.
    /// </summary>
    private const int CAR_0ST = 0;		//减速
    private const int CAR_1ST = 1;		//
    private const int CAR_2ST = 2;		//加速 
    private const int CAR_3ST = 3;		//氮气

    /// <summary>
    /// Upper bound for _addMoveSpeedTime, counted down by Time.deltaTime in Speed_3ST. It also
    /// scales the nitro bar in draw_game. The first nitro pickup during the tutorial raises it to
    /// 15.
    /// </summary>
    private float _addMoveSpeedTimeMax = 10;      //氮气的时间

    /// <summary>
    /// Indexed by UI.CarID. Start derives all four speed bounds from one entry. For example, base
    /// 40 gives min 40, max 60, top 80 and brake floor 40 - 40/3 ≈ 26.67.
    /// </summary>
    private float[] car_speed = {				//这是车初始速度
									40,  
									45,
									50,
									55,
									60,
									65,
									70,
									80
								};
    /// <summary>
    /// Also indexed by UI.CarID. In CarKongZhi a tilt of 0.5 with value 30 shifts the car 0.5*30/70
    /// ≈ 0.21 units sideways per FixedUpdate and yaws it by -7.5 degrees.
    /// </summary>
    private float[] car_manipulationSpeed = { 		//这是车的手动操作方向
									30,
									31,
									34,
									37,
									40,
									42,
									44,
									45,
									47,
									50,
								 };
    /// <summary>
    /// Rows are UI.CarID and columns are (int)Lv. distance clamps Lv to 0..4, so the column stays
    /// inside the five entries. Acceleration per second drops as Lv rises; for example, row 0 gives
    /// +3 at Lv 0 and +0.2 at Lv 4.
    /// </summary>
    private float[,] car_add_move_speed_all = {     //车的加速速度
                                      { 3,2.5f,2,0.8f,0.2f},
                                      { 4,3.5f,3,1,  0.5f },
                                      { 5,4,   3,1.5f,1   },
                                      { 6,5,   3,2,   1.5f},
                                      { 7,6,   5,3,   2   },
                                      { 8,7,   5,3,   2.5f},
                                      { 9,8,   7,4,   3.5f},
                                      {10,9,   8,7,   5   },
			};

    /// <summary>
    /// Speed-scaled wait before the next single enemy car. It is redrawn at random after each
    /// spawn: 0.2 to 2 in Create_E and 0.2 to 3 in Create_E_huodong.
    /// </summary>
    private float RanTime = 1f;	//开始生成小车的时间
    /// <summary>
    /// Five lane x positions, used for enemy cars, icons, coins and missiles. pointlist2 holds the
    /// two x positions used for obstacles.
    /// </summary>
    private float[] pointlist = new float[] { 4, 2, 0, -2, -4 }; //车的位置 
    private float[] pointlist2 = new float[] { 3, -3 };
    /// <summary>
    /// Obstacle name lists. CreateProps picks from the one matching UI.map_id 1 to 4.
    /// Create_E_huodong draws from zhangai, which joins all of them.
    /// </summary>
    private string[] map1 = new string[] { "jinggai", "shumu" };
    private string[] map2 = new string[] { "tiesiwang", "you" };
    private string[] map3 = new string[] { "mulan", "shadui" };
    private string[] map4 = new string[] { "tiesiwang", "huokeng" };
    private string[] zhangai = new string[] { "jinggai", "shumu", "tiesiwang", "you", "mulan", "shadui", "tiesiwang", "huokeng" };
    /// <summary>
    /// Coin-run length. A run places one coin per step until goldalgorithm passes this value, so
    /// the first run has 6 coins and later runs, with a new value of 2 to 4, have 3 to 5.
    /// </summary>
    private int goldlist = 5;		//算法随机数
    private float Rand_time = 1;		//算法随机时间单位
    /// <summary>
    /// Static speed values. Start sets the four bounds from car_speed. _moveSpeed is reset to
    /// _moveSpeedMin by NewGame and LifeGame.
    /// </summary>
    public static float _moveSpeed;		//车当前速度
    public static float _moveSpeedMax;	//车最大初始速度	
    public static float _moveSpeedMin;	//车最小初始速度
    public static float _moveSpeedMaxMax;	//车最大 加速
    public static float _moveSpeedMinMin;	//车最小 加速
    private float _addMoveSpeedTime;	//车氮气加速时间
    private float _manipulation;		//车操作值
    private float _manipulationSpeed;	//操作方向值
    private float _add_move_speed;		//加速度

    /// <summary>
    /// Static reference to this object's transform, set in Start. CreateCar parents the visible
    /// model under it.
    /// </summary>
    public static Transform mYcar; //
    /// <summary>
    /// Crash timer. CarKongZhi spins the car while it is at most 1, then takes a life and resets it
    /// to 0.
    /// </summary>
    private float overtime;					//游戏输入运行判定时间

    private float _Ai_speed;					//AI车前进速度
    public static GameObject Car_Tag;					//当前车位置

    public GameObject[] weiqi;//少用
    private GUISkin GameSkin = null;	//游戏面皮
    private GUISkin AchSkin = null;		//成就界面皮

    public GameObject texiao;			//加入保护效果
    public GameObject gold_ef;		//加入金币携带效果	
    public GameObject liuguang;//车加速效果

    private bool wudi = false;//无敌

    /// <summary>
    /// Three pools: enemy cars, icons and coins, and obstacles. Each is bound in Start to a scene
    /// object and a resource folder, and AddMember names are passed to them.
    /// </summary>
    private MemberManager EnemyManager;	//车资源池
    private MemberManager IocnManager;	//道具资源池	
    private MemberManager AttackManager;//阻碍资源池

    /// <summary>
    /// Width of one of the four Lv bands between _moveSpeedMin and _moveSpeedMax. For example, (60
    /// - 40) / 4 = 5 speed units per band.
    /// </summary>
    private float _move_lv_speed;		// 显示 划动符号用 速度/(最大速度/划动符号数量)

    public AudioSource music_turn;		//车磕碰时音效
    public AudioSource music_hurt;		//撞车了
    public AudioSource music_run;		//跑动时声音
    public AudioSource music_Sound321;	//开始时 321
    public AudioSource music_Gold;		//捡到金币手
    public AudioSource music_jc;		//使用磁场时
    public AudioSource music_click;		//窗口点击时
    public AudioSource boon;		//开始时引擎声音
    public AudioSource fashe;		//发射导弹时
    public AudioSource pengzhaung;		//碰撞时
    public AudioSource score;		//星星出击时
    public AudioSource shengli;		//胜利时

    private float IndexDeltaTime = 0;//开始等待时用
    private float Camera_add_z;//当按下氮气时，摄像头要后退的距离
    /// <summary>
    /// Camera pull-back amount, 0 to 5. MainCamera ramps it up during nitro and back down
    /// afterwards.
    /// </summary>
    private float emovex;//氮气前后移动时间

    private float gametime;
    private int RandIndex;
    private float iocn_time;
    private float Attack_time;

    private float goldtime;
    private int goldalgorithm;
    private int goldpoint;
    private bool gold_tru;

    private float enable_time;

    private float yindaoTime;

    private float IocmIndextime;

    /// <summary>
    /// Set to 1 when nitro starts. While it is 1, the spawners add bursts of three cars and
    /// OnTouchMoved refuses to start the brake. The spawners clear it once nitro time falls below
    /// 3.
    /// </summary>
    private int IocmIndex;//氮气时产生小车车的数量开关 == 1 表示氮气状态
    private int gold_iocn;
    /// <summary>
    /// Nitro seconds added per nitro pickup. It is 5 after the guided run and 50 before it, so
    /// before then a single pickup fills the tank up to _addMoveSpeedTimeMax.
    /// </summary>
    private int adddanqi;//初始氮气数量

    public GameObject baozha2;

    /// <summary>
    /// Set in Start to half the starting speed. During the crash spin the car drifts forward at
    /// last_sp / 3 per second.
    /// </summary>
    public static float last_sp;//s保留玩家上一次的速度。
    private float ang;//显示速度的旋转角度
    private Matrix4x4 oldMatrix;//保留旧的GUI矩阵


    private float Accelerator;//加速度

    /// <summary>
    /// Selects the panel draw_Stop shows: 0 pause menu, 1 end options, 2 empty-item prompt, 3 and 4
    /// yes/no prompts, 5 settings box, and 100 an invisible wait on fuhuiindex.
    /// </summary>
    private int stopindex;
    public static bool muse = false;
    private int shouzhi_id;
    private int loadnextmap;

    private int teachindex;
    public GameObject miss;//导弹

    //成就
    private int iocn_index;
    /// <summary>
    /// Read and reset to 0 by draw_Stop case 100. A value of 1 restores lives and resumes; a value
    /// of 2 loads the menu.
    /// </summary>
    public static int fuhuiindex = 0;

    private float index_ach;
    private bool shou_ach;
    public static int LifeNo = 0;
    /// <summary>
    /// Brake gauge. It grows by deltaTime/2 while braking, so it reaches 1 after 2 seconds, and
    /// shrinks when released. Once it passes 1, braking is refused and its HUD is hidden until
    /// NewGame or LifeGame reset it.
    /// </summary>
    private float shacheindex;//手刹符号

    private int indexhuo;//火花特效产生时间
    private string[] huo = new string[] { "huoyan1", "huoyan2", "huoyan3" };

    //地图划分
    private float lv1;
    private float lv2;
    private float lv3;
    private float lv4;
    private float lv5;
    private float gamedist;
    /// <summary>
    /// Current speed band, 0 to 4, computed in distance. It indexes car_add_move_speed_all and
    /// drives the band arrows.
    /// </summary>
    private float Lv;
    private float gamedistAll;
    /// <summary>
    /// Score, recomputed in distance as whole distance plus twice the coins gained this round.
    /// </summary>
    private int scoreadd;
    private float game_time;
    /// <summary>
    /// Round clock. distance adds 3 to haomiao per FixedUpdate and wraps before 100, so miao
    /// advances once every 34 steps and fen after 60 of those.
    /// </summary>
    private int haomiao;
    private int miao;
    private int fen;
    /// <summary>
    /// Lifetime distance, static and never reset here. Ach_Ing compares it with the distance goals
    /// and saves it with LoadData.SetAlldist.
    /// </summary>
    public static float AllDist;
    private bool shacheIs;

    private int game_index;

    //*判断无敌是否生效	
    private int wudiTime = 7;		//护盾时间
    /// <summary>
    /// Shield timer. inv adds fixedDeltaTime/2 per step, so the limit of 7 lasts 14 seconds of
    /// fixed time, and the effect blinks during the last 2 units.
    /// </summary>
    private float invtime;
    private int iivt;

    public static bool lights = false;		//激光是否生效
    private float lights_time = 10;	//激光使用时间
    private float lights_lasttime;

    /// <summary>
    /// Overtake counters. NewGame and LifeGame zero Overtake and Overtaking. AllOvertake is only
    /// read here, by the overtake achievements.
    /// </summary>
    public static int Overtake = 0;	//超车数
    public static int Overtaking = 0;	//记录超车中数量
    public static int AllOvertake = 0;	// 总超车数
    public static int HigScore = 0;	//最高成绩
    private int GainGold;//获得金币数量

    /// <summary>
    /// Magnet length in seconds. MagnetS counts magnet_lasttime up to it with Time.deltaTime and
    /// then clears Magnet.
    /// </summary>
    private float magnet_time = 5;	//磁场作用时间
    private float magnet_lasttime;
    public static bool Magnet = false;//吸引磁场开关

    private bool ingTask;
    private bool ing_ach;
    private int Ach_Ing_index;//目前成就项目索引
    /// <summary>
    /// Achievement banner x offset. It slides from -450 to 0, pauses, then moves to 450 before
    /// being reset.
    /// </summary>
    private float ach_move_x = -450;//成就面板移动到屏幕坐标 x
    private float ach_time;//停顿时间
    private int draw_ach_sw = 0;//成就面板移动方向

    public static bool is_des;//确定是否撞车

    /// <summary>
    /// Ach_Ing does nothing until this passes 2 seconds. It is reset only when a goal is met, so
    /// until then the checks repeat on every call.
    /// </summary>
    private float action_time;//每隔action_time 时间 向成就管理器里扔数据

    /// <summary>
    /// One flag per achievement, where 1 means earned. draw_Ach_ok sets it, and isAchShow reports
    /// whether any are set.
    /// </summary>
    public static int[] Ach_data = new int[26]; //用来记录项对应数字是否完成

    /// <summary>
    /// Column 0 holds current progress and column 1 the goal. Ach_Ing uses rows 0-6 for AllDist,
    /// 14-16 for AllOvertake, 17-19 for UI.Gold, 20-22 for NitNo and 23-24 for scoreadd.
    /// </summary>
    public static int[,] Ach_Com_Data = new int[,]		//变化的成就数据
    {
	 {0,    500},
	 {0,  50000},
	 {0, 100000},
 	 {0, 300000},
	 {0, 500000}, 
	 {0, 1000000},
	 {0, 5000000},
	 {0,1},
	 {0,1},
	 {0,1},
	 {0,1},	
	 {0,1},
	 {0,1},
	 {0,1},
	 {0,100},
	 {0,1000},
	 {0,5000},
	 {0,100000},
	 {0,200000},
	 {0,1000000},
	 {0,1},
	 {0,10},
	 {0,30},
	 {0,50000},
	 {0,100000}

    };

    /// <summary>
    /// Nitro activations, counted when nitro starts from a button or a full tank and saved with
    /// LoadData.SetAllNitNo. Ach_Ing checks it against rows 20-22.
    /// </summary>
    public static int NitNo;// 一辆车的加速次数

    /// <summary>
    /// Setup order matters: initData sets jiaoxue_bool and enddist, then the bounds are derived,
    /// the pools are bound, mYcar is captured before CreateCar uses it, and the state is set to
    /// G_TIC before NewGame resets the run.
    /// </summary>
    void Start()
    {
        UI.GAMEPLAY_ING = 1;
        if (GameSkin == null)
        {
            GameSkin = Resources.Load("Skin/GameSkin") as GUISkin;
        }


        if (AchSkin == null)
        {
            AchSkin = Resources.Load("Skin/SkinAch") as GUISkin;
        }

        initData();
        // With base b, the max is 1.5b, the min is b, the top is 2b and the brake floor is b -
        // b/3. Float division keeps the fractions; for example, b = 45 gives 67.5, 45, 90 and 30.
        _moveSpeedMax = car_speed[UI.CarID] + (car_speed[UI.CarID] / 2);
        _moveSpeedMin = car_speed[UI.CarID];
        _moveSpeedMaxMax = car_speed[UI.CarID] + (car_speed[UI.CarID]);
        _moveSpeedMinMin = car_speed[UI.CarID] - (car_speed[UI.CarID] / 3);
        _manipulationSpeed = car_manipulationSpeed[UI.CarID];
        _moveSpeed = _moveSpeedMin;
        // Four bands span min to max, so Lv rises by 1 for every _move_lv_speed of speed above the
        // minimum.
        _move_lv_speed = (_moveSpeedMax - _moveSpeedMin) / 4;

        EnemyManager = new MemberManager();
        IocnManager = new MemberManager();
        AttackManager = new MemberManager();
        // Each pool needs a scene parent and a resource path prefix, so these scene objects must
        // exist when Start runs.
        EnemyManager.Init(GameObject.Find("EnemyVehicles").transform, "Ecar/");
        IocnManager.Init(GameObject.Find("IconVehicles").transform, "Daoju/");
        AttackManager.Init(GameObject.Find("AttackManager").transform, "Daoju/");

        mYcar = transform;
        // The starting z is kept so NewGame and LifeGame can put the car back on its start line.
        CarZ = mYcar.position.z;

        CreateCar();		//根据当前选择的车生成车模型


        // teachindex starts at 0, so the first OnGUI pass runs the intro tutorial chain. Its last
        // step sees GameLastStar == G_STOP and moves to the G_Read countdown.
        SwitchGameStar(G_TIC);




        for (int i = 0; i < weiqi.Length; i++)
        {
            weiqi[i].gameObject.SetActiveRecursively(true);


        }



        // NewGame runs after the state switch, so the reset does not touch GameStart.
        NewGame();




        // Preloads one member per icon name and then one per car name, each followed by
        // ClearBranchs, before play begins.
        initIocn();
        // last_sp starts at half the starting speed and sets the crash drift rate.
        last_sp = _moveSpeed / 2;
        initCar();


    }



    /// <summary>
    /// Adds one member for every name in ObjName.iocnName at a random lane, at height 2 and z -15,
    /// and then calls ClearBranchs on the pool.
    /// </summary>
    void initIocn()
    {
        for (int t = 0; t < ObjName.iocnName.Length; t++)
        {
            IocnManager.AddMember(ObjName.iocnName[t], "IconAll", new Vector3(pointlist[UnityEngine.Random.Range(0, 5)], 2, -15));
        }
        IocnManager.ClearBranchs();
    }

    /// <summary>
    /// Loads the model for UI.CarID, rotates it to (270,180,0) and parents it under this transform
    /// so it moves with the car. The texture table holds four entries per car, so CarID 2 with
    /// color 1 reads index 9.
    /// </summary>
    void CreateCar()
    {
        GameObject Mycar = (GameObject)Instantiate(Resources.Load("Mycar/" + UI.CarID), mYcar.position, Quaternion.identity);
        Mycar.transform.eulerAngles = new Vector3(270, 180, 0);
        Mycar.transform.parent = mYcar.transform;
        Mycar.transform.GetChild(0).GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Mycar/" + UI.texture_name[UI.CarID * 4 + UI.car_current_color[UI.CarID]]);
    }

    private float CarZ;
    private int CarMoveStart;		//控制车启动状态				
    private int CarMoveStart_last;



    /// <summary>
    /// Escape during play pauses with the pause menu (stopindex 0) and freezes time. Escape on the
    /// achievement screen goes to the results screen. OnTouch then handles the screen touches.
    /// </summary>
    void gameTouch()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && GameStart == G_START)
        {
            SwitchGameStar(G_STOP);
            stopindex = 0;
            Time.timeScale = 0;
        }
        if (Input.GetKeyUp(KeyCode.Escape) && GameStart == G_ACH)
        {
            SwitchGameStar(G_END);
        }
        OnTouch();//别删这个
    }


    /// <summary>
    /// Called from Update only in G_START. The CAR_1ST case also stops the running sound, which
    /// Speed_2ST and Speed_3ST keep playing.
    /// </summary>
    void Car_move()
    {

        switch (CarMoveStart)
        {
            case CAR_OVERST:
                Speed_OVERST();
                break;
            case CAR_0ST:
                Speed_0ST();
                break;
            case CAR_1ST:
                if (music_run.isPlaying)
                {
                    music_run.Stop();
                }
                Speed_1ST();
                break;
            case CAR_2ST:
                Speed_2ST();
                break;

            case CAR_3ST:
                Speed_3ST();
                break;
        }

        if (CarMoveStart != CAR_3ST)
        {
            // Speed_3ST turns the liuguang effect on each frame, and this turns it off in every
            // other state.
            liuguang.SetActiveRecursively(false);
        }

    }

    /// <summary>
    /// Plays even if the sound is already playing, so it can restart it. Unlike PlayMusic, it does
    /// not check for an existing play.
    /// </summary>
    public static void boomm(AudioSource au)
    {
        if (MusicSetting == true)
        {
            au.Play();
        }
        else return;
    }

    /// <summary>
    /// Plays only when MusicSetting is on and the source is not already playing, so calling it
    /// every frame keeps one continuous play rather than restarting it.
    /// </summary>
    public static void PlayMusic(AudioSource audio)
    {
        if (MusicSetting == true)
        {
            if (audio.isPlaying)
            {
                return;
            }
            audio.Play();
        }
    }


    public static void StopMusic(AudioSource audio)
    {
        audio.Stop();
    }

    /// <summary>
    /// Same as the one-argument form, but it also returns at once while is_des is set, so the run
    /// sound cannot start again during a crash.
    /// </summary>
    public static void PlayMusic(AudioSource audio, bool it)
    {
        if (is_des == true) return;

        if (MusicSetting == true)
        {
            if (audio.isPlaying == true)
            {
                return;
            }

            audio.Play();
        }
    }

    /// <summary>
    /// A request for the current state changes nothing, so CarMoveStart_last keeps the state before
    /// the last real change. Speed_0ST reads that value to see whether it interrupted nitro.
    /// </summary>
    void SwitchCarMoveStart(int str)
    {
        if (CarMoveStart != str)
        {
            // Entering acceleration from below the minimum, for example right after a brake at the
            // floor speed, snaps speed up to _moveSpeedMin first.
            if (str == CAR_2ST && _moveSpeed < _moveSpeedMin)
            {
                _moveSpeed = _moveSpeedMin;
            }
            CarMoveStart_last = CarMoveStart;
            CarMoveStart = str;
        }
    }

    /// <summary>
    /// Counts nitro time down by Time.deltaTime and clamps it at 0. On the first frame it is 0, it
    /// switches to CAR_1ST and returns without accelerating.
    /// </summary>
    void Speed_3ST()
    {
        runmusic();
        liuguang.SetActiveRecursively(true);
        if (_addMoveSpeedTime > 0)
        {
            if (_addMoveSpeedTime > Time.deltaTime)
            {
                _addMoveSpeedTime -= Time.deltaTime;
            }
            else
            {
                _addMoveSpeedTime = 0;
            }
        }
        else
        {
            _addMoveSpeedTime = 0;
            SwitchCarMoveStart(CAR_1ST);
            return;
        }

        // Adds 25 per second up to the top speed. For example, from 60 with a top of 80 it takes
        // 0.8 seconds.
        if (_moveSpeed < _moveSpeedMaxMax)
        {
            _moveSpeed += Time.deltaTime * 25;

        }
        else
        {
            _moveSpeed = _moveSpeedMaxMax;
        }
    }

    void runmusic()
    {
        PlayMusic(music_run, false);//开启持续加速音效
    }

    /// <summary>
    /// Shows the weiqi objects at scale (1,2,1), against (0.5,1,1) in Speed_1ST, then accelerates
    /// using the table entry for this car and the current band.
    /// </summary>
    void Speed_2ST()
    {
        runmusic();//加速
        for (int i = 0; i < weiqi.Length; i++)
        {
            weiqi[i].gameObject.SetActiveRecursively(true);
            weiqi[i].gameObject.transform.localScale = new Vector3(1, 2, 1);

        }


        // The check comes before the add, so speed can pass _moveSpeedMax by one frame's step; the
        // next call sets it back to the max. For example, CarID 0 at Lv 2 gains 2 per second.
        if (_moveSpeed <= _moveSpeedMax)
        {
            _moveSpeed += Time.deltaTime * car_add_move_speed_all[UI.CarID, (int)Lv];
        }
        else
        {
            _moveSpeed = _moveSpeedMax;
        }
    }

    /// <summary>
    /// Eases speed down by 5 per second toward _moveSpeedMin. If speed is already below the
    /// minimum, for example after a brake or an obstacle hit, it jumps straight up to it.
    /// </summary>
    void Speed_1ST()
    {

        for (int i = 0; i < weiqi.Length; i++)
        {
            weiqi[i].gameObject.SetActiveRecursively(true);
            weiqi[i].gameObject.transform.localScale = new Vector3(0.5f, 1, 1);

        }


        // An exact match skips the work. A step that lands just under the minimum is raised back
        // to it on the next call.
        if (_moveSpeed == _moveSpeedMin)
        {
            return;
        }
        if (_moveSpeed >= _moveSpeedMin)
        {
            _moveSpeed -= Time.deltaTime * 5;

        }
        else
        {
            _moveSpeed = _moveSpeedMin;
        }
    }

    /// <summary>
    /// Holds the car still while CarKongZhi plays the crash spin.
    /// </summary>
    void Speed_OVERST()
    {
        _moveSpeed = 0;
    }

    /// <summary>
    /// Braking holds speed at the floor value each frame until the gauge passes 1, then returns to
    /// CAR_1ST.
    /// </summary>
    void Speed_0ST()
    {
        // If the brake interrupted nitro, the remaining nitro time is dropped, so the tank is
        // empty when braking ends.
        if (CarMoveStart_last == CAR_3ST)
        {
            _addMoveSpeedTime = 0;
        }
        _moveSpeed = _moveSpeedMinMin;

        if (shacheindex > 1)
        {
            print("shacheindex");
            SwitchCarMoveStart(CAR_1ST);
        }


    }
    #region 游戏按键


    /// <summary>
    /// The hit areas here are fractions of Screen.width and Screen.height in raw screen pixels, not
    /// the scaled 480x800 GUI layout. For example, on a 480x800 screen the first area spans x
    /// 360-480 and y 50-106.
    /// </summary>
    public override void OnTouchBegan(GameTouch touch, int index, float x, float y)
    {
        switch (GameStart)
        {
            case G_STOP:						//STOP状态


                break;
            case G_START:				//开始状态
                // This item is usable once jiaoxue_bool[0] is set, and only when lights is off.
                // With none left, the game pauses on prompt 2 with shouzhi_id 1, which the shop
                // later receives.
                if (new Rect(Screen.width * 0.75f, Screen.height * 0.5f / 8, Screen.width / 4f, Screen.height * 0.07f).Contains(new Vector2(x, y)) && jiaoxue_bool[0])
                {
                    print("jingdeng");
                    if (!lights)
                    {
                        if (MainScript.hdjingdeng > 0)
                        {
                            lights = !lights;
                            MainScript.hdjingdeng--;
                            LoadData.Set_JinDaoDan();
                        }
                        else
                        {
                            // timeScale 0 freezes the play timers while the prompt shows; the
                            // prompt's buttons set it back to 1.
                            SwitchGameStar(G_STOP);
                            stopindex = 2;
                            shouzhi_id = 1;
                            Time.timeScale = 0;
                        }
                    }
                }

                // Fires missiles if any are held. Otherwise it pauses on the same prompt with
                // shouzhi_id 2. It is usable once jiaoxue_bool[3] is set.
                if (new Rect(Screen.width * 0.6f, Screen.height * 0.5f / 8, Screen.width / 5f, Screen.height * 0.07f).Contains(new Vector2(x, y)) && jiaoxue_bool[3])
                {
                    print("daodan");
                    if (hddaodan > 0)
                    {
                        Missile();

                        hddaodan--;
                        LoadData.Set_JinDaoDan();
                    }
                    else
                    {
                        SwitchGameStar(G_STOP);
                        stopindex = 2;
                        shouzhi_id = 2;
                        Time.timeScale = 0;
                    }
                }

                // Shield and nitro buttons exist only in UI.Mode 1. With none held, each sends its
                // own code to AndroidLinker instead of pausing.
                if (new Rect(Screen.width * 0.6f, Screen.height * 0.15f, Screen.width / 5f, Screen.height * 0.07f).Contains(new Vector2(x, y)) && UI.Mode == 1 && !wudi)
                {
                    print("baohu");
                    if (baohuduNo >= 1)
                    {
                        wudi = true;
                        texiao.gameObject.SetActiveRecursively(true);
                        baohuduNo--;
                        LoadData.Set_JinDaoDan();
                        print(" baohu  ");
                    }
                    else
                    {
                        AndroidLinker.SendMessage(3);
                    }
                }
                // Nitro can start only when the tank is empty. It fills the tank to the max, sets
                // IocmIndex for burst spawning and counts a use.
                if (new Rect(Screen.width * 0.75f, Screen.height * 0.15f, Screen.width / 5f, Screen.height * 0.07f).Contains(new Vector2(x, y)) && UI.Mode == 1 && _addMoveSpeedTime == 0)
                {

                    print("jiasu");
                    if (danqiNo >= 1)
                    {
                        this._addMoveSpeedTime = this._addMoveSpeedTimeMax;
                        IocmIndex = 1;
                        NitNo++;
                        LoadData.SetAllNitNo();
                        SwitchCarMoveStart(CAR_3ST);
                        danqiNo--;
                        LoadData.Set_JinDaoDan();
                    }
                    else
                    {
                        AndroidLinker.SendMessage(4);
                    }
                }
                break;
            case G_TASK:				//成功暂停状态
                break;
            case G_ACH:				//成就状态
                break;
        }
    }


    /// <summary>
    /// Any finger movement during play asks for acceleration unless nitro is running. A move inside
    /// the left-edge area then overrides that with the brake in the same call.
    /// </summary>
    public override void OnTouchMoved(GameTouch touch, int index, float x, float y)
    {
        switch (GameStart)
        {
            case G_STOP:						//STOP状态

                break;
            case G_START:				//开始状态
                if (!shacheIs)
                {
                    if (CarMoveStart != CAR_3ST)
                    {
                        SwitchCarMoveStart(CAR_2ST);
                    }

                }

                // The brake needs the gauge below 1 and no nitro burst in progress.
                if (new Rect(0, Screen.height * 0.5f / 8, Screen.width / 5f, Screen.height * 0.1925f).Contains(new Vector2(x, y)) && shacheindex < 1 && IocmIndex != 1)
                {
                    shacheIs = true;
                    SwitchCarMoveStart(CAR_0ST);
                }


                break;
            case G_TASK:				//成功暂停状态
                break;
            case G_ACH:				//成就状态
                break;
        }

    }


    /// <summary>
    /// Lifting a finger ends braking and returns to easing down, except during nitro, which ends on
    /// its own in Speed_3ST.
    /// </summary>
    public override void OnTouchEnded(GameTouch touch, int index, float x, float y)
    {
        switch (GameStart)
        {
            case G_STOP:						//STOP状态

                break;
            case G_START:				//开始状态
                if (shacheIs)
                {
                    shacheIs = false;
                }

                if (CarMoveStart != CAR_3ST)
                {
                    SwitchCarMoveStart(CAR_1ST);
                }

                break;
            case G_TASK:				//成功暂停状态
                break;
            case G_ACH:				//成就状态
                break;
        }
    }

    #endregion
    /// <summary>
    /// Uses fixedDeltaTime because FixedUpdate calls it. emovex moves 5 per second, so the camera
    /// reaches full pull-back one second after nitro starts and returns over one second after it
    /// ends.
    /// </summary>
    void MainCamera()
    {
        if (CarMoveStart == CAR_3ST)
        {
            if (emovex + Time.fixedDeltaTime * 5 < 5)
            {
                emovex += Time.fixedDeltaTime * 5;
            }
            else
            {
                emovex = 5;
            }
        }
        else
        {
            if (emovex - Time.fixedDeltaTime * 5 > 0)
            {
                emovex -= Time.fixedDeltaTime * 5;
            }
            else
            {
                emovex = 0;
            }
        }


        // At full pull-back the pitch drops from 50 to 45 and the camera moves from (0,20,-80) to
        // (0,15,-85).
        Camera.mainCamera.transform.eulerAngles = new Vector3(50 - emovex, 0, 0);
        Camera.mainCamera.transform.position = new Vector3(0, 20 - emovex, -80 - emovex);
    }

    #region 随机出现阻碍
    /// <summary>
    /// Attack_time grows by time scaled by speed / max speed. At max speed an obstacle comes every
    /// 5 seconds; at 40 with a max of 60 it takes about 7.5 seconds.
    /// </summary>
    private void CreateProps()
    {

        Attack_time += Time.deltaTime * (_moveSpeed / _moveSpeedMax);

        if (Attack_time > 5)
        {

            // Only map ids 1 to 4 spawn anything here, but the timer resets for every id.
            switch (UI.map_id)
            {
                case 1:
                    AttackManager.AddMember(map1[UnityEngine.Random.Range(0, map1.Length)], "Attk", new Vector3(pointlist2[UnityEngine.Random.Range(0, 2)], 0, -22));
                    break;
                case 2:
                    AttackManager.AddMember(map2[UnityEngine.Random.Range(0, map2.Length)], "Attk", new Vector3(pointlist2[UnityEngine.Random.Range(0, 2)], 0, -22));
                    break;
                case 3:
                    AttackManager.AddMember(map3[UnityEngine.Random.Range(0, map3.Length)], "Attk", new Vector3(pointlist2[UnityEngine.Random.Range(0, 2)], 0, -22));
                    break;
                case 4:
                    AttackManager.AddMember(map4[UnityEngine.Random.Range(0, map4.Length)], "Attk", new Vector3(pointlist2[UnityEngine.Random.Range(0, 2)], 0, -22));
                    break;
            }


            Attack_time = 0;
        }
    }
    #endregion
    /// <summary>
    /// Reads persisted tutorial flags before Start derives anything else. Teaching[8] == 1 marks
    /// the guided run as done.
    /// </summary>
    void initData()
    {
        // After the guided run, every tutorial-gated button is unlocked and a nitro pickup adds 5
        // seconds.
        if (Data.Teaching[8] == 1)
        {
            adddanqi = 5;
            for (int i = 0; i < jiaoxue_bool.Length; i++)
            {
                jiaoxue_bool[i] = true;
            }
        }
        else
        {
            if (UI.Mode == 1)
            {
                for (int i = 0; i < jiaoxue_bool.Length; i++)
                {
                    jiaoxue_bool[i] = true;
                }
            }
            // Before the guided run, a nitro pickup adds 50 seconds, which fills the tank, and the
            // player is given at least one of each button item.
            adddanqi = 50;
            if (hdjingdeng == 0)
            {
                hdjingdeng = 1;
            }
            if (hddaodan == 0)
            {
                hddaodan = 1;
            }
        }
        // The distance at which win ends the round, looked up by map.
        enddist = UI.maplevesdate[UI.map_id];
        Debug.Log("-------------------------------------------------enddist=" + enddist);
    }

    /// <summary>
    /// Preloads one member for every car name at a random lane and z -22, then calls ClearBranchs
    /// on the pool.
    /// </summary>
    void initCar()
    {
        for (int i = 0; i < ObjName.carName.Length; i++)
        {
            EnemyManager.AddMember(ObjName.carName[i], "EnemyCar", new Vector3(pointlist[UnityEngine.Random.Range(0, 5)], 0, -22));
        }
        EnemyManager.ClearBranchs();
    }
    #region 随机生成不断刷新车的位置

    /// <summary>
    /// Spawner used when UI.Mode == 1, in place of Create_E. The clock still advances while
    /// braking, but nothing is spawned until the brake is released.
    /// </summary>
    public void Create_E_huodong()
    {
        gametime += Time.fixedDeltaTime * (_moveSpeed / _moveSpeedMax);


        //产生车
        if (shacheIs == true) return;

        // During a nitro burst, every 0.5 seconds of fixed time it adds three cars (i = 1 to 3),
        // each with z offset Random.Range(-3,3), that is -3 to 2.
        if (IocmIndex == 1)
        {//加速模式下会加速生成车

            if (_addMoveSpeedTime < 3) IocmIndex = 0;

            if (IocmIndextime > 0.5f)
            {
                for (int i = 1; i < 4; i++)
                {
                    EnemyManager.AddMember(ObjName.carName[UnityEngine.Random.Range(0, ObjName.carName.Length)], "EnemyCar", new Vector3(pointlist[UnityEngine.Random.Range(0, 5)], 0, -22 + UnityEngine.Random.Range(-3, 3)));
                }
                IocmIndextime = 0;
            }
            else
            {
                IocmIndextime += Time.fixedDeltaTime;
            }
        }
        else
        {
            // Outside a burst, one car is added when the speed-scaled clock passes RanTime, and a
            // new wait of 0.2 to 3 is drawn.
            if (gametime > RanTime)
            {
                EnemyManager.AddMember(ObjName.carName[UnityEngine.Random.Range(0, ObjName.carName.Length)], "EnemyCar", new Vector3(pointlist[UnityEngine.Random.Range(0, 5)], 0, -22));
                gametime = 0;
                RanTime = UnityEngine.Random.Range(0.2f, 3f);
            }
        }




        //生成阻碍
        Attack_time += Time.deltaTime * (_moveSpeed / _moveSpeedMax);

        // The obstacle interval shrinks as nandu rises. For example, at 12000 distance nandu is 2,
        // so the threshold is 4. Each obstacle also brings one iocnName[4] icon at the same pair
        // of x positions.
        if (Attack_time > 6 - nandu)
        {
            AttackManager.AddMember(zhangai[UnityEngine.Random.Range(0, zhangai.Length)], "Attk", new Vector3(pointlist2[UnityEngine.Random.Range(0, 2)], 0, -22));
            Attack_time = 0;

            IocnManager.AddMember(ObjName.iocnName[4], "IconAll", new Vector3(pointlist2[UnityEngine.Random.Range(0, 2)], 2, -15));
        }


        //产生金币
        if (!gold_tru)
        {
            // Before a coin run, it waits a random 1 or 2 speed-scaled seconds, since integer
            // Random.Range(1,3) excludes 3.
            if (enable_time > Rand_time)
            {
                gold_tru = true;
                Rand_time = UnityEngine.Random.Range(1, 3);
                enable_time = 0;
            }
            else
            {
                enable_time += Time.deltaTime * (_moveSpeed / _moveSpeedMax);
            }
        }

        // One coin every 0.3 speed-scaled seconds in lane goldpoint. When the counter passes
        // goldlist, the run ends with that coin, and the next run's length and lane are drawn
        // here.
        if (goldtime >= 0.3f && gold_tru)
        {
            goldalgorithm++;
            if (goldalgorithm > goldlist)
            {
                goldlist = UnityEngine.Random.Range(2, 5);
                goldalgorithm = 0;
                goldpoint = UnityEngine.Random.Range(0, 5);
                gold_tru = false;
            }
            IocnManager.AddMember(ObjName.iocnName[2], "IconAll", new Vector3(pointlist[goldpoint], 1.5f, -22));
            goldtime = 0;
        }
        else
        {
            goldtime += Time.deltaTime * (_moveSpeed / _moveSpeedMax);
        }
        // Integer division of distance by 6000. It stops updating once it reaches 5, so the
        // interval bottoms out at 1.
        if (nandu < 5)
        {
            nandu = (int)gamedistAll / 6000;
        }

    }
    #endregion

    /// <summary>
    /// Starts at 1 and is raised only by Create_E_huodong, so only that mode's obstacle timing uses
    /// it.
    /// </summary>
    private int nandu = 1;

    #region 随机生成
    /// <summary>
    /// Gates for the tutorial flow: index 0 unlocks the lights button, index 3 the missile button,
    /// and 1, 2 and 4 mark the guided icon rows as placed.
    /// </summary>
    bool[] jiaoxue_bool = new bool[5];//决定道具出现顺序
    /// <summary>
    /// Spawner for every mode except 1. Cars and nitro bursts work as in Create_E_huodong, without
    /// the brake pause and with waits of 0.2 to 2; obstacles come from CreateProps.
    /// </summary>
    public void Create_E()
    {
        gametime += Time.fixedDeltaTime * (_moveSpeed / _moveSpeedMax);


        if (IocmIndex == 1)
        {//加速模式下会加速生成车

            if (_addMoveSpeedTime < 3) IocmIndex = 0;

            if (IocmIndextime > 0.5f)
            {
                for (int i = 1; i < 4; i++)
                {
                    EnemyManager.AddMember(ObjName.carName[UnityEngine.Random.Range(0, ObjName.carName.Length)], "EnemyCar", new Vector3(pointlist[UnityEngine.Random.Range(0, 5)], 0, -22 + UnityEngine.Random.Range(-3, 3)));
                }
                IocmIndextime = 0;
            }
            else
            {
                IocmIndextime += Time.fixedDeltaTime;
            }
        }
        else
        {
            if (gametime > RanTime)
            {
                EnemyManager.AddMember(ObjName.carName[UnityEngine.Random.Range(0, ObjName.carName.Length)], "EnemyCar", new Vector3(pointlist[UnityEngine.Random.Range(0, 5)], 0, -22));
                gametime = 0;
                RanTime = UnityEngine.Random.Range(0.2f, 2f);
            }
        }


        CreateProps();


        // 生成道具4条  5瞬间加速
        iocn_time += Time.fixedDeltaTime * (_moveSpeed / _moveSpeedMax);
        // Guided-run timeline in unscaled fixed seconds. Because FixedUpdate only calls this in
        // G_START, yindaoTime pauses during tutorial screens.
        if (Data.Teaching[8] == 0)
        {
            yindaoTime += Time.fixedDeltaTime;
            if (yindaoTime > 2 && !jiaoxue_bool[0])
            {
                jiaoxue_bool[0] = true;
                SwitchGameStar(G_TIC);
                teachindex = 4;
            }
            // At 10, 20 and 23 seconds it lays a full row of one icon type across all five lanes,
            // each row once.
            if (yindaoTime > 10 && !jiaoxue_bool[1])
            {
                for (int i = 0; i < 5; i++)
                {
                    IocnManager.AddMember(ObjName.iocnName[0], "IconAll", new Vector3(pointlist[i], 2, -15));
                }
                jiaoxue_bool[1] = !jiaoxue_bool[1];

            }
            if (yindaoTime > 20 && !jiaoxue_bool[2])
            {
                for (int i = 0; i < 5; i++)
                {
                    IocnManager.AddMember(ObjName.iocnName[3], "IconAll", new Vector3(pointlist[i], 2, -15));
                }
                jiaoxue_bool[2] = !jiaoxue_bool[2];

            }
            if (yindaoTime > 23 && !jiaoxue_bool[4])
            {
                for (int i = 0; i < 5; i++)
                {
                    IocnManager.AddMember(ObjName.iocnName[1], "IconAll", new Vector3(pointlist[i], 2, -15));
                }
                jiaoxue_bool[4] = !jiaoxue_bool[4];

                Data.Teaching[8] = 1;
                // Finishing the timeline saves Teaching[8], so the next round goes straight to
                // random icons.
                LoadData.SetTeaching();
            }
        }
        else
        if (iocn_time >= 8)
        {
            // 在这里控制道具生成顺序

            int d = UnityEngine.Random.Range(0, ObjName.iocnName.Length);
            // yindaoTime passes 23 only in a session that ran the guided timeline, so only then is
            // a drawn index 1 swapped for 0.
            if (yindaoTime > 23 && d == 1)
            {
                d = 0;
            }
            IocnManager.AddMember(ObjName.iocnName[d], "IconAll", new Vector3(pointlist[UnityEngine.Random.Range(0, 5)], 2, -15));
            iocn_time = 0;
        }



        //产生金币
        if (!gold_tru)
        {
            if (enable_time > Rand_time)
            {
                gold_tru = true;
                Rand_time = UnityEngine.Random.Range(1, 3);
                enable_time = 0;
            }
            else
            {
                enable_time += Time.deltaTime * (_moveSpeed / _moveSpeedMax);
            }
        }

        // Same coin-run logic as in Create_E_huodong.
        if (goldtime >= 0.3f && gold_tru)
        {
            goldalgorithm++;
            if (goldalgorithm > goldlist)
            {
                goldlist = UnityEngine.Random.Range(2, 5);
                goldalgorithm = 0;
                goldpoint = UnityEngine.Random.Range(0, 5);
                gold_tru = false;
            }
            IocnManager.AddMember(ObjName.iocnName[2], "IconAll", new Vector3(pointlist[goldpoint], 1.5f, -22));
            goldtime = 0;
        }
        else
        {
            goldtime += Time.deltaTime * (_moveSpeed / _moveSpeedMax);
        }



    }
    #endregion

    /// <summary>
    /// 100 hides the +gold popup. A coin pickup sets it to 0, and run_gold_is adds 5 per
    /// FixedUpdate, so the popup rises from y 400 to 300 over 20 steps.
    /// </summary>
    float add_gold_y = 100;	//拾起金币后显示+1的函数开关

    void run_gold_is()
    {
        if (add_gold_y < 100)
        {
            add_gold_y += 5;
        }
        else
        {
            add_gold_y = 100;
        }
    }

    /// <summary>
    /// gold_iocn, set at pickup, chooses the style for a 5- or 10-coin pickup.
    /// </summary>
    void draw_gold_is()
    {
        if (GameStart != G_START)
        {
            return;
        }
        if (add_gold_y < 100)
        {
            GUI.Box(new Rect(140, 400 - add_gold_y, 200, 80), string.Empty, "addgold" + gold_iocn);
        }
    }

    #region 碰撞道具
    /// <summary>
    /// Layer 9 objects are pickups and hazards with a Daoju component; layer 13 always crashes;
    /// layer 8 crashes unless the shield or nitro is active.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 9)
        {
            Daoju mDaoju = other.GetComponent<Daoju>();

            switch (mDaoju.ID)
            {
                // Each missile pickup opens tutorial step 6. Once Teaching[6] is set, that step
                // passes straight through to resume play.
                case -1:			//导弹
                    SwitchGameStar(G_TIC);
                    teachindex = 6;
                    jiaoxue_bool[3] = true;
                    hddaodan++;
                    LoadData.Set_JinDaoDan();
                    break;
                // The shield starts at once. inv times it from the current invtime and clears it.
                case 0:				//护盾
                    wudi = true;
                    texiao.gameObject.SetActiveRecursively(true);
                    if (Data.Teaching[5] == 0)
                    {
                        SwitchGameStar(G_TIC);
                        teachindex = 5;
                    }
                    break;
                case 1:				//氮气
                    if (Data.Teaching[7] == 0)
                    {
                        _addMoveSpeedTimeMax = 15;
                        adddanqi = 50;
                        SwitchGameStar(G_TIC);
                        teachindex = 7;
                    }
                    // Adds nitro time capped at the max. Only a full tank starts nitro here. For
                    // example, with a max of 10 and 5 per pickup, the first pickup leaves 5 and
                    // the second reaches 10 and starts it.
                    if ((_addMoveSpeedTime + adddanqi) < _addMoveSpeedTimeMax)
                    {
                        _addMoveSpeedTime += adddanqi;
                    }
                    else
                    {
                        _addMoveSpeedTime = _addMoveSpeedTimeMax;
                    }




                    if (_addMoveSpeedTime == _addMoveSpeedTimeMax)
                    {
                        IocmIndex = 1;
                        NitNo++;
                        LoadData.SetAllNitNo();
                        SwitchCarMoveStart(CAR_3ST);
                    }
                    break;
                case 2:				//吃进金币
                    add_gold_y = 0;
                    int gold;
                    // Random.Range(0,100) returns 0 to 99, so values 71 to 99, 29 out of 100, give
                    // 10 coins; the rest give 5.
                    if (UnityEngine.Random.Range(0, 100) > 70)
                    {
                        gold_iocn = 1;
                        gold = 10;
                    }
                    else
                    {
                        gold_iocn = 0;
                        gold = 5;
                    }
                    GainGold += gold;
                    UI.Gold += gold;
                    if (MainScript.MusicSetting == true)
                    {
                        music_Gold.Play();
                    }
                    LoadData.SetGolds();
                    break;
                // Restarts the magnet timer; MagnetS turns the effect on and ends it after
                // magnet_time.
                case 3:				//吸住磁场
                    Magnet = true;
                    magnet_lasttime = 0;

                    break;
                case 4://窄路
                case 5:
                case 7:
                case 8:

                    // A hit without the shield costs 20 speed, which can take speed below the
                    // minimum until Speed_1ST or Speed_2ST lift it.
                    if (wudi == false)
                    {
                        PlayMusic(music_turn);
                        _moveSpeed -= 20;
                        Debug.Log(" id " + mDaoju.ID);
                    }

                    break;
                case 6://右车
                case 9:
                case 10://左车
                    // A protected hit returns before the object is deactivated, so it stays in
                    // play.
                    if (wudi == true)
                    {
                        return;
                    }

                    if (CarMoveStart == CAR_3ST)
                    {
                        return;
                    }

                    is_des = true;
                    music_run.Stop();
                    PlayMusic(music_hurt);

                    break;
                default:
                    break;
            }
            // Every pickup that reaches here is hidden, which returns it to its pool's inactive
            // members.
            other.gameObject.SetActiveRecursively(false);
        }
        else if (other.gameObject.layer == 13)
        {
            is_des = true;
            music_run.Stop();
            PlayMusic(music_hurt);
        }

        // Layer 8 is checked separately, after the layer 9 and 13 branches.
        if (other.gameObject.layer == 8)
        {
            if (wudi == true)
            {
                return;
            }

            if (CarMoveStart == CAR_3ST)
            {
                return;
            }

            print("wudi === " + wudi);

            music_run.Stop();
            PlayMusic(music_hurt);
            is_des = true;
        }
    }
    #endregion

    #region 初始化数据
    /// <summary>
    /// Full reset for a new round: lives from the car's table entry, score, distance, coins, clock,
    /// effects, timers and the win-animation fields.
    /// </summary>
    void NewGame()
    {
        LifeNo = UI.Lives[UI.CarID];
        EnemyManager.ClearBranchs();
        IocnManager.ClearBranchs();
        mYcar.transform.position = new Vector3(0, mYcar.transform.position.y, CarZ);
        mYcar.transform.eulerAngles = new Vector3(0, 0, 0);
        _addMoveSpeedTime = 0;
        SwitchCarMoveStart(CAR_1ST);
        scoreadd = 0;
        gamedistAll = 0;
        wudi = false;
        texiao.gameObject.SetActiveRecursively(false);
        GainGold = 0;
        haomiao = 0;
        miao = 0;
        fen = 0;
        shacheindex = 0;
        lights_lasttime = 0;
        lights = false;
        music_jc.Stop();
        Overtake = 0;
        Overtaking = 0;
        overtime = 0;
        magnet_lasttime = 0;
        Magnet = false;
        gold_ef.SetActiveRecursively(false);
        _moveSpeed = _moveSpeedMin;
        _manipulation = 0;
        is_des = false;
        lihuaindex = 0;
        win_time = 0;
        win_x = 300;
    }

    /// <summary>
    /// Reset after losing a life. Score, distance, coins and clock are kept, so the round continues
    /// where it was.
    /// </summary>
    void LifeGame()
    {
        EnemyManager.ClearBranchs();
        IocnManager.ClearBranchs();
        mYcar.transform.position = new Vector3(0, mYcar.transform.position.y, CarZ);
        mYcar.transform.eulerAngles = new Vector3(0, 0, 0);
        Overtake = 0;
        Overtaking = 0;
        lights_lasttime = 0;
        lights = false;
        music_jc.Stop();
        shacheindex = 0;
        wudi = false;
        texiao.gameObject.SetActiveRecursively(false);
        _addMoveSpeedTime = 0;
        overtime = 0;
        is_des = false;
        _moveSpeed = _moveSpeedMin;
        magnet_lasttime = 0;
        Magnet = false;
        gold_ef.SetActiveRecursively(false);
        _manipulation = 0;
        SwitchCarMoveStart(CAR_1ST);
    }
    #endregion

    #region 滑动操作
    /// <summary>
    /// Runs every FixedUpdate in G_START. It handles steering, or during a crash the spin, life
    /// loss and game-over flow.
    /// </summary>
    void CarKongZhi()
    {

        // Tilt is read even during a crash, but it is used only when steering.
        _manipulation = Input.acceleration.y;


        if (is_des == true)
        {

            for (int i = 0; i < weiqi.Length; i++)
            {
                weiqi[i].gameObject.SetActiveRecursively(false);
            }

            // For one second of deltaTime the car turns 10 degrees per step and drifts forward.
            // The high score is saved at this point rather than at the end screen.
            if (overtime <= 1)
            {
                SwitchCarMoveStart(CAR_OVERST);

                if (HigScore < scoreadd)		//记录最高
                {
                    print("**** po ji lu ");
                    HigScore = scoreadd;
                    LoadData.Set_HigScore();
                }
                mYcar.transform.Rotate(Vector3.up * 10, Space.World);	//撞坏后小车转圈
                mYcar.transform.Translate(Vector3.forward * Time.deltaTime * last_sp / 3, Space.World);
                overtime += Time.deltaTime;
            }
            else
            {
                // LifeNo never drops below 0. With lives left the run resumes through LifeGame.
                LoadData.SetAlldist();
                LifeNo = (LifeNo >= 1) ? LifeNo - 1 : 0;
                if (LifeNo > 0)
                {
                    LifeGame();
                }
                else
                {
                    // With no lives left, one extra life is given when Teaching[9] is unset, the
                    // mode is not 1 and UI.Genuine is not 1. Otherwise the game pauses on
                    // stopindex 100 and waits for fuhuiindex.
                    if (Data.Teaching[9] == 0 && UI.Mode != 1 && UI.Genuine != 1)
                    {
                        LifeNo++;
                        LifeGame();
                    }
                    else
                    {
                        AndroidLinker.SendMessage(2);
                        SwitchGameStar(G_STOP);
                        stopindex = 100;
                        Time.timeScale = 0;
                    }
                }
                overtime = 0;
                return;
            }

        }
        else
        {
            // The sideways move is tilt * steering value / 70 per step; the sign is inverted so
            // the car moves opposite to acceleration.y.
            mYcar.transform.position = new Vector3(mYcar.transform.position.x - _manipulation * _manipulationSpeed / 70, mYcar.transform.position.y, mYcar.transform.position.z);

            // A dead zone of 0.05 straightens the car. A tilt of 0.7 or more plays the turn sound.
            if (Mathf.Abs(_manipulation) <= 0.05f)
            {
                mYcar.transform.eulerAngles = new Vector3(mYcar.transform.eulerAngles.x, 0, mYcar.transform.eulerAngles.z);
            }
            else
            {
                if (Mathf.Abs(_manipulation) >= 0.7f)
                {
                    PlayMusic(music_turn);
                }
                mYcar.transform.eulerAngles = new Vector3(mYcar.transform.eulerAngles.x, -_manipulation * _manipulationSpeed / 2, mYcar.transform.eulerAngles.z);
            }
        }
    }

    #endregion

    #region 显示控制

    /// <summary>
    /// G_ACH and G_SHOP draw nothing here. Every other state draws the HUD first, then its overlay
    /// on top.
    /// </summary>
    void OnGUI()
    {
        if (GameStart == G_ACH || GameStart == G_SHOP)
        {
            return;
        }
        GUI.skin = GameSkin;
        // The scale lets all layouts use 480x800 coordinates; Button divides touch positions by
        // the matching factors to compare them with these rects.
        GUI.matrix *= Matrix4x4.Scale(UI.autoScale);

        draw_game();
        switch (GameStart)
        {
            case G_STOP:						//STOP状态
                draw_Stop();
                break;
            case G_TIC:					//游戏游戏画面

                draw_teaching();

                break;
            case G_END:					//游戏 结束 画面
                draw_end();
                break;
            case G_Read:					//等待321
                draw_Ready();
                break;
            case G_TASK:				//成功暂停状态


                break;
            case G_ACH:

                break;
            case G_WIN:
                Draw_Win();
                break;
        }
    }


    /// <summary>
    /// Picks 0 to 3 again until it differs from the current map. If map_id is outside 0 to 3, the
    /// first pick is kept.
    /// </summary>
    void randMapId()
    {
        loadnextmap = UnityEngine.Random.Range(0, 4);
        if (loadnextmap == UI.map_id)
        {
            randMapId();
        }
    }
    /// <summary>
    /// The pause overlay, chosen by stopindex. Buttons that restart or resume set Time.timeScale
    /// back to 1.
    /// </summary>
    void draw_Stop()
    {
        switch (stopindex)
        {
            // Draws nothing and only polls fuhuiindex, so the screen stays frozen until it becomes
            // 1 or 2.
            case 100:
                if (fuhuiindex == 1)
                {
                    LifeNo = UI.Lives[UI.CarID];
                    LifeGame();
                    SwitchGameStar(G_START);
                    Time.timeScale = 1;
                    fuhuiindex = 0;
                }
                else if (fuhuiindex == 2)
                {
                    UI.isLoad = false;
                    Application.LoadLevelAsync("Menu");
                    UI.MenuStar = 0;
                    if (UI.Mode == 1 && UI.Genuine == 0)
                    {
                        UI.Shiwan = 1;
                        LoadData.SetShiwan();
                    }
                    fuhuiindex = 0;
                    Time.timeScale = 1;
                }
                break;
            // Resume returns to whatever state was active before the pause, usually G_START.
            case 0:
                GUI.Box(new Rect(0, 130, 480, 626), string.Empty, "zanting");
                GUI.Box(new Rect(129, 220, 223, 98), string.Empty, "zantingtext");

                // UI.isLoad must be true and is cleared before the async load, so presses in later
                // frames start no second load while it stays false.
                if (Button(new Rect(159, 350, 162, 74), string.Empty, "fanhui")
                    && UI.isLoad)
                {
                    UI.isLoad = false;
                    Application.LoadLevelAsync("Menu");
                    UI.MenuStar = 0;
                    if (UI.Mode == 1 && UI.Genuine == 0)
                    {
                        UI.Shiwan = 1;
                        LoadData.SetShiwan();
                    }
                }

                if (Button(new Rect(159, 450, 162, 74), string.Empty, "shop"))
                {
                    SwitchGameStar(G_SHOP);
                }
                if (Button(new Rect(159, 550, 162, 74), string.Empty, "jixu"))
                {
                    SwitchGameStar(MainScript.GameLastStar);
                    Time.timeScale = 1;
                }
                break;
            case 5:
                GUI.Box(new Rect(0, 230, 480, 326), string.Empty, "zanting");
                GUI.Box(new Rect(182, 270, 116, 42), string.Empty, "shezhitext");

                if (Button(new Rect(415, 250, 64, 67), string.Empty, "x"))
                {
                    SwitchGameStar(MainScript.GameLastStar);
                    Time.timeScale = 1;
                }
                break;
            case 1:
                GUI.Box(new Rect(0, 230, 480, 326), string.Empty, "zanting");

                if (Button(new Rect(90, 350, 74, 68), string.Empty, "iocn4"))
                {
                    AndroidLinker.SendMessage(2);
                }
                if (Button(new Rect(170, 370, 48, 23), string.Empty, "tex1"))
                {
                }
                // The button shows the map chosen by loadnextmap. Without UI.Genuine == 1 it only
                // sends code 0 to AndroidLinker.
                if (Button(new Rect(250, 350, 130, 78), string.Empty, "m" + loadnextmap)
                    && UI.isLoad)
                {
                    if (UI.Genuine != 1)
                    {
                        AndroidLinker.SendMessage(0);
                    }
                    else
                    {
                        UI.isLoad = false;
                        Application.LoadLevelAsync("Menu");
                        UI.map_id = loadnextmap;
                        UI.MenuStar = 4;
                    }
                }
                if (Button(new Rect(385, 372, 48, 23), string.Empty, "tex2"))
                {
                }
                if (Button(new Rect(60, 450, 162, 74), string.Empty, "fanhui")
                    && UI.isLoad)
                {
                    Time.timeScale = 1;
                    UI.isLoad = false;
                    Application.LoadLevelAsync("Menu");
                    if (UI.Mode == 1 && UI.Genuine == 0)
                    {
                        UI.Shiwan = 1;
                        LoadData.SetShiwan();
                    }
                    if (UI.Mode == 1)
                    {
                        UI.MenuStar = 0;
                    }
                    else
                    {
                        UI.MenuStar = 2;
                    }
                }
                if (Button(new Rect(260, 450, 162, 74), string.Empty, "newgame"))
                {

                    Time.timeScale = 1;
                    NewGame();
                    SwitchGameStar(G_Read);
                }
                break;
            // Shown when a button item is empty. Yes opens the shop with shouzhi_id passed on, and
            // no resumes play.
            case 2:
                GUI.Box(new Rect(0, 230, 480, 326), string.Empty, "zanting");
                GUI.Box(new Rect(73, 350, 334, 99), string.Empty, "war1");
                if (Button(new Rect(282, 450, 117, 74), string.Empty, "no"))
                {
                    SwitchGameStar(G_START);
                    Time.timeScale = 1;
                }
                if (Button(new Rect(82, 450, 117, 74), string.Empty, "yes"))
                {
                    SwitchGameStar(G_SHOP);
                    UI.gola_bool_id = shouzhi_id;
                    Time.timeScale = 1;
                }
                break;
            // Yes only moves to panel 4; no goes to the results screen.
            case 3:
                GUI.Box(new Rect(0, 230, 480, 326), string.Empty, "zanting");
                GUI.Box(new Rect(97, 370, 286, 119), string.Empty, "war1");
                if (Button(new Rect(302, 450, 117, 74), string.Empty, "no"))
                {
                    SwitchGameStar(G_END);
                    Time.timeScale = 1;
                }
                if (Button(new Rect(62, 450, 117, 74), string.Empty, "yes"))
                {
                    stopindex = 4;
                }
                break;
            case 4:
                GUI.Box(new Rect(0, 230, 480, 326), string.Empty, "zanting");
                GUI.Box(new Rect(113, 340, 255, 167), string.Empty, "fuhuo_2");
                if (Button(new Rect(302, 450, 117, 74), string.Empty, "no"))
                {
                    SwitchGameStar(G_END);
                    Time.timeScale = 1;
                }
                if (Button(new Rect(62, 450, 117, 74), string.Empty, "yes"))
                {

                }
                break;
        }
    }

    /// <summary>
    /// Draws the box, then checks every touch. Only a touch released (TS_UP) inside the rect counts,
    /// and it is set to TS_FREE so only one button handles it.
    /// </summary>
    public bool Button(Rect rect, string con, GUIStyle style)
    {
        GUI.Box(rect, con, style);
        // The shared position field holds each converted touch. For example, with autoScaleWidth
        // 1.5 a touch at x 720 becomes 480.
        for (int i = 0; i < GameTouch.TOUCH_COUNT; i++)
        {
            position.x = GameTouch.convertPositions[i].x / UI.autoScaleWidth;
            position.y = GameTouch.convertPositions[i].y / UI.autoScaleHeight;
            if (rect.Contains(position))
            {
                if (GameTouch.touchStates[i] == GameTouch.TS_UP)
                {
                    GameTouch.touchStates[i] = GameTouch.TS_FREE;
                    PlayMusic(music_click);
                    return true;
                }
            }
        }
        return false;
    }

    #region 新手引导
    /// <summary>
    /// Shows one tutorial card per call while the game is frozen. Steps 0 to 3 chain at the start
    /// of a round; steps 4 to 7 are opened by play events. Each card shows only if its Teaching
    /// flag is 0, and a tap anywhere advances.
    /// </summary>
    private void draw_teaching()
    {
        // Setting timeScale to 0 on every call keeps the game frozen for as long as a card is up.
        Time.timeScale = 0;
        music_run.Stop();
        switch (teachindex)
        {
            case 0:

                if (Data.Teaching[0] == 0)
                {
                    GUI.Box(new Rect(53, 285, 373, 351), string.Empty, "tip0");
                    if (Button(new Rect(0, 0, 480, 800), string.Empty, "but"))
                    {
                        Data.Teaching[0] = 1;
                        teachindex = 1;
                    }
                }
                else
                {
                    teachindex = 1;
                }

                break;
            case 1:

                if (Data.Teaching[1] == 0)
                {
                    GUI.Box(new Rect(53, 10, 373, 426), string.Empty, "tip1");
                    if (Button(new Rect(0, 0, 480, 800), string.Empty, "but"))
                    {
                        Data.Teaching[1] = 1;
                        teachindex = 2;
                    }
                }
                else
                {
                    teachindex = 2;
                }

                break;
            case 2:

                if (Data.Teaching[2] == 0)
                {
                    GUI.Box(new Rect(53, 135, 373, 350), string.Empty, "tip2");
                    if (Button(new Rect(0, 0, 480, 800), string.Empty, "but"))
                    {
                        Data.Teaching[2] = 1;
                        teachindex = 3;
                    }
                }
                else
                {
                    teachindex = 3;
                }

                break;
            case 3:

                if (Data.Teaching[3] == 0)
                {
                    GUI.Box(new Rect(53, 220, 373, 242), string.Empty, "tip4");
                    if (Button(new Rect(0, 0, 480, 800), string.Empty, "but"))
                    {
                        Data.Teaching[3] = 1;
                        teachindex = 100;
                    }
                }
                else
                {
                    teachindex = 100;
                }

                break;
            // Closing this card also turns on lights and spends one hdjingdeng, so the player sees
            // the item work.
            case 4:

                if (Data.Teaching[4] == 0)
                {
                    GUI.Box(new Rect(53, 210, 373, 242), string.Empty, "tip3");
                    if (Button(new Rect(0, 0, 480, 800), string.Empty, "but"))
                    {
                        lights = !lights;
                        hdjingdeng--;
                        Data.Teaching[4] = 1;
                        teachindex = 100;
                    }
                }
                else
                {
                    teachindex = 100;
                }

                break;
            case 5:
                if (Data.Teaching[5] == 0)
                {
                    GUI.Box(new Rect(53, 220, 373, 330), string.Empty, "tip5");
                    if (Button(new Rect(0, 0, 480, 800), string.Empty, "but"))
                    {
                        Data.Teaching[5] = 1;
                        teachindex = 100;
                    }
                }
                else
                {
                    teachindex = 100;
                }

                break;
            // Closing this card fires the missiles and spends the one picked up.
            case 6:
                if (Data.Teaching[6] == 0)
                {
                    GUI.Box(new Rect(53, 220, 373, 330), string.Empty, "tip6");
                    if (Button(new Rect(0, 0, 480, 800), string.Empty, "but"))
                    {
                        Data.Teaching[6] = 1;
                        teachindex = 100;
                        Missile();
                        hddaodan--;
                    }
                }
                else
                {
                    teachindex = 100;
                }



                break;
            case 7:
                if (Data.Teaching[7] == 0)
                {
                    GUI.Box(new Rect(53, 220, 373, 181), string.Empty, "tip7");
                    if (Button(new Rect(0, 0, 480, 800), string.Empty, "but"))
                    {
                        Data.Teaching[7] = 1;
                        teachindex = 100;
                    }
                }
                else
                {
                    teachindex = 100;
                }
                break;
            // Returns to play if the tutorial interrupted it, otherwise starts the countdown.
            // teachindex -1 matches no case, so no card shows until a new step is set.
            case 100:
                if (MainScript.GameLastStar == G_START)
                {
                    SwitchGameStar(G_START);
                }
                else
                {
                    SwitchGameStar(G_Read);
                }
                Time.timeScale = 1;
                teachindex = -1;
                break;
        }
    }

    /// <summary>
    /// Fires one missile per lane. missz puts them at z -69, -67, -65, -67, -69, so the middle
    /// lane's is furthest forward.
    /// </summary>
    void Missile()
    {
        PlayMusic(fashe);
        for (int i = 0; i < 5; i++)
        {
            Instantiate(miss, new Vector3(pointlist[i], 1, -70 + missz[i]), miss.transform.rotation);
        }
    }
    #endregion

    /// <summary>
    /// Does nothing for the current state, so GameLastStar is not overwritten with the same value.
    /// </summary>
    void SwitchGameStar(int star)
    {
        if (GameStart != star)
        {
            // shou_ach is computed once on entering the results screen, where it makes the
            // achievement button pulse.
            if (star == MainScript.G_END)
            {
                shou_ach = isAchShow();
            }
            GameLastStar = GameStart;
            GameStart = star;
        }
    }

    private int[] missz = new int[] { 1, 3, 5, 3, 1 };

    /// <summary>
    /// True if any achievement flag is 1.
    /// </summary>
    private bool isAchShow()
    {
        for (int i = 0; i < Ach_data.Length; i++)				//显示 新得到的 成就扇形图标
        {
            if (Ach_data[i] == 1)
            {
                print("isAchShow");
                return true;
            }
        }
        return false;
    }

    Vector2 position = new Vector2();
    /// <summary>
    /// Draws each digit from a 10-cell strip, 18.6 px per cell. A clip group one cell wide shows
    /// the strip shifted left by digit * 18.6. For example, 305 gives digits 3, 0, 5 from divisors
    /// 100, 10, 1.
    /// </summary>
    public static void draw_no(int no, float x, float y)
    {
        int end = no.ToString().Length;
        for (int i = 0; i < end; i++)
        {
            int sp = (int)Mathf.Pow(10, end - (i + 1));
            int no2 = no / sp % 10;
            GUI.BeginGroup(new Rect(x + i * 18.6f, y, 18.6f, 24));
            GUI.Box(new Rect(-no2 * 18.6f, 0, 186, 24), string.Empty, "goldno");
            GUI.EndGroup();
        }
    }

    /// <summary>
    /// Same digit method with a 12x17 cell strip.
    /// </summary>
    public static void draw_no_new(int no, float x, float y)
    {
        int end = no.ToString().Length;

        for (int i = 0; i < end; i++)
        {
            int sp = (int)Mathf.Pow(10, end - (i + 1));
            int no2 = no / sp % 10;
            GUI.BeginGroup(new Rect(x + i * 12, y, 12, 17));
            GUI.Box(new Rect(-no2 * 12, 0, 120, 17), string.Empty, "shuzi");
            GUI.EndGroup();
        }
    }



    #region 游戏 结束
    private string[] huan = new string[] { "i_2", "i_3", "i_4" };

    /// <summary>
    /// Results screen. The time shows as minutes, seconds and hundredths, with two separator boxes.
    /// </summary>
    void draw_end()
    {
        GUI.Box(new Rect(0, 0, 480, 800), string.Empty, "jiesuan");
        GUI.Box(new Rect(64, 160, 68, 16), string.Empty, "end_danqianchengji");
        draw_no_new(scoreadd, 155, 160);
        GUI.Box(new Rect(64, 200, 68, 16), string.Empty, "end_zuigaochengji");
        draw_no_new(HigScore, 155, 200);
        GUI.Box(new Rect(95, 240, 37, 16), string.Empty, "end_time");
        draw_no_new(fen, 154, 240);
        draw_no_new(miao, 182, 240);
        draw_no_new(haomiao, 218, 240);
        GUI.Box(new Rect(170, 240, 12, 17), string.Empty, "/");
        GUI.Box(new Rect(205, 240, 12, 17), string.Empty, "/");
        GUI.Box(new Rect(64, 280, 69, 16), string.Empty, "end_juli");
        draw_no_new((int)gamedistAll, 155, 280);
        GUI.Box(new Rect(95, 320, 37, 16), string.Empty, "end_jinbi");
        draw_no_new(GainGold, 155, 320);

        // The high score was already updated at the crash or the win, so an equal score here means
        // this round set it.
        if (scoreadd >= HigScore)
        {
            GUI.Box(new Rect(268, 154, 83, 50), string.Empty, "new");		//最高成绩
        }

        GUI.Box(new Rect(0, 405, 324, 100), string.Empty, "task");
        GUI.Box(new Rect(400, 405, 87, 97), string.Empty, "taskmi");
        GUI.Box(new Rect(156, 330, 168, 93), string.Empty, "taskname");

        draw_no(UI.maplevesdate[UI.map_id], 300, 442);

        if (Button(new Rect(256, 585, 162, 74), string.Empty, "newgame"))
        {
            NewGame();
            SwitchGameStar(G_Read);
        }
        if (Button(new Rect(65, 585, 162, 74), string.Empty, "cheku")
           && UI.isLoad)
        {
            UI.isLoad = false;
            Application.LoadLevelAsync("Menu");
            UI.MenuStar = 1;
        }

        if (Button(new Rect(65, 672, 162, 74), string.Empty, "shop"))
        {
            SwitchGameStar(G_SHOP);
        }

        if (shou_ach)
        {
            // game_index/5%3 steps through 0, 1 and 2 every 5 FixedUpdates, growing the button by
            // 0, 5 and 10 px. For example, phase 2 gives x 251, y 670, 172 by 79.
            if (Button(new Rect(256 - (game_index / 5 % 3 * 5 / 2), 672 - (game_index / 5 % 3 * 5) / 4, 162 + game_index / 5 % 3 * 5, 74 + game_index / 5 % 3 * 5 / 2), string.Empty, "chengjiu"))
            {
                SwitchGameStar(G_ACH);
            }
        }
        else
        {

            if (Button(new Rect(256, 672, 162, 74), string.Empty, "chengjiu"))
            {
                SwitchGameStar(G_ACH);
            }
        }


        // ingTask is set by win. With UI.Genuine 0 the next button goes to map 1 on menu page 2;
        // otherwise it advances map_id and opens menu page 4.
        if (ingTask)
        {
            GUI.Box(new Rect(140, 390, 196, 158), string.Empty, "chenggong");

            if (UI.map_id == 4
                )
            {

            }
            else
            {

                if (UI.Genuine == 0)
                {

                    if (Button(new Rect(185, 695, 114, 106), string.Empty, "next")
                            && UI.isLoad)
                    {
                        UI.isLoad = false;
                        Application.LoadLevelAsync("Menu");
                        UI.map_id = 1;
                        UI.MenuStar = 2;
                    }
                }
                else
                {

                    if (Button(new Rect(185, 695, 114, 106), string.Empty, "next")
                            && UI.isLoad)
                    {
                        UI.isLoad = false;
                        Application.LoadLevelAsync("Menu");
                        UI.map_id++;
                        UI.MenuStar = 4;
                    }
                }

            }
        }
    }
    #endregion
    #endregion

    #region 滑动控制
    /// <summary>
    /// HUD drawn under every overlay except the achievement and shop screens.
    /// </summary>
    private void draw_game()
    {
        draw_Ach_ok();

        // draw_Ach_ok may leave GUI.skin on AchSkin, so the game skin is set again before the HUD
        // styles are used.
        GUI.skin = GameSkin;

        GUI.Box(new Rect(0, 0, 480, 173), string.Empty, "kuang");									//显示距离
        draw_no_new(scoreadd, 380, 30);
        for (int i = 0; i < LifeNo; i++)															//显示命
        {
            GUI.Box(new Rect(15 + (i * 21), 25, 30, 28), string.Empty, "life");
        }

        draw_no_new(fen, 19, 87);
        draw_no_new(miao, 47, 87);
        draw_no_new(haomiao, 83, 87);
        GUI.Box(new Rect(35, 87, 12, 17), string.Empty, "/");
        GUI.Box(new Rect(70, 87, 12, 17), string.Empty, "/");
        draw_no_new((int)gamedistAll, 385, 85);				// 显示路程	

        draw_no_new(GainGold, 385, 145);			//显示金币

        // Button consumes the touch before the state check, so a tap there outside play is used up
        // without pausing.
        if (Button(new Rect(15, 200, 55, 55), string.Empty, "stop") && GameStart == MainScript.G_START)
        {
            // Pausing is blocked during the last win phase.
            if (winindex == 3)
            {
                return;
            }
            SwitchGameStar(G_STOP);
            stopindex = 0;
            StopMusic(music_run);
            Time.timeScale = 0;
        }


        if (shacheindex < 1)
        {//当手动刹车时
            if (shacheIs == true)
            {
                // A clip group whose width is gauge * 180 reveals that much of the full gauge
                // image.
                GUI.BeginGroup(new Rect(-20, 600, shacheindex * 180, 98));
                GUI.Box(new Rect(0, 0, 180, 98), string.Empty, "shache2");
                GUI.EndGroup();
                GUI.Box(new Rect(-20, 600, 180, 98), string.Empty, "shache1");
            } //使用完刹车车图片消失
            GUI.Box(new Rect(40, 685, 58, 44), string.Empty, "shache0");
        }


        if (UI.Mode == 1) //挽救模式下金币购买
        {
            if (baohuduNo == 0)
            {
                // With no shields left, the icon is drawn only when game_index/10%3 is 0, so it
                // blinks.
                if (game_index / 10 % 3 == 0)
                {
                    GUI.Box(new Rect(320, 630, 54, 48), string.Empty + baohuduNo, "iocn0");
                }
            }
            else
            {
                GUI.Box(new Rect(320, 630, 54, 48), string.Empty + baohuduNo, "iocn0");
            }
            GUI.Box(new Rect(400, 630, 54, 48), string.Empty + danqiNo, "iocn1");

        }

        if (jiaoxue_bool[0])
        {
            GUI.Box(new Rect(400, 690, 54, 48), string.Empty + hdjingdeng, "iocn3");
        }

        if (jiaoxue_bool[3])
        {
            GUI.Box(new Rect(320, 690, 54, 48), string.Empty + hddaodan, "iocn2");
        }

        #region 画下边的点
        GUI.Box(new Rect(-4, 720, 488, 85), string.Empty, "dikuan");

        if (CarMoveStart == CAR_3ST)
        {
            // indexhuo cycles 0 to 50 per draw, and (indexhuo/10)%3 picks one of three flame
            // images.
            indexhuo++;
            if (indexhuo > 50)
            {
                indexhuo = 0;
            }
            GUI.Box(new Rect(0, 715, 480, 60), string.Empty, huo[(indexhuo / 10) % 3]);
        }

        #region ---------显示速度------------

        GUI.Box(new Rect(152, 690, 178, 128), string.Empty, "Biao");										//表的背景
        // The label shows speed as speed/120*300; for example, 60 shows 150.
        GUI.Box(new Rect(225, 750, 0, 0), string.Empty + (int)(_moveSpeed / 120 * 300), "sudu");	//速度
        oldMatrix = GUI.matrix;																				//保留旧GUI矩阵 
        // The needle angle is speed/120*160 on top of a 270 degree start; for example, speed 60
        // rotates to 350 degrees.
        ang = (_moveSpeed / 120) * 160;
        GUIUtility.RotateAroundPivot(270 + ang, new Vector2(Screen.width * 0.498f, Screen.height * 0.9825f));	//GUI旋转运动中点,顺时针270度为起始点
        GUI.Box(new Rect(220, 692, 38, 94), string.Empty, "zhizhen");										//速度显示指针

        // Restoring the saved matrix keeps the rotation from affecting anything drawn after the
        // needle.
        GUI.matrix = oldMatrix;//结束旋转，恢复旧矩阵
        #endregion
        // The nitro bar width is the tank fraction of 115 px.
        GUI.Box(new Rect(35, 124, _addMoveSpeedTime / _addMoveSpeedTimeMax * 115, 42), string.Empty, "but1");	//氮气槽
        GUI.Box(new Rect(0, 120, 150, 50), string.Empty, "dqian");											//氮气槽底
        #region ---------下方滑动符号------------

        if (_moveSpeed >= _moveSpeedMin && GameStart == G_START)
        {
            // Splits Lv into four 0-1 fills; a band is empty until Lv passes its lower edge.
            lv1 = (Lv < 1) ? Lv : 1;
            lv2 = (Lv > 1) ? (Lv < 2) ? Lv - 1 : 1 : 0;
            lv3 = (Lv > 2) ? (Lv < 3) ? Lv - 2 : 1 : 0;
            lv4 = (Lv > 3) ? (Lv < 4) ? Lv - 3 : 1 : 0;

            // Each fill widens a clip window from x 155, width 170 to x 0, width 480 while
            // counter-shifting the image so it stays in place. For example, fill 0.5 gives x 77.5,
            // width 325.
            GUI.BeginGroup(new Rect(155 - lv1 * 155, 740, 170 + lv1 * 310, 50));		//下方倒三角 1st-2nd
            GUI.Box(new Rect(-155 + lv1 * 155, 0, 480, 50), string.Empty, "lv1");
            GUI.EndGroup();

            GUI.BeginGroup(new Rect(155 - lv2 * 155, 740, 170 + lv2 * 310, 50));		//上方倒三角 2nd-3rd
            GUI.Box(new Rect(-155 + lv2 * 155, 0, 480, 50), string.Empty, "lv2");
            GUI.EndGroup();

            GUI.BeginGroup(new Rect(155 - lv3 * 155, 740, 170 + lv3 * 310, 50));		//上方倒三角 3rd-4th
            GUI.Box(new Rect(-155 + lv3 * 155, 0, 480, 50), string.Empty, "lv3");
            GUI.EndGroup();

            GUI.BeginGroup(new Rect(155 - lv4 * 155, 740, 170 + lv4 * 310, 50));		//上方倒三角 4th-5th
            GUI.Box(new Rect(-155 + lv4 * 155, 0, 480, 50), string.Empty, "lv4");
            GUI.EndGroup();
        }

        #endregion
        #endregion
        if (GameStart == G_START)
            draw_gold_is();
    }
    #endregion

    #region 主循环控制
    /// <summary>
    /// Called once per FixedUpdate in play, so distance and clock advance per fixed step rather
    /// than per second. A crash stops both.
    /// </summary>
    private void distance()
    {
        if (is_des == true)
        {
            return; //如果撞车
        }


        if (haomiao + 3 < 100)				//显示时间
        {
            haomiao += 3;
        }
        else
        {
            haomiao = 0;
            if (miao + 1 < 60)
            {
                miao++;
            }
            else
            {
                miao = 0;
                fen++;
            }
        }

        // Distance per step is speed/12; for example, 60 gives 5.
        gamedist = _moveSpeed / 12;
        // For example, min 40, band 5 and speed 52 give Lv 2.4. Brake speeds below the min clamp
        // to 0.
        Lv = (_moveSpeed - _moveSpeedMin) / _move_lv_speed;
        if (Lv < 0) Lv = 0;
        if (Lv > 4) Lv = 4;
        gamedistAll = (gamedistAll + gamedist);
        AllDist += gamedist;
        // Each coin is worth 2 points on top of distance.
        scoreadd = (int)gamedistAll + GainGold * 2;
    }

    /// <summary>
    /// Once the gauge passes 1 it is frozen, so a spent brake cannot recover during this life.
    /// </summary>
    void shacheadd()
    {//刹车
        if (shacheindex > 1) return;

        // Fills in 2 seconds while braking and empties at full deltaTime rate, so twice as fast,
        // when released.
        if (shacheIs)
        {
            shacheindex += Time.deltaTime / 2;
        }
        else
        {
            if (shacheindex > 0)
            {
                if (shacheindex - Time.deltaTime > 0)
                {
                    shacheindex -= Time.deltaTime;
                }
                else
                {
                    shacheindex = 0;
                }
            }
        }
    }

    /// <summary>
    /// muse is a one-shot request: the engine sound plays once and the flag is cleared.
    /// </summary>
    void playboon()
    {
        if (muse == true && Sound == true)
        {
            PlayMusic(boon);
            muse = false;
        }
    }

    /// <summary>
    /// The per-step order in play matters: camera, steering and crash handling first, then
    /// spawning, then distance, and win last so the step that reaches enddist has already counted
    /// its distance.
    /// </summary>
    void FixedUpdate()
    {
        switch (GameStart)
        {
            case G_Read://等待321
                Run_ready();
                break;
            case G_STOP:
                break;
            case G_TIC:
                break;
            case G_START:

                // Only the countdown, play and win states have fixed-step work; stop and tutorial
                // states freeze here as well as through timeScale.
                MainCamera();
                playboon();
                CarKongZhi();
                if (UI.Mode == 1)
                {
                    Create_E_huodong();
                }
                else
                {
                    Create_E();
                }
                distance();
                Ach_Ing();
                inv();
                Lights();
                // win may switch to G_WIN; run_gold_is still runs afterwards in the same step.
                win();
                run_gold_is();
                break;
            case G_WIN:
                Run_win();
                break;
        }

        // game_index wraps at 100000 and drives the blink and pulse effects.
        game_index++;
        if (game_index > 100000)
        {
            game_index = 0;
        }
    }

    /// <summary>
    /// Frame-rate work: input, magnet timer, speed state and brake gauge.
    /// </summary>
    void Update()
    {
        gameTouch();

        switch (GameStart)
        {
            case G_STOP:
                break;
            case G_START:
                MagnetS();
                Car_move();
                shacheadd();
                break;
            case G_END:
                break;
        }
    }

    /// <summary>
    /// Runs only while the shield is on. Reaching the limit resets invtime, hides the effect and
    /// ends the shield.
    /// </summary>
    private void inv()
    {
        if (wudi == true)
        {
            if (invtime < wudiTime)						//控制保护效果时间
            {
                invtime += Time.fixedDeltaTime / 2;
                // In the last 2 units, iivt/2%5 hides the effect on one step pair out of five,
                // giving a blink.
                if (invtime + 2 > wudiTime)				//快结束闪烁呵呵
                {
                    iivt++;
                    if ((iivt / 2) % 5 == 0)
                    {
                        texiao.gameObject.SetActiveRecursively(false);
                    }
                    else
                    {
                        texiao.gameObject.SetActiveRecursively(true);
                    }
                }
            }
            else
            {
                invtime = 0;
                texiao.gameObject.SetActiveRecursively(false);
                wudi = false;
            }
        }
    }

    /// <summary>
    /// Lights last 10 seconds of fixed time. PlayMusic does not restart the sound while it plays.
    /// </summary>
    void Lights()
    {
        if (lights == true)
        {
            if (lights_lasttime < lights_time)
            {
                PlayMusic(music_jc);
                lights_lasttime += Time.fixedDeltaTime; //辅助控制花舞作用时间
            }
            else
            {
                lights_lasttime = 0;
                lights = false;
            }
        }
    }

    /// <summary>
    /// Runs in Update, so the magnet counts real deltaTime; the effect object follows the flag each
    /// frame.
    /// </summary>
    void MagnetS()
    {
        if (Magnet == true)
        {
            gold_ef.SetActiveRecursively(true);
            if (magnet_lasttime < magnet_time)
            {
                magnet_lasttime += Time.deltaTime;	//辅助控制磁场作用时间
            }
            else
            {
                magnet_lasttime = 0;
                Magnet = false;
            }

        }
        else
        {
            gold_ef.SetActiveRecursively(false);
        }
    }
    #endregion

    #region 成就内容

    /// <summary>
    /// Called from OnGUI, which can run several times per frame. The slide phases move 15 px per
    /// call, and the pause phase counts time only on Repaint so it advances once per frame.
    /// </summary>
    void draw_Ach_ok()
    {

        if (ing_ach == true)
        {
            switch (draw_ach_sw)
            {
                // Slides in from -450 to 0, waits 3 seconds, slides out to 450, then records the
                // achievement.
                case 0:
                    if (ach_move_x + 15 <= 0)
                    {
                        ach_move_x += 15;
                    }
                    else
                    {
                        ach_move_x = 0;
                        draw_ach_sw = 1;
                    }
                    break;
                case 1:
                    if (ach_time >= 3)
                    {
                        draw_ach_sw = 2;
                    }
                    else if (Event.current.type == EventType.Repaint)
                    {
                        ach_time += Time.deltaTime;
                    }
                    break;
                case 2:
                    if (ach_move_x + 15 < 450)
                    {
                        ach_move_x += 15;
                    }
                    else
                    {
                        ach_move_x = 450;
                        draw_ach_sw = 3;
                    }
                    break;
                // The flag is set and saved only after the banner has fully shown, then the banner
                // state is reset.
                case 3:
                    Ach_data[Ach_Ing_index] = 1;			//记录 此项 已经完成
                    LoadData.Set_Ach_data(Ach_Ing_index, 1);

                    ach_move_x = -450;
                    draw_ach_sw = 0;
                    Ach_Ing_index = 0;
                    ach_time = 0;
                    ing_ach = false;
                    break;
            }

            // The title image is drawn with AchSkin, so the HUD switches GUI.skin back afterwards.
            GUI.Box(new Rect(15 + ach_move_x, 300, 453, 207), string.Empty, "Aching");
            GUI.skin = AchSkin;
            GUI.Box(new Rect(15 + 150 + ach_move_x, 300 + 95, 154, 36), string.Empty, "chenghao" + Ach_Ing_index);
        }
    }

    /// <summary>
    /// Checks progress against goals for distance, overtakes, coins, nitro uses and score, and
    /// saves progress for goals not yet met.
    /// </summary>
    void Ach_Ing()
    {
        if (action_time > 2)
        {
            LoadData.SetAlldist();

            // Within each group the first newly met goal starts the banner and stops that group's
            // loop, so at most one per group is picked per pass. A later group can replace the
            // index.
            for (int i = 0; i < 7; i++)
            {//	0   500 m
             //  1 50km
             //  2 100km
             //  3 300km
             //  4 500km
             //  5 1000km
             //  6 5000km
                if (Ach_data[i] == 0)
                {
                    // The comparison is strict, so a 500 goal needs AllDist above 500.
                    if (AllDist > Ach_Com_Data[i, 1])
                    {
                        ing_ach = true;
                        Ach_Ing_index = i;
                        action_time = 0;
                        break;
                    }
                    else
                    {
                        Ach_Com_Data[i, 0] = (int)AllDist;
                        LoadData.Set_Ach_ShuJu(i, (int)AllDist);
                    }
                }
            }

            for (int i = 14; i < 17; i++)
            {
                if (Ach_data[i] == 0)
                {
                    if (AllOvertake > Ach_Com_Data[i, 1])
                    {

                        ing_ach = true;
                        Ach_Ing_index = i;
                        action_time = 0;
                        break;
                    }
                    else
                    {
                        Ach_Com_Data[i, 0] = AllOvertake;
                        LoadData.Set_Ach_ShuJu(i, AllOvertake);
                    }

                }

            }

            for (int i = 17; i < 20; i++)
            {
                if (Ach_data[i] == 0)
                {
                    if (UI.Gold > Ach_Com_Data[i, 1])
                    {
                        ing_ach = true;
                        Ach_Ing_index = i;
                        action_time = 0;
                        break;
                    }
                    else
                    {
                        Ach_Com_Data[i, 0] = UI.Gold;
                        LoadData.Set_Ach_ShuJu(i, UI.Gold);
                    }

                }
            }
            for (int i = 20; i < 23; i++)
            {
                if (Ach_data[i] == 0)
                {
                    if (NitNo > Ach_Com_Data[i, 1])
                    {
                        ing_ach = true;
                        Ach_Ing_index = i;
                        action_time = 0;
                        break;
                    }
                    else
                    {
                        Ach_Com_Data[i, 0] = NitNo;
                        LoadData.Set_Ach_ShuJu(i, NitNo);
                    }

                }
            }
            for (int i = 23; i < 25; i++)
            {
                if (Ach_data[i] == 0)
                {
                    if (scoreadd > Ach_Com_Data[i, 1])
                    {
                        ing_ach = true;
                        Ach_Ing_index = i;
                        action_time = 0;
                        break;
                    }
                    else
                    {
                        Ach_Com_Data[i, 0] = scoreadd;
                        LoadData.Set_Ach_ShuJu(i, scoreadd);
                    }

                }

            }
        }
        else
        {
            action_time += Time.deltaTime;
        }
    }
    #endregion

    #region 321开始
    /// <summary>
    /// The clip window is 230x107. Images r0 to r2 stack 108 px apart and move up with readx, so
    /// readx = -108 - k*108 shows image k.
    /// </summary>
    private void draw_Ready()
    {

        GUI.BeginGroup(new Rect(125, 300, 230, 107));

        for (int i = 0; i < 3; i++)
        {
            GUI.Box(new Rect(0, 108 + readx + (i * 108), 230, 107), string.Empty, "r" + i);
        }
        GUI.EndGroup();

        // After the three images, r3 is drawn growing by ready around its center.
        if (ReadIndex == 3)
        {
            GUI.Box(new Rect(125 - (ready / 2), 300 - (ready / 2), 230 + ready, 107 + ready), string.Empty, "r3");
        }
    }
    #endregion

    /// <summary>
    /// Not used in mode 1. Crossing enddist ends the round once, since the state leaves G_START.
    /// </summary>
    void win()
    {
        if (UI.Mode == 1) return;

        // YouTime counts whole seconds from the displayed clock, for example 1 minute 12 gives 72,
        // and run_time grades it.
        if ((int)gamedistAll >= enddist)
        {
            ingTask = true;
            YouTime = fen * 60 + miao;
            if (HigScore < scoreadd)
            {
                HigScore = scoreadd;
                LoadData.Set_HigScore();
            }
            run_time();
            SwitchGameStar(G_WIN);
            UI.Gold += UI.maplevegold[UI.map_id];
            LoadData.SetGolds();
        }
    }

    /// <summary>
    /// Draws the current win phase that Run_win advances; the running sound is stopped on every
    /// call.
    /// </summary>
    void Draw_Win()
    {
        music_run.Stop();
        switch (winindex)
        {
            case 0:
                gold_ef.SetActiveRecursively(false);
                // The fireworks strip moves left 600 px per lihuaindex step, 0 to 3.
                GUI.Box(new Rect(-60 - lihuaindex * 600, 0, 2400, 566), string.Empty, "lihua");
                break;
            case 1:
                GUI.Box(new Rect(14 - win_x, 300, 453, 207), string.Empty, "renwukuan");
                GUI.Box(new Rect(113 - win_x, 380, 254, 62), string.Empty, "renwuwin");

                // Stars show only once the panel has fully arrived; each earned star shrinks from
                // extra size xingmove onto its slot.
                if (win_x == 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        GUI.Box(new Rect(130 + i * 80, 200, 58, 58), string.Empty, "xing0");
                        if (star[i] == true)
                        {
                            GUI.Box(new Rect(130 + i * 80 - xingmove[i] / 2, 200 - xingmove[i] / 2, 58 + xingmove[i], 58 + xingmove[i]), string.Empty, "xing1");
                        }
                    }
                }

                break;
            case 2:
                GUI.Box(new Rect(14 - win_x, 300, 453, 207), string.Empty, "renwukuan");
                GUI.Box(new Rect(113 - win_x, 380, 254, 62), string.Empty, "renwuwin");
                break;

            case 3:
                GUI.Box(new Rect(0, 230, 480, 326), string.Empty, "zanting");
                GUI.Box(new Rect(40, 240, 193, 99), string.Empty, "ewai");

                // This button appears only while Teaching[9] is unset; using it sets and saves
                // that flag and returns to the menu.
                if (Data.Teaching[9] == 0 && Button(new Rect(159, 560, 162, 74), string.Empty, "yes")
                    && UI.isLoad)
                {
                    AndroidLinker.SendMessage(0);

                    UI.isLoad = false;
                    UI.MenuStar = 0;
                    Application.LoadLevelAsync("Menu");

                    UI.map_id = 1;
                    Data.Teaching[9] = 1;
                    LoadData.SetTeaching();

                }
                GUI.Box(new Rect(170, 400, 80, 50), string.Empty, "jinall");
                draw_no(UI.maplevegold[UI.map_id], 270, 410);
                if (showSendMs && Button(new Rect(0, 0, 480, 800), string.Empty, "xuanchuan") && UI.isLoad)
                {

                }

                break;
        }
    }
    /// <summary>
    /// Grades the time against two per-map limits: within the first gives lvstar 2, within the
    /// second 1, otherwise 0. The reward is 100 coins for each level above the map's saved best.
    /// </summary>
    void run_time()
    {
        addDiam = 0;
        lasadd_time = UI.startime[UI.map_id, 0];
        Debug.Log(" lasadd_time = " + lasadd_time);
        Debug.Log(" YouTime = " + YouTime);
        // Each branch works out addDiam = lvstar + 1 - mapdate, floored at 0. For example, saved 1
        // and new lvstar 2 give 2, so 200 coins, and mapdate becomes 3.
        if (YouTime <= lasadd_time)//这个写法要和成就判考核都要一致
        {
            if (UI.mapdate[UI.map_id] == 3)
            {
                addDiam = 0;
            }
            else if (UI.mapdate[UI.map_id] == 2)
            {
                addDiam = 1;
            }
            else if (UI.mapdate[UI.map_id] == 1)
            {
                addDiam = 2;
            }
            else
            {
                addDiam = 3;
            }
            lvstar = 2;
            print(" YouTime : " + YouTime);
            print(" lasadd_time : " + lasadd_time);
        }
        else
        {
            lasadd_time = UI.startime[UI.map_id, 1];
            if (YouTime <= lasadd_time)
            {
                if (UI.mapdate[UI.map_id] >= 2)
                {
                    addDiam = 0;
                }
                else if (UI.mapdate[UI.map_id] == 1)
                {
                    addDiam = 1;
                }
                else
                {
                    addDiam = 2;
                }
                lvstar = 1;

            }
            else
            {
                if (UI.mapdate[UI.map_id] >= 1)
                {
                    addDiam = 0;
                }
                else
                {
                    addDiam = 1;
                }
                lvstar = 0;
            }

        }
        UI.Gold += addDiam * 100;
        LoadData.SetGolds();
        // mapdate keeps the best lvstar + 1 and never lowers it.
        if (UI.mapdate[UI.map_id] < lvstar + 1)
        {
            UI.mapdate[UI.map_id] = lvstar + 1;
        }
        LoadData.SetMapdate();
    }

    /// <summary>
    /// Win animation per FixedUpdate, in four phases held in winindex: fireworks, panel and stars
    /// in, panel out, then a wait before G_END.
    /// </summary>
    void Run_win()
    {
        switch (winindex)
        {
            case 0:
                PlayMusic(shengli);
                // Sets the speed state directly, without SwitchCarMoveStart, so CarMoveStart_last
                // is left unchanged.
                CarMoveStart = CAR_0ST;
                liuguang.SetActiveRecursively(false);
                if (lihuaindex < 3)
                {
                    if (win_time > 0.2f)
                    {
                        lihuaindex++;
                        win_time = 0;
                    }
                    else
                    {
                        win_time += Time.fixedDeltaTime;
                    }
                }
                else
                {
                    winindex = 1;
                    win_time = 0;
                    starno = 0;
                }

                break;
            // The panel slides from 300 to 0 at 20 per step. Then each star appears and shrinks by
            // 10 per step, and after star lvstar is done the phase ends, so lvstar + 1 stars show.
            case 1:
                if (win_x - 20 > 0)
                {
                    win_x -= 20;
                }
                else
                {
                    win_x = 0;
                    star[starno] = true;
                    if (xingmove[starno] > 0)
                    {
                        if (xingmove[starno] - 10 > 0)
                        {
                            xingmove[starno] -= 10;
                        }
                        else
                        {
                            xingmove[starno] = 0;
                        }
                    }
                    else
                    {
                        if (starno == lvstar)
                        {
                            winindex = 2;
                            return;
                        }
                        PlayMusic(score);
                        starno++;
                    }
                }
                break;
            // Resets the stars for the next win, then slides the panel out to -600 and sets win_x
            // back to 0 for the next phase.
            case 2:
                for (int i = 0; i < 3; i++)
                {
                    star[i] = false;
                    xingmove[i] = 100;

                }
                if (win_x - 20 > -600)
                {
                    win_x -= 20;
                }
                else
                {
                    win_x = -600;
                    winindex = 3;



                    win_x = 0;
                }

                break;
            // While Teaching[9] is unset, this waits on the reward panel. Otherwise it goes to
            // G_END after 3 seconds and resets winindex.
            case 3:
                if (Data.Teaching[9] == 0)
                {
                    return;
                }
                if (win_time > 3)
                {
                    SwitchGameStar(G_END);
                    winindex = 0;
                }
                else
                {
                    win_time += Time.fixedDeltaTime;
                }

                break;
        }

    }
    #region 运行321
    /// <summary>
    /// Countdown and win-animation state. NewGame resets lihuaindex, win_time and win_x; the
    /// countdown fields are reset when it finishes.
    /// </summary>
    private float Readtime;					//off ligt 
    private int ReadIndex;
    private float readx;
    private float ready;
    private float readspeed = 15;

    private int enddist;
    private float win_time;
    private int lihuaindex;
    /// <summary>
    /// Phase of Run_win and Draw_Win, 0 to 3, set back to 0 when the results screen opens.
    /// </summary>
    private int winindex;
    private int starno;
    private float win_x = 300;
    private int[] xingmove = new int[] { 100, 100, 100 };
    private bool[] star = new bool[3];
    private bool showSendMs = false;		//是否显示我要参与活动
    private int run_win_index;		//避免第二次播放撞车声音
    private int lasadd_time;
    private int YouTime;
    private int lvstar;
    private int addDiam;

    /// <summary>
    /// Each image scrolls 15 px per step until it reaches its slot, then holds for 0.8 seconds. For
    /// example, the first scroll takes 7 steps to -105 and snaps to -108 on the 8th.
    /// </summary>
    void Run_ready()
    {
        if (ReadIndex == 3)
        {
            if (ready + 4 < 30)
            {
                ready += 4;
            }
            else
            {
                ready = 30;
                ReadIndex = 0;
                ready = 0;
                readx = 0;
                SwitchGameStar(G_START);
            }
        }
        else
        {
            // The count sound plays while images scroll; PlayMusic does not restart it mid-play.
            if (readx - readspeed > -108 - ReadIndex * 108)
            {
                readx -= readspeed;
                PlayMusic(music_Sound321);
            }
            else
            {
                readx = -108 - ReadIndex * 108;
                if (Readtime > 0.8f)
                {
                    ReadIndex++;
                    Readtime = 0;
                }
                else
                {
                    Readtime += Time.deltaTime;
                }
            }
        }

    }
    #endregion

    /// <summary>
    /// Drops the skin references and asks Unity to unload assets no longer referenced.
    /// </summary>
    void OnDestroy()
    {
        GameSkin = null;
        AchSkin = null;
        Resources.UnloadUnusedAssets();
        print("OnDestroy");
    }
}
