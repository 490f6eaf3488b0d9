/*
 * Runs one play session as a state machine that Update steps each frame. The session starts in
 * OnIntro, moves to OnGamePlay when the intro-done notification arrives, to OnGameOver when the
 * player is destroyed, to OnWaitingUserResponse once the end screen is shown, and to OnPlayAgain
 * (which refills the life bar) when play-again is pressed. Start spawns the chosen airplane and
 * subscribes handlers on the shared NotificationCenter, and OnDestroy removes the same
 * subscriptions. During play it times spawn requests, adds score, triggers speed-ups and
 * achievements, and turns touches into fire messages. Returning to the menu saves score and coins
 * and loads the score scene after the fade.
 */
using UnityEngine;
using UnionAssets.FLE;

/// <summary>
/// LevelController.
/// This is the infamous level controller class, this class control the entire game flow
/// </summary>
public class LevelController : MonoBehaviour
{
    /// <summary>
    /// Update branches on this value. OnIntro and OnWaitingUserResponse have no per-frame work, so
    /// the game stays idle in them until a notification handler changes the state.
    /// </summary>
    public enum GameState
    {
        OnIntro,
        OnGamePlay,
        OnGameOver,
        OnWaitingUserResponse,
        OnPlayAgain,
    }

    /// <summary>
    /// Seconds for scene fades. It is also how early before TimeBeforeDeath the fadeOut flag is
    /// raised, and the delay before LoadMainMenu runs after returning to the menu.
    /// </summary>
    private const float fadeInOutTime = 0.25f;
    /// <summary>
    /// Life bar fill fraction below which the bar turns red. It is checked after each hit and acts
    /// once per life, because of alreadyChangeColor.
    /// </summary>
    private const float CHANGE_COLOR_LIFE_BAR = 0.4f;

    public float InvulnerabilityTime = 6.0f;
    /// <summary>
    /// The speed-up label starts at the original scale, and its TweenScale grows it to the final
    /// scale on each speed-up.
    /// </summary>
    public float SpeedUpOriginalScale = 0.1f;
    public float SpeedUpFinalScale = 1.5f;

    public Camera GameCamera = null;
    /// <summary>
    /// Prefabs indexed by the saved PlayerAirplane value. Start instantiates the selected one, so
    /// that index must fall within this array.
    /// </summary>
    public GameObject[] Airplanes = new GameObject[4];
    public AudioSource SpeedUpAudio = null;
    
    public GameObject FadeObject = null;

    /// <summary>
    /// The NGUI panel.
    /// This is the main NGUI panel that holds all labels and sprites. It's required for the
    /// retinaProUtil script to properly work in retina devices
    /// </summary>
    public GameObject NGUIPanel = null;
    public UILabel CoinsLabel = null;
    public UILabel ScoreLabel = null;
    public UILabel GameOverLabel = null;
    public UISprite LifeBar = null;
    public UISprite NitroIcon = null;
    public UISprite JumpIcon = null;
    public UISprite PlayAgain = null;
    public UISprite ReturnToMenu = null;
    public UITexture BlackBG = null;
    public UILabel TapToAccelerate = null;
    public UILabel TapToFire = null;
    public UILabel Go = null;
    public UILabel SpeedUp = null;
    public UILabel GameOver = null;
    public UISprite AccelerateButton = null;
    public UISprite FireButton = null;
    public GameObject ContinueButton = null;
    public GameObject EndButton = null;
    public UITexture Background = null;

    /// <summary>
    /// Extra distance past the screen edge where the Go label starts and ends its slide, so it
    /// enters and leaves fully off screen.
    /// </summary>
    public float LabelOffset = 0f;
    /// <summary>
    /// Seconds after game over before the end-screen widgets appear.
    /// </summary>
    public float TimeBeforeDeath = 3f;
    
    /// <summary>
    /// Range in seconds for the random delay between spawn requests. Update lowers both values once
    /// the score reaches 1500.
    /// </summary>
    public float EnemyMinSpawnTime = 1.0f;
    public float EnemyMaxSpawnTime = 3.0f;

    /// <summary>
    /// While accelerating, field of view is eased up toward the max, and otherwise back down toward
    /// the min, at CameraFovIncrement degrees per second.
    /// </summary>
    public float CameraMinFovWhenAcceleration = 70.0f;
    public float CameraMaxFovWhenAcceleration = 80.0f;
    public float CameraFovIncrement = 15.0f;
    /// <summary>
    /// Seconds between passive score ticks.
    /// </summary>
    public float ScoreUpdateTime = 0.07f;
    public int ScoreIncrement = 2;
    /// <summary>
    /// Score at which the next speed-up fires. It rises by SpeedUpIncrement each time, so with the
    /// defaults it fires at 300, 600, 900 and so on.
    /// </summary>
    public int SpeedUpAchievedAt = 300;
    public int SpeedUpIncrement = 300;

    /// <summary>
    /// Value carried by the speed-up notification.
    /// </summary>
    public float SpeedIncrementWhenSpeedUp = 5f;
    public Transform StartPoint = null;
    public Transform GamePlayPoint = null;

    /// <summary>
    /// Factor applied to passive score ticks. Start sets it to 1 and OnScoreMultiplierChanged
    /// replaces it; enemy kill points are not multiplied.
    /// </summary>
    private int scoreMultiplier = 0;
    private int scoreCounter = 0;
    private int coinCounter = 0;
    private int AirplaneSelected = 0;
    /// <summary>
    /// Flat points per destroyed enemy, fixed in Start.
    /// </summary>
    private int ScoreIncrementEnemy = 0;
    private int touchID = -1;
    
    /// <summary>
    /// Remaining camera shake. Damage sets it and Update lowers it by one per frame; it also scales
    /// the jitter.
    /// </summary>
    private float shakeAmount = 0.0f;
    /// <summary>
    /// Time since the last spawn request, compared against waitTime.
    /// </summary>
    private float totalTime = 0.0f;
    private float totalTimeForGameOver = 0.0f;
    private float waitTime = 0.0f;
    private float scoreUpdateTime = 0.0f;
    /// <summary>
    /// Counts up while startFireCooldown is set. Once it passes fireRate, a fire-release message is
    /// sent and both are reset, so a new shot can only start from zero.
    /// </summary>
    private float fireCooldownTime = 0.0f;
    private float fireRate = 0.0f;
    /// <summary>
    /// Player HP at spawn, used to turn damage into a life bar fraction.
    /// </summary>
    private float maxPlayerHealth = 0f;

    private bool screenTouchedAccel = false;
    private bool startFireCooldown = false;
    /// <summary>
    /// Raised fadeInOutTime before the end screen appears, and cleared on play again.
    /// </summary>
    private bool fadeOut = false;
    /// <summary>
    /// Stops the red life bar change from repeating within one life.
    /// </summary>
    private bool alreadyChangeColor = false;

    private Ray touchLocationRay;
    private Vector3 cameraPosition;
    private Vector3 touchLocation;
    /// <summary>
    /// These notification objects are reused for every post. Only their type or value field changes
    /// before each send.
    /// </summary>
    private Notification message;
    private BoolNotification boolMessageAccel;
    private BoolNotification boolMessageFire;
    private FloatNotification floatMessage;
    private GameState state;
    private SceneFade sceneFade;

    private GameObject playerAirplane;

    /// <summary>
    /// Restored to the life bar on play again.
    /// </summary>
    private Color originalLifeColor;
    private Color dyingColor;

    /// <summary>
    /// Power-up throttle. When a roll passes and this is zero, a power-up is posted and this is set
    /// to 4, so the next four passing rolls only count it down.
    /// </summary>
    private int powerUpCounter = 0;

    /// <summary>
    /// Creates the fade overlay and hides it in Awake, so sceneFade exists before Start, which may
    /// fade in.
    /// </summary>
    void Awake()
    {
        GameObject fadeResult = Instantiate(FadeObject, Vector3.zero, Quaternion.identity) as GameObject;
        sceneFade = fadeResult.GetComponent<SceneFade>();
        
        sceneFade.HideFade();
    }
    
    // Use this for initialization
    void Start()
    {
        // Resets every per-session counter. ScoreIncrementEnemy and fireRate get their fixed
        // values here rather than from the inspector.
        scoreMultiplier = 1;
        scoreCounter = 0;
        coinCounter = 0;
        ScoreIncrementEnemy = 50;
        shakeAmount = 0.0f;
        totalTime =0.0f;
        totalTimeForGameOver = 0f;
        // Delay before the first spawn request.
        waitTime = Random.Range(EnemyMinSpawnTime, EnemyMaxSpawnTime);
        scoreUpdateTime = 0.0f;
        fireCooldownTime = 0.0f;
        fireRate = 0.1f;
        powerUpCounter = 0;
        originalLifeColor = LifeBar.color;
        dyingColor = Color.red;
        screenTouchedAccel = false;

        // Rest position that the camera shake offsets from.
        cameraPosition = GameCamera.transform.position;
        // message starts as a spawn request, but Update reassigns its type before each spawn post
        // because other handlers reuse it for other types.
        message = new Notification(NotificationType.OnSpawnEnemy);
        boolMessageAccel = new BoolNotification(NotificationType.OnTouchedScreenAccel, false);
        boolMessageFire = new BoolNotification(NotificationType.OnTouchedScreenFire, false);
        floatMessage = new FloatNotification(NotificationType.OnSpeedUp, 0f);
        state = GameState.OnIntro;

        AirplaneSelected = SingletonPlayerPref.Instance.PlayerAirplane;

        // Fades in only when the previous scene asked for it.
        if (SingletonPlayerPref.Instance.ShouldFadeIn)
        {
            sceneFade.FadeIn(fadeInOutTime);
        }

        // Each intro label carries two TweenAlpha components. Index 0 fades it in here, and index
        // 1 fades it out in OnTapToAccelerateFirstTweenerFinished, so the component order on the
        // objects matters.
        TweenAlpha[] TAlpha = TapToAccelerate.GetComponents<TweenAlpha>();
        TAlpha[0].from = 0f;
        TAlpha[0].to = 1f;

        TAlpha = TapToFire.GetComponents<TweenAlpha>();
        TAlpha[0].from = 0f;
        TAlpha[0].to = 1f;

        // Places Go just past the right edge: half the screen plus half the label width from
        // center, plus LabelOffset. For example, width 800, label 200 and offset 0 give x = 500,
        // where its first TweenPosition starts.
        Go.transform.localPosition = new Vector3((Screen.width + Go.width)/2f + LabelOffset, 0f, 0f);
        TweenPosition[] Go_TPosition = Go.GetComponents<TweenPosition>();
        Go_TPosition[0].from = Go.transform.localPosition;

        // The speed-up label starts small and the tween is set to grow it to the final scale.
        SpeedUp.transform.localScale = new Vector3(SpeedUpOriginalScale, SpeedUpOriginalScale, SpeedUpOriginalScale);
        TweenScale TScale = SpeedUp.GetComponent<TweenScale>();
        TScale.from = SpeedUp.transform.localScale;
        TScale.to = new Vector3(SpeedUpFinalScale, SpeedUpFinalScale, SpeedUpFinalScale);

        // Spawns the airplane at the start point using the index saved from the menu.
        playerAirplane = Instantiate(Airplanes[AirplaneSelected], StartPoint.position, StartPoint.rotation) as GameObject;

        PlayerControls controls = playerAirplane.GetComponent<PlayerControls>();
        // The controls need both points and the camera before Init runs.
        controls.StartPosition = StartPoint; 
        controls.GamePlayPosition = GamePlayPoint;
        controls.GameCamera = GameCamera;
        
        // Parents the airplane to this controller.
        playerAirplane.transform.parent = transform;

        // Captured from the controls before Init. OnPlayerReceiveDamage divides damage by this.
        maxPlayerHealth = controls.HP;

         controls.Init();

        // Each subscription made here has a matching removal in OnDestroy, so a new one needs an
        // entry in both places.
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnPlayerDestroyed), NotificationType.OnPlayerDestroyed);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnEnemyDestroyed), NotificationType.OnEnemyDestroyed);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnPlayerReceiveDamage), NotificationType.OnPlayerReceiveDamage);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnIntroDone), NotificationType.OnIntroDone);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnVideoShown), NotificationType.OnVideoShown);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnScoreMultiplierChanged), NotificationType.OnScoreMultiplierChanged);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnAcceleration), NotificationType.OnNitroAccel);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnCoinGet), NotificationType.OnCoinGet);

        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnPressedReturnToMenu), NotificationType.OnPressedReturnToMenu);
        NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnPressedPlayAgain), NotificationType.OnPressedPlayAgain);
	}

    /// <summary>
    /// Removes the ten subscriptions made in Start, type by type, using new delegates to the same
    /// methods.
    /// </summary>
    void OnDestroy()
    {
        NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnPlayerDestroyed), NotificationType.OnPlayerDestroyed);
        NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnEnemyDestroyed), NotificationType.OnEnemyDestroyed);
        NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnPlayerReceiveDamage), NotificationType.OnPlayerReceiveDamage);
        NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnIntroDone), NotificationType.OnIntroDone);
        NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnVideoShown), NotificationType.OnVideoShown);
        NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnScoreMultiplierChanged), NotificationType.OnScoreMultiplierChanged);
        NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnAcceleration), NotificationType.OnNitroAccel);
        NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnCoinGet), NotificationType.OnCoinGet);

        NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnPressedReturnToMenu), NotificationType.OnPressedReturnToMenu);
        NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnPressedPlayAgain), NotificationType.OnPressedPlayAgain);
    }

    // Update is called once per frame
    void Update()
    {
        // Play-again refills the life bar at one full bar per second, so from empty it takes about
        // one second, and then gameplay resumes.
        if (state == GameState.OnPlayAgain)
        {
            LifeBar.fillAmount += Time.deltaTime;

            if (LifeBar.fillAmount >= 1f)
            {
                state = GameState.OnGamePlay;
            }
        }
        else if (state == GameState.OnGamePlay)
        {
            totalTime += Time.deltaTime;

            // When the random delay has passed, the spawn type is chosen by score, then coin and
            // power-up rolls run, and the spawn request is posted.
            if (totalTime >= waitTime)
            {
                // Below 1500 points, one enemy is requested. The coin roll passes on 81–99 out of
                // 0–99, a 19% chance.
                if (this.scoreCounter < 1500)
                {
                    message.type = NotificationType.OnSpawnEnemy;

                    if (Random.Range(0, 100) > 80)
                    {
                        NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnCoinSpawn));
                    }
                }
                else
                {
                    // From 1500 points, multiple enemies are requested with a shorter 0.5–2 s gap.
                    // The gap is written into the public fields, so it lasts for the rest of the
                    // session. The coin chance rises to 39% (61–99).
                    message.type = NotificationType.OnSpawnMultipleEnemies;
                    EnemyMinSpawnTime = 0.5f;
                    EnemyMaxSpawnTime = 2f;

                    if (Random.Range(0, 100) > 60)
                    {
                        NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnCoinSpawn));
                    }
                }

                // The power-up roll passes on 66–99, a 34% chance, and powerUpCounter then decides
                // whether it actually spawns.
                if (Random.Range(0, 100) > 65)
                {
                    if (powerUpCounter == 0)
                    {
                        NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnPowerUpSpawn));
                        powerUpCounter = 4;
                    }
                    else
                    {
                        powerUpCounter--;
                    }
                }

                // Posts the spawn request, resets the timer and draws the next delay from the
                // current range.
                NotificationCenter.defaultCenter.postNotification(message);
                totalTime = 0f;
                waitTime = Random.Range(EnemyMinSpawnTime, EnemyMaxSpawnTime);
            }

            // Shake drops by one per frame, so its length depends on frame rate. The offset is
            // random per axis, up to shakeAmount × 0.001 either way; for example, 30 gives up to
            // ±0.03.
            if (shakeAmount > 0.0f)
            {
                shakeAmount--;
                GameCamera.transform.position = cameraPosition + new Vector3(Random.value - 0.5f, Random.value - 0.5f, Random.value - 0.5f) * shakeAmount * 0.002f;
            }
            
            // Ends the fire cooldown after fireRate seconds by sending a fire release.
            if (startFireCooldown)
            {
                fireCooldownTime += Time.deltaTime;

                if (fireCooldownTime > fireRate)
                {
                    boolMessageFire.varBool = false;
                    NotificationCenter.defaultCenter.postNotification(boolMessageFire);

                    startFireCooldown = false;
                    fireCooldownTime = 0.0f;
                }
            }

            scoreUpdateTime += Time.deltaTime;

            // Each tick adds ScoreIncrement × multiplier while accelerating, and just the
            // multiplier otherwise. With the defaults and a multiplier of 2, that is 4 points per
            // 0.07 s versus 2.
            if (scoreUpdateTime >= ScoreUpdateTime)
            {
                this.scoreCounter += screenTouchedAccel ? ScoreIncrement * scoreMultiplier : 1 * scoreMultiplier;
                ScoreLabel.text = scoreCounter.ToString();
                scoreUpdateTime = 0.0f;

                // Scans achievement thresholds from the saved index upward. Each threshold reached
                // is unlocked on the game service when the player is signed in, and the saved
                // index moves past it, so later ticks start from there.
                for (int i = SingletonPlayerPref.Instance.PlayerAchievements; i < AppEventHandler.AchievementPoints.Length; i++)
                {
                    if (scoreCounter >= AppEventHandler.AchievementPoints[i])
                    {
                        if (AppEventHandler.IsPlayerGameCenterAuthenticated())
                        {
                            GooglePlayManager.instance.UnlockAchievement(AppEventHandler.Achievements[i]);
                        }
                        
                        SingletonPlayerPref.Instance.PlayerAchievements = i + 1;
                    }
                }
            }

            // Raising the threshold before notifying makes each crossing fire exactly once,
            // instead of again on the next frame.
            if (scoreCounter >= SpeedUpAchievedAt)
            {
                SpeedUpAchievedAt += SpeedUpIncrement;

                floatMessage.varFloat = SpeedIncrementWhenSpeedUp;
                NotificationCenter.defaultCenter.postNotification(floatMessage);
                OnSpeedUpReached();
            }

            #region Controls
                // Touch handling: each touch is projected 4.5 units along its camera ray, and a
                // press at positive world x starts firing.
                int fingerCount = Input.touchCount;

                for (int i = 0; i < fingerCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    touchLocationRay = this.GameCamera.ScreenPointToRay(touch.position);
                    touchLocation = touchLocationRay.origin + touchLocationRay.direction * 4.5f;
                    
                    // Process touch.
                    if (touch.phase == TouchPhase.Began)
                    {
                        // A press fires only when no cooldown is running, so repeated taps are
                        // limited to one shot per fireRate.
                        if (touchLocation.x > 0.0f && Mathf.Approximately(fireCooldownTime, 0.0f) && !startFireCooldown)
                        {
                            boolMessageFire.varBool = true;
                            NotificationCenter.defaultCenter.postNotification(boolMessageFire);
                            startFireCooldown = true;
                        }
                    }
                    else if (touch.phase == TouchPhase.Ended)
                    {
                        // Lifting any finger, wherever it is, sends a fire release.
                        boolMessageFire.varBool = false;
                        NotificationCenter.defaultCenter.postNotification(boolMessageFire);
                    }
                }
            #endregion

            // Eases field of view toward the bound for the current nitro state. It can overshoot
            // the bound by one frame's step.
            if (screenTouchedAccel)
            {
                if (GameCamera.fieldOfView < CameraMaxFovWhenAcceleration)
                    GameCamera.fieldOfView += CameraFovIncrement * Time.deltaTime;
            }
            else
            {
                if (GameCamera.fieldOfView > CameraMinFovWhenAcceleration)
                    GameCamera.fieldOfView -= CameraFovIncrement * Time.deltaTime;
            }
        }
        else if (state == GameState.OnGameOver)
        {
            totalTimeForGameOver += Time.deltaTime;

            // fadeOut is raised first, at TimeBeforeDeath minus fadeInOutTime (2.75 s with the
            // defaults). Because of the else-if, the end screen waits at least one more frame.
            if (!fadeOut && totalTimeForGameOver >= TimeBeforeDeath - fadeInOutTime)
            {
                fadeOut = true;
            }
            else if (totalTimeForGameOver >= TimeBeforeDeath)
            {
                // Hides the HUD (life bar parent and power icons) and shows the end screen with
                // its buttons.
                LifeBar.gameObject.transform.parent.gameObject.SetActive(false);
                NitroIcon.gameObject.SetActive(false);
                JumpIcon.gameObject.SetActive(false);
                
                GameOverLabel.gameObject.SetActive(true);
                PlayAgain.gameObject.SetActive(true);
                ReturnToMenu.gameObject.SetActive(true);
                BlackBG.gameObject.SetActive(true);

                // Refits the newly shown widgets for the device resolution, then broadcasts Update
                // so the panel's children refresh right away.
                retinaProUtil.sharedInstance.refreshAllWidgetsPixelPerfect(NGUIPanel);

                UIPanel panel = NGUIPanel.GetComponent<UIPanel>();

                if (panel != null)
                {
                    panel.BroadcastMessage("Update", SendMessageOptions.DontRequireReceiver);
                }

                // Update now idles until a play-again or return-to-menu notification arrives.
                state = GameState.OnWaitingUserResponse;
            }
        }
    }
    
    /// <summary>
    /// userInfo must hold a boxed int. The new value applies only to later score ticks.
    /// </summary>
    private void OnScoreMultiplierChanged(Notification note)
    {
        this.scoreMultiplier = (int) note.userInfo;
    }

    private void OnCoinGet(Notification note)
    {
        this.coinCounter++;
        CoinsLabel.text = this.coinCounter.ToString();
    }

    /// <summary>
    /// Records the nitro state for scoring and field of view, and forwards it as the reusable
    /// touched-screen-accel message.
    /// </summary>
    private void OnAcceleration(Notification note)
    {
        bool accelerate = ((BoolNotification)note).varBool;

        if (accelerate)
        {
            screenTouchedAccel = true;

            if (boolMessageAccel != null)
            {
                boolMessageAccel.varBool = true;
                NotificationCenter.defaultCenter.postNotification(boolMessageAccel);
            }
        }
        else
        {
            screenTouchedAccel = false;

            if (boolMessageAccel != null)
            {
                boolMessageAccel.varBool = false;
                NotificationCenter.defaultCenter.postNotification(boolMessageAccel);
            }
        }
    }

    /// <summary>
    /// Called when the player is destroyed.
    /// </summary>
    /// <param name='note'>
    /// Message with userData.
    /// </param>
    private void OnPlayerDestroyed(Notification note)
    {
        // Zeroes the life bar. Update then counts toward the end screen.
        state = GameState.OnGameOver;
        LifeBar.fillAmount = 0f;
    }

    private void OnEnemyDestroyed(Notification note)
    {
        // Kills add a flat 50 points, and only during gameplay, so enemies destroyed in other
        // states add nothing.
        if (state == GameState.OnGamePlay)
        {
            scoreCounter += ScoreIncrementEnemy;
            ScoreLabel.text = scoreCounter.ToString();
        }
    }

    private void OnPlayerReceiveDamage(Notification note)
    {

        // Shake strength is random between 10 and 60.
        shakeAmount = Random.value * 50f + 10f;

        // Damage arrives as a FloatNotification and is divided by max HP to get a fill fraction.
        // For example, 25 damage with 100 HP removes 0.25 of the bar.
        FloatNotification fNotification = note as FloatNotification;
        float damage = fNotification.varFloat;

        damage/=maxPlayerHealth;

        LifeBar.fillAmount-= damage;

        if (!alreadyChangeColor && LifeBar.fillAmount < CHANGE_COLOR_LIFE_BAR)
        {
            ChangeColor();
        }
    }

    /// <summary>
    /// Gameplay, spawning and scoring begin only from this notification.
    /// </summary>
    private void OnIntroDone(Notification note)
    {
        state = GameState.OnGamePlay;
    }

    /// <summary>
    /// If the reward video was watched, the shared message object is reused to post play-again.
    /// Otherwise a native dialog is shown, and closing it leads through OnMessageClose back to the
    /// menu.
    /// </summary>
    private void OnVideoShown(Notification note)
    {
        BoolNotification boolMessage = note as BoolNotification;

        if (boolMessage.varBool == true)
        {
            message.type = NotificationType.OnPressedPlayAgain;
            NotificationCenter.defaultCenter.postNotification(message);
        }
        else
        {
            AndroidMessage msg = AndroidMessage.Create("Sky Wars: Mine Airplane Combat", "Sorry! there are no videos available at the moment.");
            msg.addEventListener(CEvent.COMPLETE, OnMessageClose);
        }
    }
  
    /// <summary>
    /// Runs when the intro labels finish fading in. It sets up and starts each label's second
    /// TweenAlpha to fade it out.
    /// </summary>
    public void OnTapToAccelerateFirstTweenerFinished()
    {
        TweenAlpha[] TAlpha = TapToAccelerate.GetComponents<TweenAlpha>();
        TAlpha[1].from = 1f;
        TAlpha[1].to = 0f;
        TAlpha[1].enabled = true;

        TAlpha = TapToFire.GetComponents<TweenAlpha>();
        TAlpha[1].from = 1f;
        TAlpha[1].to = 0f;
        TAlpha[1].enabled = true;
    }

    /// <summary>
    /// After the fade-out, starts Go's first slide and destroys both intro labels.
    /// </summary>
    public void OnTapToAccelerateSecondTweenerFinished()
    {
        TweenPosition[] Go_TPosition = Go.GetComponents<TweenPosition>();
        Go_TPosition[0].enabled = true;
        
        NGUITools.Destroy(TapToAccelerate.gameObject);
        NGUITools.Destroy(TapToFire.gameObject);
    }

    /// <summary>
    /// After Go's first slide ends, sends it from where it stands to the mirror position past the
    /// left edge, at −(half screen + half label + offset).
    /// </summary>
    public void OnGoFirstTweenerFinished()
    {
        TweenPosition[] Go_TPosition = Go.GetComponents<TweenPosition>();
        Go_TPosition[1].from = Go.transform.localPosition;
        Go_TPosition[1].to = new Vector3(-((Screen.width + Go.width)/2f + LabelOffset), 0f, 0f);
        Go_TPosition[1].enabled = true;
    }

    public void OnGoSecondTweenerFinished()
    {
        NGUITools.Destroy(Go.gameObject);
    }

    /// <summary>
    /// Shows the speed-up label, grows it with its tween and plays the sound.
    /// OnSpeedUpTweenerFinished hides it and rewinds the tween, so the next speed-up plays from the
    /// small scale again.
    /// </summary>
    private void OnSpeedUpReached()
    {
        SpeedUp.gameObject.SetActive(true);
        TweenScale TScale = SpeedUp.GetComponent<TweenScale>();
        TScale.PlayForward();
        SpeedUpAudio.Play();
    }

    public void OnSpeedUpTweenerFinished()
    {
        SpeedUp.gameObject.SetActive(false);
        TweenScale TScale = SpeedUp.GetComponent<TweenScale>();
        TScale.ResetToBeginning();

    }

    /// <summary>
    /// Stores this run's score and coins, adds the coins to the saved total and saves, then
    /// switches to the score scene. It is called by name through Invoke, so renaming it breaks that
    /// call.
    /// </summary>
    private void LoadMainMenu()
    {
        SingletonPlayerPref.Instance.ActualScore = scoreCounter;
        SingletonPlayerPref.Instance.CoinsRecolected = coinCounter;
        SingletonPlayerPref.Instance.Coins += coinCounter;
        SingletonPlayerPref.Instance.Save();
        Application.LoadLevel("Score");
    }

    /// <summary>
    /// Restores the HUD and clears the game-over flags. State OnPlayAgain makes Update refill the
    /// life bar before play resumes. Score, coins and the spawn timers are not reset here.
    /// </summary>
    private void OnPressedPlayAgain(Notification note)
    {
        state = GameState.OnPlayAgain;
        PlayAgain.gameObject.SetActive(false);
        GameOverLabel.gameObject.SetActive(false);
        ReturnToMenu.gameObject.SetActive(false);
        NitroIcon.gameObject.SetActive(true);
        JumpIcon.gameObject.SetActive(true);
        BlackBG.gameObject.SetActive(false);

        LifeBar.gameObject.transform.parent.gameObject.SetActive(true);
        LifeBar.color = originalLifeColor;
        shakeAmount = 0f;
        totalTimeForGameOver = 0f;
        alreadyChangeColor = false;
        fadeOut = false;
        // Snaps field of view back to its lower bound.
        GameCamera.fieldOfView = CameraMinFovWhenAcceleration;
    }

    private void ChangeColor()
    {
        LifeBar.color = dyingColor;
        alreadyChangeColor = true;
    }

    /// <summary>
    /// Fades out and shows an interstitial ad when ads are not bought and none has been requested
    /// yet. After the fade time, it loads the score scene.
    /// </summary>
    private void OnPressedReturnToMenu(Notification note)
    {
        sceneFade.FadeOut(fadeInOutTime);

        if (SingletonPlayerPref.Instance.NoAdsPurchased == 0 && !SingletonPlayerPref.Instance.ShowAdRequested)
        {
            HZInterstitialAd.show("score-menu");
        }

        Invoke("LoadMainMenu", fadeInOutTime);
    }

    /// <summary>
    /// Detaches itself from the dialog and marks the ad as requested, so OnPressedReturnToMenu
    /// skips it. Then it posts return-to-menu through the shared message object.
    /// </summary>
    private void OnMessageClose(CEvent e)
    {
        (e.dispatcher as AndroidMessage).removeEventListener(CEvent.COMPLETE, OnMessageClose);
        
        SingletonPlayerPref.Instance.ShowAdRequested = true;
        message.type = NotificationType.OnPressedReturnToMenu;
        NotificationCenter.defaultCenter.postNotification(message);
    }
}
