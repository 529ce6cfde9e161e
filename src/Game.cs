/*
 * Runs one level's session in a Unity scene. Start loads textures, resets the static flags that
 * other scripts read and write, and applies touch sensitivity. Update advances per-frame state
 * machines for map completion, player death, reload, the time stop/resume transition and icon
 * blinking. OnGUI fades the level in, slides the modal OK/Cancel dialog in and out, and handles
 * back navigation, purchase results and sliding toast banners. The public static fields are shared
 * state: other code raises flags such as changingTime, playerFinished or mapFinished, and this
 * component acts on them in later frames, while touchEventsToFreeze lists the touch events to
 * suppress while a dialog or toast is up.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class Game : MonoBehaviour
{
    #region fields

    /// <summary>
    /// Resources folder prefix; Start appends names such as "/theme" or "/dialog_reload" to it.
    /// </summary>
    private const string basePath = "textures/gui/common";

    /// <summary>
    /// Update stops advancing to the next map once currentMapID equals this value, so map 12 is the
    /// last.
    /// </summary>
    public const int numMaps = 12;
    /// <summary>
    /// Passed to DrawTexture as the image aspect for ScaleToFit, so the toast image keeps an 8:1
    /// shape inside its rect.
    /// </summary>
    private const float toastAspectRatio = 8f;

    /// <summary>
    /// Which dialog is open; onOK and onCancel branch on it to decide what the button does.
    /// </summary>
    private GUI dialogType;
    private GUISkin theme;
    /// <summary>
    /// One of the four dialog textures, chosen by showDialog and drawn by OnGUI.
    /// </summary>
    private Texture2D currentDialog;
    private Texture2D dialogReload;
    private Texture2D dialogBack;
    private Texture2D dialogLocked;
    private Texture2D dialogIabError;
    /// <summary>
    /// Texture drawn for each button; hideDialog swaps in the clicked variant, and OnGUI restores
    /// the normal one once the hide animation ends.
    /// </summary>
    private Texture2D ok;
    private Texture2D cancel;
    private Texture2D okNormal;
    private Texture2D cancelNormal;
    private Texture2D okClicked;
    private Texture2D cancelClicked;

    /// <summary>
    /// Resting y of the dialog's top edge, in GUI coordinates whose origin OnGUI moves to the
    /// screen centre; Start derives the button targets and all off-screen origins from it.
    /// </summary>
    private float dialogTarget = -142f;
    private float okTarget = 120f;
    private float cancelTarget = 120f;

    /// <summary>
    /// Only x, width and height are used when drawing; the y used for drawing comes from the
    /// animated positions.
    /// </summary>
    private Rect dialogRect = new Rect(-275, -142, 533, 355);
    private Rect okRect = new Rect(-235, 120, 150, 72);
    private Rect cancelRect = new Rect(70, 120, 150, 72);
    /// <summary>
    /// Set by OK on the locked dialog; OnGUI starts the purchase only after the popup has closed.
    /// </summary>
    private bool launchPurchaseFlow;
    /// <summary>
    /// Update returns early until this is true; OnGUI sets it for maps 1 to 3, otherwise it comes
    /// from _.getVersion or versionQueryCallback.
    /// </summary>
    private bool versionQueryResult;

    /// <summary>
    /// True from a button press until the slide-out finishes; it selects the animation targets and
    /// stops animateDialog from freezing time.
    /// </summary>
    private bool hideDialogFlag;
    private bool showPopupWindow;
    private bool afterShowPopupWindow;
    /// <summary>
    /// True while animateDialog still reports movement.
    /// </summary>
    private bool animateDialogFlag;
    /// <summary>
    /// Latches the start position and direction on the first frame of each animation.
    /// </summary>
    private bool animationStarted;
    private bool hidingDialog;

    /// <summary>
    /// Accumulator passed by reference to GameUtils.timerDone for the 1.5 s wait after a popup
    /// closes.
    /// </summary>
    private float afterShowPopupWindowTime;
    /// <summary>
    /// Per-frame step shared by the dialog and both buttons.
    /// </summary>
    private float delta;
    private float dialogOriginalPosition;
    /// <summary>
    /// Seconds held still before a slide-out begins; reset to 0 when an animation completes.
    /// </summary>
    private float hideHold;
    private float dialogPosition;
    private float okPosition;
    private float cancelPosition;
    /// <summary>
    /// Off-screen start positions, one Screen.height above each target.
    /// </summary>
    private float dialogOrigin;
    private float okOrigin;
    private float cancelOrigin;

    /// <summary>
    /// Hash of "Player", computed once in the static constructor.
    /// </summary>
    public static int playerHash;
    public static bool stickDisabled;
    public static bool playbackDisabled;
    public static bool alertIconDisabled;
    public static bool sliderVisible;
    public static bool blinkingIconFlag;
    public static bool blinkingIconHideFlag;
    public static bool loaded;
    public static bool playerShot;
    public static bool playerFinished;
    public static bool backFlag;
    public static bool reloadFlag;
    public static bool changingTime;
    public static bool timeRunningOrResumed;
    public static bool displayToast;
    public static bool hideToast;
    public static bool displayToastInit;
    public static bool mapFinished;
    public static bool disableTriggerEnterExit;
    public static bool soundsPaused;
    private bool buy;
    private bool testFlag;

    public static int deviceWidth;
    public static int deviceHeight;

    /// <summary>
    /// Length in seconds of a time stop or resume transition; taken from swapTimeValue, or 5 when
    /// that is 0.
    /// </summary>
    public static float swapTimeLimit;
    public static float blinkingIconTime;
    public static float toastTime;
    /// <summary>
    /// These ramp between 0 and 1 over swapTimeLimit while time is stopping or resuming.
    /// </summary>
    public static float globalSpeed;
    public static float globalVolume;
    public static float globalPitch;
    public static float touchSensitivity;

    public static ALERT alertType;

    public static GUI currentToast;
    public static TOUCH_EVENT currentTouchEvent;
    public static TOUCH_EVENT toastTouchEvent;
    public static TIME timeState;

    public static Map map;
    public static AndroidJavaClass jcUnityPlayer;
    public static AndroidJavaClass jcUtil;
    public static AndroidJavaObject joMainActivity;
    /// <summary>
    /// Inspector value for swapTimeLimit; 0 selects the 5-second default.
    /// </summary>
    public float swapTimeValue;
    public static GameObject player;
    public static GameObject mainCamera;
    /// <summary>
    /// Icon that Update blinks; chosen by the static displayBlinkingIcon.
    /// </summary>
    private static Image currentBlinkingIcon;
    /// <summary>
    /// Touch events to ignore while a dialog or toast is active; cleared when the dialog's buttons
    /// are pressed, after the post-popup delay, and when a toast finishes hiding.
    /// </summary>
    public static List<TOUCH_EVENT> touchEventsToFreeze;

    private bool fadeInAmbientOnPause = false;
    private bool blink;
    private bool toastDisplayed;
    private bool screenFaded;
    private bool audioStarted;
    private bool loadingStarted;
    private bool testFix;
    private bool blinkingIconEntered;
    private bool characterFallsDownFired;

    /// <summary>
    /// -1 means no transition is running; the first frame of changingTime sees the negative value
    /// and starts one.
    /// </summary>
    private float elapsedSwapTime = -1;
    /// <summary>
    /// Static so the static displayBlinkingIcon can reset it for a new request.
    /// </summary>
    private static float elapsedBlinkingTime;
    private float elapsedToastTime;
    private float elapsedBlinkTime;
    /// <summary>
    /// Start and end alpha of the red death fade, set when playerFinished is first handled.
    /// </summary>
    private float targetAlpha;
    private float startAlpha;
    private float time;
    /// <summary>
    /// Top-left corner of the toast; x slides from off-screen left to 0 and back, y is fixed in
    /// Start.
    /// </summary>
    private float x;
    private float y;
    private float toastWidth;
    private float toastHeight;
    /// <summary>
    /// Candidate x for the toast, computed before being committed to x.
    /// </summary>
    private float position;

    private Image blackScreen;
    private Image redScreen;
    private Texture toastFindTheExit;
    private Texture toastTutorialWelcome;
    private Texture toastTutorialCompleted;
    private Texture toastCurrentTexture;
    private Texture toastUseOnScreenControls;
    private Texture toastStopTime;
    private Texture toastResumeTime;
    private Texture toastCrouch;
    private Texture toastToBeContinued;

    /// <summary>
    /// Toast slide speed in pixels per second.
    /// </summary>
    public float toastDelta = 2500f;
    public float fadeSpeed = 0.01f;

    /// <summary>
    /// Cycles RUNNING, STOPPING, STILL, RESUMING, RUNNING; Update moves between these while
    /// changingTime is set.
    /// </summary>
    public enum TIME
    {
        RUNNING, STOPPING, STILL, RESUMING
    }
    /// <summary>
    /// Both lists hold the TIME_STILL source; pitchSounds fades the first in while stopping, and
    /// stopSounds passes one list or the other depending on the direction.
    /// </summary>
    private List<AudioSource> stoppingAndStillSounds;
    private List<AudioSource> stillAndResumingSounds;

    #endregion fields

    #region MonoBehaviour

    public Game() : base()
    {
    }

    /// <summary>
    /// Runs once before the class is first used; it caches the player hash and, on Android, Java
    /// handles used by getObbPath and disposed in onDestroy.
    /// </summary>
    static Game()
    {
        playerHash = "Player".GetHashCode();

        // On other platforms the Java handles stay null.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (jcUnityPlayer == null)
                jcUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            if (jcUtil == null)
                jcUtil = new AndroidJavaClass("com.dralaria.relic.Util");

            if (joMainActivity == null)
                joMainActivity = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    #endregion MonoBehaviour

    #region funcs

    /// <summary>
    /// Handles OK: starts the slide-out with the clicked texture, records the touch event,
    /// unfreezes input, swaps the dialog sound for the click sound, then raises a flag for the
    /// chosen dialog. reloadFlag is acted on by Update, while backFlag and launchPurchaseFlow are
    /// acted on by OnGUI once the popup is gone.
    /// </summary>
    private void onOK()
    {
        hideDialog(1);
        currentTouchEvent = TOUCH_EVENT.BUTTON_OK_DOWN;

        touchEventsToFreeze.Clear();
        GameUtils.stop(SOUND.UI_DIALOG_SHOW);
        GameUtils.play(SOUND.UI_BUTTON_OK_CLICK);

        // For example, OK on DIALOG_IAB_ERROR sets backFlag, so after the popup closes the screen
        // fades to black and the menu loads.
        if (dialogType == GUI.DIALOG_RELOAD)
            reloadFlag = true;
        else if (dialogType == GUI.DIALOG_BACK || dialogType == GUI.DIALOG_IAB_ERROR)
            backFlag = true;
        else if (dialogType == GUI.DIALOG_LOCKED)
            launchPurchaseFlow = true;
    }

    /// <summary>
    /// Handles Cancel: reload and back dialogs simply close, while the locked and IAB error dialogs
    /// also return to the menu through backFlag.
    /// </summary>
    private void onCancel()
    {
        currentTouchEvent = TOUCH_EVENT.BUTTON_CANCEL_DOWN;

        touchEventsToFreeze.Clear();
        GameUtils.stop(SOUND.UI_DIALOG_SHOW);
        GameUtils.play(SOUND.UI_BUTTON_CANCEL_CLICK);
        hideDialog(0);

        if (dialogType == GUI.DIALOG_LOCKED || dialogType == GUI.DIALOG_IAB_ERROR)
            backFlag = true;
    }

    /// <summary>
    /// Opens a dialog: sets the flags that make OnGUI draw and slide it in, picks its texture,
    /// freezes most touch input, disables the settings slider and flags sounds as paused.
    /// </summary>
    public void showDialog(GUI entity)
    {
        showPopupWindow = true;
        animateDialogFlag = true;

        // An entity outside these four leaves currentDialog on its previous texture.
        switch (entity)
        {
            case GUI.DIALOG_RELOAD: currentDialog = dialogReload; break;
            case GUI.DIALOG_BACK: currentDialog = dialogBack; break;
            case GUI.DIALOG_LOCKED: currentDialog = dialogLocked; break;
            case GUI.DIALOG_IAB_ERROR: currentDialog = dialogIabError; break;
        }

        dialogType = entity;
        currentTouchEvent = TOUCH_EVENT.NONE;

        // This list includes the settings icons, which versionQueryCallback's list leaves out.
        var touchEvents = new TOUCH_EVENT[]
        {
            TOUCH_EVENT.ICON_ALERT_DOWN,
            TOUCH_EVENT.ICON_ALERT_UP,
            TOUCH_EVENT.ICON_BACK_DOWN,
            TOUCH_EVENT.ICON_BACK_UP,
            TOUCH_EVENT.ICON_PLAYBACK_DOWN,
            TOUCH_EVENT.ICON_PLAYBACK_UP,
            TOUCH_EVENT.ICON_RELOAD_DOWN,
            TOUCH_EVENT.ICON_QUIT_UP,
            TOUCH_EVENT.ICON_SETTINGS_DOWN,
            TOUCH_EVENT.ICON_SETTINGS_UP,
            TOUCH_EVENT.TOUCHPAD_MOVE_DOWN,
            TOUCH_EVENT.TOUCHPAD_MOVE_UP,
            TOUCH_EVENT.TOUCHPAD_ROTATE_DOWN,
            TOUCH_EVENT.TOUCHPAD_ROTATE_UP
        };

        touchEventsToFreeze.Clear();
        touchEventsToFreeze.AddRange(touchEvents);

        // hideDialog makes the slider interactable again.
        Map.get(GUI.SLIDER).GetComponent<Slider>().interactable = false;

        GameUtils.stop(SOUND.UI_BUTTON_OK_CLICK);
        GameUtils.stop(SOUND.UI_BUTTON_CANCEL_CLICK);

        // Only sets soundsPaused; other scripts read that flag.
        pauseSounds();
        GameUtils.play(SOUND.UI_DIALOG_SHOW);
    }

    /// <summary>
    /// A result of 1 means OK; any other value marks Cancel as clicked. timeScale goes back to 1
    /// before the slide-out because animateDialog set it to 0 when the slide-in ended, and with
    /// timeScale 0 Time.deltaTime is 0, so the hide animation could not move.
    /// </summary>
    private void hideDialog(int result)
    {
        if (result == 1)
            ok = okClicked;
        else
            cancel = cancelClicked;

        hideDialogFlag = true;
        animateDialogFlag = true;
        Map.get(GUI.SLIDER).GetComponent<Slider>().interactable = true;
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Moves the dialog and both buttons one step toward their targets and returns true while any
    /// of them is still moving. The step covers the dialog's distance in `time` seconds. With
    /// Screen.height 720, the dialog travels from -862 to -142, a distance of 720, so in 0.5 s it
    /// moves at 1440 px/s, about 24 px per frame at 60 fps. The buttons also travel 720 and share
    /// the same step.
    /// </summary>
    public bool animateDialog(float dialogTarget_, float okTarget_, float cancelTarget_, float time)
    {
        if (!animationStarted)
        {
            dialogOriginalPosition = dialogPosition;

            // Moving toward a smaller y means sliding up and off screen, which is the hide
            // direction.
            if (dialogTarget_ < dialogOriginalPosition)
                hidingDialog = true;
            else
                hidingDialog = false;

            animationStarted = true;
        }

        delta = Time.deltaTime * Math.Abs(dialogTarget_ - dialogOriginalPosition) / time;

        bool dialogResult = animateValue(ref dialogPosition, dialogTarget_, delta);
        bool okResult = animateValue(ref okPosition, okTarget_, delta);
        bool cancelResult = animateValue(ref cancelPosition, cancelTarget_, delta);

        // When every value has arrived, hideHold and animationStarted are reset so the next
        // animation latches a fresh start.
        if (dialogResult || okResult || cancelResult)
            return true;

        hideHold = 0;
        animationStarted = false;

        // When the slide-in finishes, the game is paused while the dialog stays open; hideDialog
        // undoes this.
        if (!hideDialogFlag)
            Time.timeScale = 0;

        return false;
    }

    /// <summary>
    /// Steps one value toward its target and returns true while it moved. When hiding, it first
    /// holds until hideHold reaches 0.5, then decreases; when showing, it increases. A step that
    /// passes the target leaves the value past it for one call, and the next call snaps it to the
    /// target and returns false.
    /// </summary>
    private bool animateValue(ref float value, float target, float deltaValue)
    {
        if (hidingDialog)
        {
            if (hideHold < 0.5f)
            {
                hideHold += Time.deltaTime;
                return true;
            }

            if (value > target)
            {
                value -= deltaValue;
                return true;
            }
        }
        else
        {
            if (value < target)
            {
                value += deltaValue;
                return true;
            }
        }

        value = target;
        return false;
    }

    /// <summary>
    /// Prepares the level: loads the map and textures, computes dialog positions, resets all shared
    /// static flags, builds the sound lists, hides the icons and applies the saved touch
    /// sensitivity.
    /// </summary>
    void Start()
    {
        GameUtils.reinit();
        Map.initialize(Config.currentMapID);

        // |-142 - 120| = 262, so okTarget and cancelTarget both become -142 + 262 = 120, the y of
        // the button rects.
        float dialogCancelDelta = Math.Abs(dialogTarget - cancelTarget);

        // Each origin is one screen height above its target, so the popup starts off screen.
        dialogOrigin = dialogTarget - Screen.height;
        dialogPosition = dialogOrigin;
        okTarget = dialogTarget + dialogCancelDelta;
        okOrigin = okTarget - Screen.height;
        okPosition = okOrigin;
        cancelTarget = dialogTarget + dialogCancelDelta;
        cancelOrigin = cancelTarget - Screen.height;
        cancelPosition = cancelOrigin;

        theme = (GUISkin)Resources.Load(basePath + "/theme", typeof(GUISkin));

        // Toast textures are loaded only for the maps that show them; the others stay null.
        if (Config.currentMapID == 1)
        {
            toastTutorialWelcome = (Texture2D)Resources.Load(basePath + "/toast_tutorial_welcome", typeof(Texture2D));
            toastTutorialCompleted = (Texture2D)Resources.Load(basePath + "/toast_tutorial_completed", typeof(Texture2D));
            toastUseOnScreenControls = (Texture2D)Resources.Load(basePath + "/toast_use_on_screen_controls", typeof(Texture2D));
            toastStopTime = (Texture2D)Resources.Load(basePath + "/toast_stop_time", typeof(Texture2D));
            toastResumeTime = (Texture2D)Resources.Load(basePath + "/toast_resume_time", typeof(Texture2D));
            toastCrouch = (Texture2D)Resources.Load(basePath + "/toast_crouch", typeof(Texture2D));
        }

        if (Config.currentMapID == 2)
            toastFindTheExit = (Texture2D)Resources.Load(basePath + "/toast_find_the_exit", typeof(Texture2D));

        if (Config.currentMapID == 12)
            toastToBeContinued = (Texture2D)Resources.Load(basePath + "/toast_to_be_continued", typeof(Texture2D));

        dialogReload = (Texture2D)Resources.Load(basePath + "/dialog_reload", typeof(Texture2D));
        dialogBack = (Texture2D)Resources.Load(basePath + "/dialog_back", typeof(Texture2D));
        dialogLocked = (Texture2D)Resources.Load(basePath + "/dialog_locked", typeof(Texture2D));
        dialogIabError = (Texture2D)Resources.Load(basePath + "/dialog_iab_error", typeof(Texture2D));
        okNormal = (Texture2D)Resources.Load(basePath + "/dialog_btn_ok", typeof(Texture2D));
        cancelNormal = (Texture2D)Resources.Load(basePath + "/dialog_btn_cancel", typeof(Texture2D));
        okClicked = (Texture2D)Resources.Load(basePath + "/dialog_btn_ok_clicked", typeof(Texture2D));
        cancelClicked = (Texture2D)Resources.Load(basePath + "/dialog_btn_cancel_clicked", typeof(Texture2D));

        ok = okNormal;
        cancel = cancelNormal;

        // For example, swapTimeValue 0 gives a 5-second transition, and 3 gives 3 seconds.
        swapTimeLimit = swapTimeValue == 0f ? 5f : swapTimeValue;
        player = GameObject.FindGameObjectWithTag("Player");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        mainCamera.GetComponent<AudioListener>().enabled = true;

        // The black overlay starts opaque so OnGUI can fade the level in; the red overlay starts
        // transparent for the death fade.
        blackScreen = Map.get(GUI.BLACK_SCREEN).GetComponent<Image>();
        blackScreen.enabled = true;
        blackScreen.color = new Color(blackScreen.color.r, blackScreen.color.g, blackScreen.color.b, 1f);

        redScreen = Map.get(GUI.RED_SCREEN).GetComponent<Image>();
        redScreen.enabled = true;
        redScreen.color = new Color(redScreen.color.r, redScreen.color.g, redScreen.color.b, 0f);

        alertType = ALERT.NONE;
        timeState = TIME.RUNNING;

        stickDisabled = false;
        playbackDisabled = false;
        alertIconDisabled = false;
        blinkingIconFlag = false;
        blinkingIconHideFlag = false;
        loaded = false;
        playerShot = false;
        playerFinished = false;
        backFlag = false;
        reloadFlag = false;
        changingTime = false;
        timeRunningOrResumed = true;
        displayToast = false;
        hideToast = false;
        displayToastInit = false;
        mapFinished = false;
        disableTriggerEnterExit = false;
        soundsPaused = false;

        blinkingIconTime = 0f;
        toastTime = 0f;
        globalSpeed = 1f;
        globalVolume = 1f;
        globalPitch = 1f;

        stoppingAndStillSounds = new List<AudioSource>() {
            Map.get(SOUND.TIME_STOPPING).GetComponent<AudioSource>(),
            Map.get(SOUND.TIME_STILL).GetComponent<AudioSource>()
        };

        stillAndResumingSounds = new List<AudioSource>() {
            Map.get(SOUND.TIME_STILL).GetComponent<AudioSource>(),
            Map.get(SOUND.TIME_RESUMING).GetComponent<AudioSource>()
        };

        touchEventsToFreeze = new List<TOUCH_EVENT>();

        Map.get(GUI.BLACK_SCREEN).GetComponent<Image>().enabled = true;
        Map.get(GUI.RED_SCREEN).GetComponent<Image>().enabled = false;

        // Icons stay hidden until the fade-in in OnGUI completes.
        setIconsVisible(false);

        // Sizes are scaled from a 1280x720 reference; at 1920x1080 the toast is 1536 by 192 and
        // sits at y 870.
        toastWidth = Screen.width * 1024 / 1280.0f;
        toastHeight = Screen.height * 128 / 720.0f;
        y = Screen.height * 580 / 720.0f;

        // Horizontal look sensitivity is set to twice the stored value and vertical to the stored
        // value; the movement touchpad and the slider use it unchanged.
        touchSensitivity = Preferences.getTouchpadSensitivity();
        player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().setSensitivityX(2 * touchSensitivity);
        player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().setSensitivityY(1 * touchSensitivity);

        Map.get(GUI.TOUCHPAD_MOVE).GetComponent<UnityStandardAssets.CrossPlatformInput.TouchPadMove>().Xsensitivity = touchSensitivity;
        Map.get(GUI.TOUCHPAD_MOVE).GetComponent<UnityStandardAssets.CrossPlatformInput.TouchPadMove>().Ysensitivity = touchSensitivity;
        Map.get(GUI.SLIDER).GetComponent<Slider>().value = touchSensitivity;
    }

    void Update()
    {
        /* Emergency map (re)load:
           !mapLoaded => initialize from this immediately&independently */
        if (!MapLoader.loaded)
        {
            // Forcing timeState to RUNNING and clearing mapFinished keeps a stale finish or time
            // state from surviving the reload.
            Map.initialize(Config.currentMapID);
            timeState = TIME.RUNNING;
            mapFinished = false;
            MapLoader.loaded = true;
            return;
        }
        else if (!versionQueryResult)
        {
            return;
        }

        // After the map is completed, fade to black; then mark the map at index currentMapID - 1
        // as finished and load the next one. loadingStarted keeps this from repeating on later
        // frames, and on the last map nothing loads.
        if (mapFinished)
        {
            if (!screenFaded)
            {
                screenFaded = GameUtils.screenFader(GUI.BLACK_SCREEN, 1.0f, startAlpha, 1.0f);
            }
            else
            {
                if (Config.currentMapID != numMaps && !loadingStarted)
                {
                    var list = new List<KeyValuePair<int, MAP_STATUS>>();
                    list.Add(new KeyValuePair<int, MAP_STATUS>(Config.currentMapID - 1, MAP_STATUS.FINISHED));
                    GameUtils.updateMapStatusArray(list);
                    Config.currentMapID++;
                    GameUtils.loadMap(Config.currentMapID);
                    loadingStarted = true;
                }
            }
        }

        // On death, the first frame plays the flatline sound, drops the camera, disables the
        // touchpads and hides the icons; then the red overlay fades over 7 s and the map reloads.
        if (playerFinished)
        {
            if (!characterFallsDownFired)
            {
                GameUtils.play(SOUND.FLATLINE);
                characterFallsDown();
                characterFallsDownFired = true;

                startAlpha = redScreen.color.a;
                // For example, a current alpha of 0.4 fades to 0.75, while 0.9 stays at 0.9, so
                // the overlay never gets lighter.
                targetAlpha = startAlpha > 0.75f ? startAlpha : 0.75f;

                GameUtils.disableTouchpad(GUI.TOUCHPAD_MOVE, true);
                GameUtils.disableTouchpad(GUI.TOUCHPAD_ROTATE, true);
                setIconsVisible(false);
                GameUtils.screenFaderStarted = false;
            }

            if (!screenFaded)
            {
                screenFaded = GameUtils.screenFader(GUI.RED_SCREEN, 7.0f, startAlpha, targetAlpha);
            }
            else
            {
                testFix = true;
                reload();
            }
        }

        // Fades screen and sounds out over one second, then reloads the current map with the
        // listener volume back at full.
        if (reloadFlag)
        {
            if (!screenFaded)
            {
                screenFaded = GameUtils.screenFader(GUI.BLACK_SCREEN, 1.0f, 0, 1.0f);
                GameUtils.fadeSoundsEx(FADING.OUT, 1.0f);
            }
            else
            {
                testFix = true;
                reload();
                AudioListener.volume = 1.0f;
            }
        }

        if (changingTime)
        {
            // First frame of a transition: flip the direction, dim the playback icon, snapshot the
            // playing sounds (apart from HEARTBEAT) when time is stopping, and start the
            // transition sound.
            if (elapsedSwapTime < 0)
            {
                elapsedSwapTime = 0;
                timeRunningOrResumed = !timeRunningOrResumed;
                dimPlaybackIcon();

                if (!timeRunningOrResumed)
                    GameUtils.originalSounds = GameUtils.getCurrentlyPlayingSoundsEx(SOUND.HEARTBEAT);

                startSounds();
            }

            // For swapTimeLimit seconds, ramp pitch and speed; then settle into RUNNING or STILL,
            // restore the icon and stop the transition sounds.
            if (elapsedSwapTime < swapTimeLimit)
            {
                elapsedSwapTime += Time.deltaTime;
                pitchSounds();
                timeState = timeRunningOrResumed ? TIME.RESUMING : TIME.STOPPING;
            }
            else
            {
                elapsedSwapTime = -1;
                changingTime = false;
                swapPlaybackIcon();
                stopSounds();
                timeState = timeRunningOrResumed ? TIME.RUNNING : TIME.STILL;
                if (timeRunningOrResumed)
                    globalPitch = 1;
            }
        }

        // A negative blinkingIconTime blinks until something clears blinkingIconFlag; otherwise it
        // blinks for that many seconds, then leaves the icon at alpha 160 if blinkingIconHideFlag
        // is set, or fully transparent if not.
        if (blinkingIconFlag)
        {
            if (blinkingIconTime < 0)
            {
                displayBlinkingIcon();
            }
            else
            {
                if (elapsedBlinkingTime < blinkingIconTime)
                {
                    elapsedBlinkingTime += Time.deltaTime;
                    displayBlinkingIcon();
                }
                else
                {
                    currentBlinkingIcon.color = blinkingIconHideFlag ? new Color32(255, 255, 255, 160) : new Color32(255, 255, 255, 0);
                    blinkingIconEntered = false;
                    blinkingIconFlag = false;
                }
            }
        }

        // Runs every frame, but only STOPPING and RESUMING change globalSpeed.
        checkAnimationSpeed();
    }

    /// <summary>
    /// Releases the cached Java handles on Android, saves preferences and quits the application.
    /// </summary>
    void onDestroy()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            joMainActivity.Dispose();
            jcUnityPlayer.Dispose();
        }

        Preferences.save();
        Application.Quit();
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event, and the
    /// Time.deltaTime-based steps here run on each call.
    /// </summary>
    void OnGUI()
    {
        // Once the map is loaded, fade the black overlay from 1 to 0 over 2 s, then show the icons
        // apart from alert, use, crouch and the slider parts.
        if (MapLoader.loaded && !loaded)
        {
            if (!screenFaded)
            {
                screenFaded = GameUtils.screenFader(blackScreen, 2.0f, 1.0f, 0);
            }
            else
            {
                setIconsVisible(true);
                Map.get(GUI.ICON_ALERT).GetComponent<Image>().enabled = false;
                Map.get(GUI.ICON_USE).GetComponent<Image>().enabled = false;
                Map.get(GUI.ICON_CROUCH).GetComponent<Image>().enabled = false;
                GameUtils.icon(GUI.SLIDER_BACKGROUND, false);
                GameUtils.icon(GUI.SLIDER_FILL, false);
                GameUtils.icon(GUI.SLIDER_HANDLE, false);
                GameUtils.icon(GUI.SLIDER_TEXT, false);
                blackScreen.enabled = false;
                screenFaded = false;
                loaded = true;

                if (Config.currentMapID == 12)
                {
                    Map.get(GUI.ICON_PLAYBACK).SetActive(false);
                }

                // Maps above 3 take versionQueryResult from _.getVersion("game"); maps 1 to 3 set
                // it at once, so Update starts running.
                if (Config.currentMapID > 3)
                    versionQueryResult = _.getVersion("game");
                else
                    versionQueryResult = true;
            }
        }

        if (showPopupWindow)
        {
            UnityEngine.GUI.skin = theme;

            /* Popup code ***********************************/
            var guiSize = Vector3.zero;
            var guiRot = Quaternion.identity;
            guiRot.eulerAngles = new Vector3(0, 0, 0);

            // guiSize is zero, so the matrix origin is the rounded screen centre; at 1280x720 that
            // is (640, 360), and the dialog's left edge of -275 lands at x 365.
            var guiPos = new Vector3(
                Mathf.Round(Screen.width * (0.5f + guiSize.x)),
                Mathf.Round(Screen.height * (0.5f + guiSize.y)),
                guiSize.z);

            UnityEngine.GUI.matrix = Matrix4x4.TRS(guiPos, guiRot, Vector3.one);

            // While animating, hideDialogFlag chooses the on-screen targets or the off-screen
            // origins; once the slide-out ends, textures and positions are reset and the popup
            // closes.
            if (animateDialogFlag)
            {
                if (!hideDialogFlag)
                    animateDialogFlag = animateDialog(dialogTarget, okTarget, cancelTarget, 0.5f);
                else
                    animateDialogFlag = animateDialog(dialogOrigin, okOrigin, cancelOrigin, 0.5f);
            }
            else
            {
                if (hideDialogFlag)
                {
                    ok = okNormal;
                    cancel = cancelNormal;
                    dialogPosition = dialogOrigin;
                    okPosition = okOrigin;
                    cancelPosition = cancelOrigin;
                    hideDialogFlag = false;
                    showPopupWindow = false;
                }
            }

            // The buttons have empty labels; the textures drawn below give them their look.
            if (UnityEngine.GUI.Button(okRect, string.Empty))
                onOK();

            if (UnityEngine.GUI.Button(cancelRect, string.Empty))
                onCancel();

            UnityEngine.GUI.DrawTexture(new Rect(dialogRect.x, dialogPosition, dialogRect.width, dialogRect.height), currentDialog, ScaleMode.ScaleToFit);
            UnityEngine.GUI.DrawTexture(new Rect(okRect.x, okPosition, okRect.width, okRect.height), ok, ScaleMode.StretchToFill);
            UnityEngine.GUI.DrawTexture(new Rect(cancelRect.x, cancelPosition, cancelRect.width, cancelRect.height), cancel, ScaleMode.StretchToFill);

            // The matrix is reset so the toast is drawn in plain screen pixels.
            UnityEngine.GUI.matrix = Matrix4x4.identity;
            /* Popup code *************************************/

            afterShowPopupWindow = true;
        }

        // For 1.5 s after a popup closes, input stays frozen and sounds stay flagged as paused,
        // and the early return skips back, purchase and toast handling.
        if (afterShowPopupWindow && !showPopupWindow)
        {
            if (GameUtils.timerDone(1.5f, ref afterShowPopupWindowTime))
            {
                touchEventsToFreeze.Clear();
                unpauseSounds();
                afterShowPopupWindow = false;
            }
            else
            {
                return;
            }
        }

        // Fades screen and sounds out over one second, then back() loads the "menu" scene.
        if (backFlag && !showPopupWindow)
        {
            if (!screenFaded)
            {
                screenFaded = GameUtils.screenFader(GUI.BLACK_SCREEN, 1.0f, 0, 1.0f);
                GameUtils.fadeSoundsEx(FADING.OUT, 1.0f);
            }
            else
            {
                back();
            }
        }

        // Waits until the popup has closed, then marks the purchase result as pending and calls
        // _.onBuy once.
        if (launchPurchaseFlow && !showPopupWindow)
        {
            _.purchaseResult = PURCHASE_RESULT.PENDING;
            _.onBuy();
            launchPurchaseFlow = false;
        }

        // Entries 3 to 11 are marked UNLOCKED, and FINISHED keeps this from running again.
        if (_.purchaseResult == PURCHASE_RESULT.OK)
        {
            var list = new List<KeyValuePair<int, MAP_STATUS>>();
            for (int i = 3; i < 12; ++i)
                list.Add(new KeyValuePair<int, MAP_STATUS>(i, MAP_STATUS.UNLOCKED));

            _.updateMapStatusArray(list);
            touchEventsToFreeze.Clear();
            _.purchaseResult = PURCHASE_RESULT.FINISHED;
        }

        // A failed purchase opens the IAB error dialog, whose OK and Cancel both return to the
        // menu.
        if (_.purchaseResult == PURCHASE_RESULT.FAILURE)
        {
            showDialog(GUI.DIALOG_IAB_ERROR);
            _.purchaseResult = PURCHASE_RESULT.FINISHED;
        }

        // The toast is drawn while sliding in, on screen, and sliding out.
        if (displayToast || hideToast)
        {
            UnityEngine.GUI.DrawTexture(new Rect(x, y, toastWidth, toastHeight), toastCurrentTexture,
                ScaleMode.ScaleToFit, true, toastAspectRatio);
        }

        if (displayToast)
        {
            // A new toast starts 1.5 widths left of the screen; with width 1024 that is -1536,
            // which takes about 0.61 s at 2500 px/s to reach 0.
            if (displayToastInit)
            {
                setToastTexture();
                position = -toastWidth * 1.5f;
                x = position;
                elapsedToastTime = 0;
                displayToastInit = false;
            }

            if ((position = x + toastDelta * Time.deltaTime) < 0)
                x = position;
            else
            {
                x = 0;
                toastDisplayed = true;
            }

            // Once fully in, a reload or quit touch hides it at once; otherwise, after toastTime,
            // it hides when no touch is required or the required touch is the current one.
            if (toastDisplayed)
            {
                if (currentTouchEvent == TOUCH_EVENT.ICON_RELOAD_DOWN || currentTouchEvent == TOUCH_EVENT.ICON_QUIT_UP)
                {
                    displayToast = false;
                    hideToast = true;
                }

                if (elapsedToastTime < toastTime)
                {
                    elapsedToastTime += Time.deltaTime;
                }
                else if (toastTouchEvent == TOUCH_EVENT.NONE || toastTouchEvent == currentTouchEvent)
                {
                    displayToast = false;
                    toastDisplayed = false;
                    hideToast = true;
                }
            }
        }

        // Slides left until the right edge is off screen, then unfreezes input.
        if (hideToast)
        {
            if (x + toastWidth > 0)
            {
                position = x - toastDelta * Time.deltaTime;
                x = position;
            }
            else
            {
                hideToast = false;
                touchEventsToFreeze.Clear();
            }
        }
    }

    #endregion funcs

    #region scenario

    /// <summary>
    /// Moves the "dummy" object to the camera's pose, parents the camera to it and turns on its
    /// gravity, so the camera falls with the dummy's rigidbody.
    /// </summary>
    private void characterFallsDown()
    {
        var mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        var dummy = GameObject.Find("dummy");
        dummy.transform.position = mainCamera.transform.position;
        dummy.transform.rotation = mainCamera.transform.rotation;
        mainCamera.transform.parent = dummy.transform;
        dummy.GetComponent<Rigidbody>().useGravity = true;
    }

    private void testRun()
    {
    }

    /// <summary>
    /// Requests the on-screen-controls toast for 2 s through GameUtils.toast, waiting for
    /// ICON_PLAYBACK_DOWN, with sound.
    /// </summary>
    private void testEnter()
    {
        GameUtils.toast(GUI.TOAST_USE_ON_SCREEN_CONTROLS, 2.0f, TOUCH_EVENT.ICON_PLAYBACK_DOWN, true);
    }
    #endregion scenario

    /// <summary>
    /// Returns a fixed local path on Windows built from the lowercased product name, asks the Java
    /// helper class on Android, and returns null on every other platform.
    /// </summary>
    public static string getObbPath()
    {
        if (Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.WindowsEditor)
            return "C:/gdev/work/relic_unity/Assets/bundles/windows/main.8.com.dralaria." + Application.productName.ToLower() + ".obb";

        if (Application.platform == RuntimePlatform.Android)
            return jcUtil.CallStatic<string>("getObbPath");

        return null;
    }

    /// <summary>
    /// Only records the request; Update blinks the icon for `time` seconds, or until
    /// blinkingIconFlag is cleared when `time` is negative.
    /// </summary>
    public static void displayBlinkingIcon(GUI icon, float time, bool blinkingIconHide)
    {
        currentBlinkingIcon = Map.get(icon).GetComponent<Image>();
        blinkingIconTime = time;
        elapsedBlinkingTime = 0;
        blinkingIconHideFlag = blinkingIconHide;
        blinkingIconFlag = true;
    }

    /// <summary>
    /// Starts a toast: freezes the back, playback and touchpad events except the one the toast
    /// waits for, and sets the flags OnGUI uses to slide it in. For example, with
    /// ICON_PLAYBACK_DOWN, 7 of the 8 events are frozen.
    /// </summary>
    public static void toast(GUI guiTexture, float toastTimeParam, TOUCH_EVENT touchEventType, bool playSound)
    {
        currentTouchEvent = TOUCH_EVENT.NONE;

        var touchEvents = new TOUCH_EVENT[]
        {
            TOUCH_EVENT.ICON_BACK_DOWN,
            TOUCH_EVENT.ICON_BACK_UP,
            TOUCH_EVENT.ICON_PLAYBACK_DOWN,
            TOUCH_EVENT.ICON_PLAYBACK_UP,
            TOUCH_EVENT.TOUCHPAD_MOVE_DOWN,
            TOUCH_EVENT.TOUCHPAD_MOVE_UP,
            TOUCH_EVENT.TOUCHPAD_ROTATE_DOWN,
            TOUCH_EVENT.TOUCHPAD_ROTATE_UP
        };

        touchEventsToFreeze.Clear();

        for (int i = 0; i < touchEvents.Length; ++i)
            if (touchEventType != touchEvents[i])
                touchEventsToFreeze.Add(touchEvents[i]);

        displayToast = true;
        displayToastInit = true;
        currentToast = guiTexture;
        toastTime = toastTimeParam;
        toastTouchEvent = touchEventType;

        if (playSound)
            Map.get(SOUND.UI_TOAST_SHOW).GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Called when a toast starts; a value outside these cases keeps the previous texture, and a
    /// texture not loaded for this map is null.
    /// </summary>
    private void setToastTexture()
    {
        switch (currentToast)
        {
            case GUI.TOAST_TUTORIAL_WELCOME: toastCurrentTexture = toastTutorialWelcome; break;
            case GUI.TOAST_TUTORIAL_COMPLETED: toastCurrentTexture = toastTutorialCompleted; break;
            case GUI.TOAST_FIND_THE_EXIT: toastCurrentTexture = toastFindTheExit; break;
            case GUI.TOAST_USE_ON_SCREEN_CONTROLS: toastCurrentTexture = toastUseOnScreenControls; break;
            case GUI.TOAST_STOP_TIME: toastCurrentTexture = toastStopTime; break;
            case GUI.TOAST_RESUME_TIME: toastCurrentTexture = toastResumeTime; break;
            case GUI.TOAST_CROUCH: toastCurrentTexture = toastCrouch; break;
            case GUI.TOAST_TO_BE_CONTINUED: toastCurrentTexture = toastToBeContinued; break;
        }
    }

    /// <summary>
    /// Toggles the icon between alpha 0 and 160 each time more than 0.2 s has accumulated, so it
    /// blinks about twice a second.
    /// </summary>
    private void displayBlinkingIcon()
    {
        if (elapsedBlinkTime > 0.2f)
        {
            elapsedBlinkTime = 0;

            if (blink)
                currentBlinkingIcon.color = new Color32(255, 255, 255, 0);
            else
                currentBlinkingIcon.color = new Color32(255, 255, 255, 160);

            blink = !blink;
        }
        else
        {
            elapsedBlinkTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// Only the Image components are toggled; the game objects stay active.
    /// </summary>
    private void setIconsVisible(bool flag)
    {
        var icons = new GameObject[]
        {
            Map.get(GUI.ICON_ALERT),
            Map.get(GUI.ICON_USE),
            Map.get(GUI.ICON_CROUCH),
            Map.get(GUI.ICON_BACK),
            Map.get(GUI.ICON_PLAYBACK),
            Map.get(GUI.ICON_QUIT),
            Map.get(GUI.ICON_SETTINGS),
            Map.get(GUI.SLIDER_BACKGROUND),
            Map.get(GUI.SLIDER_FILL),
            Map.get(GUI.SLIDER_HANDLE),
            Map.get(GUI.SLIDER_TEXT),
        };

        foreach (var icon in icons)
            icon.GetComponent<Image>().enabled = flag;
    }

    /// <summary>
    /// Only flags the state; other scripts read soundsPaused.
    /// </summary>
    private void pauseSounds()
    {
        soundsPaused = true;
    }

    private void unpauseSounds()
    {
        soundsPaused = false;
    }

    /// <summary>
    /// ColorBlock is a struct, so it is copied, changed and assigned back; alpha 40 dims the icon
    /// during a transition.
    /// </summary>
    private void dimPlaybackIcon()
    {
        var dimmedColor = new Color32(255, 255, 255, 40);
        var colors = Map.get(GUI.ICON_PLAYBACK).GetComponent<Button>().colors;
        colors.disabledColor = dimmedColor;
        colors.highlightedColor = dimmedColor;
        colors.normalColor = dimmedColor;
        colors.pressedColor = dimmedColor;
        Map.get(GUI.ICON_PLAYBACK).GetComponent<Button>().colors = colors;
    }

    /// <summary>
    /// After a transition, running time shows the pause sprite and stopped time shows the play
    /// sprite; alpha returns to 160, with 255 when pressed.
    /// </summary>
    private void swapPlaybackIcon()
    {
        if (timeRunningOrResumed)
            Map.get(GUI.ICON_PLAYBACK).GetComponent<Image>().sprite = Map.get(GUI.ICON_PLAYBACK).GetComponent<PlaybackIcon>().pauseSprite;
        else
            Map.get(GUI.ICON_PLAYBACK).GetComponent<Image>().sprite = Map.get(GUI.ICON_PLAYBACK).GetComponent<PlaybackIcon>().playSprite;

        var normalColor = new Color32(255, 255, 255, 160);
        var colors = Map.get(GUI.ICON_PLAYBACK).GetComponent<Button>().colors;
        colors.disabledColor = normalColor;
        colors.highlightedColor = normalColor;
        colors.normalColor = normalColor;
        colors.pressedColor = new Color32(255, 255, 255, 255);
        Map.get(GUI.ICON_PLAYBACK).GetComponent<Button>().colors = colors;
    }

    /// <summary>
    /// Resuming starts the resume sound quietly at volume 0.03; stopping starts the still loop at
    /// volume 0 so pitchSounds can fade it in.
    /// </summary>
    private void startSounds()
    {
        if (timeRunningOrResumed)
        {
            Map.get(SOUND.TIME_RESUMING).GetComponent<AudioSource>().volume = 0.03f;
            Map.get(SOUND.TIME_RESUMING).GetComponent<AudioSource>().Play();
        }
        else
        {
            Map.get(SOUND.TIME_STILL).GetComponent<AudioSource>().loop = true;
            Map.get(SOUND.TIME_STILL).GetComponent<AudioSource>().volume = 0f;
            Map.get(SOUND.TIME_STILL).GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Uses timeState as left by the previous frame, because Update assigns it after this call.
    /// Pitch moves by deltaTime / swapTimeLimit, so with 5 s it falls from 1 to 0 in about 5 s.
    /// </summary>
    private void pitchSounds()
    {
        if (timeState == TIME.RUNNING || timeState == TIME.RESUMING)
        {
            GameUtils.fadeSound(Map.get(SOUND.TIME_STILL).GetComponent<AudioSource>(), FADING.OUT, swapTimeLimit);

            if (globalPitch < 1)
                globalPitch += Time.deltaTime / swapTimeLimit;
            else
                globalPitch = 1;
        }
        else
        {
            GameUtils.fadeSounds(stoppingAndStillSounds, FADING.IN, swapTimeLimit);

            if (globalPitch > 0)
                globalPitch -= Time.deltaTime / swapTimeLimit;
            else
                globalPitch = 0;
        }
    }

    /// <summary>
    /// Resuming stops the still and resume sounds, while stopping keeps the stopping and still
    /// sounds playing, faded in.
    /// </summary>
    private void stopSounds()
    {
        if (timeRunningOrResumed)
            GameUtils.stopSounds(stillAndResumingSounds, PLAYBACK.STOP, FADING.OUT);
        else
            GameUtils.stopSounds(stoppingAndStillSounds, PLAYBACK.PLAY, FADING.IN);
    }

    static public void back()
    {
        Application.LoadLevel("menu");
    }

    /// <summary>
    /// Reloads the current map through GameUtils.loadMap.
    /// </summary>
    static public void reload()
    {
        GameUtils.loadMap(Config.currentMapID);
    }

    /// <summary>
    /// With a 5-second limit at 60 fps, speed changes by about 0.0033 per frame; a step can
    /// overshoot 0 or 1 for one frame before the next frame clamps it.
    /// </summary>
    private void checkAnimationSpeed()
    {
        if (timeState == TIME.STOPPING)
        {
            if (globalSpeed > 0)
                globalSpeed -= Time.deltaTime / swapTimeLimit;
            else
                globalSpeed = 0;
        }
        else if (timeState == TIME.RESUMING)
        {
            if (globalSpeed < 1)
                globalSpeed += Time.deltaTime / swapTimeLimit;
            else
                globalSpeed = 1;
        }
    }

    /// <summary>
    /// Only "true" and "false" change the purchase result; any other string is ignored.
    /// </summary>
    public void onPurchaseFinished(string result)
    {
        if (result == "true") _.purchaseResult = PURCHASE_RESULT.OK;
        else if (result == "false") _.purchaseResult = PURCHASE_RESULT.FAILURE;
    }

    /// <summary>
    /// Both "true" and "false" let Update run; "false" also opens the locked dialog and replaces
    /// showDialog's freeze list with one that leaves the settings icons usable. Any other string
    /// leaves versionQueryResult unchanged.
    /// </summary>
    public void versionQueryCallback(string result)
    {
        switch (result)
        {
            case "true":
                {
                    versionQueryResult = true;
                    break;
                }
            case "false":
                {
                    versionQueryResult = true;
                    showDialog(GUI.DIALOG_LOCKED);

                    var touchEvents = new TOUCH_EVENT[]
                    {
                        TOUCH_EVENT.ICON_ALERT_DOWN,
                        TOUCH_EVENT.ICON_ALERT_UP,
                        TOUCH_EVENT.ICON_BACK_DOWN,
                        TOUCH_EVENT.ICON_BACK_UP,
                        TOUCH_EVENT.ICON_PLAYBACK_DOWN,
                        TOUCH_EVENT.ICON_PLAYBACK_UP,
                        TOUCH_EVENT.ICON_RELOAD_DOWN,
                        TOUCH_EVENT.ICON_QUIT_UP,
                        TOUCH_EVENT.TOUCHPAD_MOVE_DOWN,
                        TOUCH_EVENT.TOUCHPAD_MOVE_UP,
                        TOUCH_EVENT.TOUCHPAD_ROTATE_DOWN,
                        TOUCH_EVENT.TOUCHPAD_ROTATE_UP
                    };

                    currentTouchEvent = TOUCH_EVENT.NONE;
                    touchEventsToFreeze.Clear();
                    touchEventsToFreeze.AddRange(touchEvents);

                    break;
                }
        }
    }
}
