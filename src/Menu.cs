/*
 * Runs the game's main menu: Awake sets the resolution, places the dialog and its buttons one
 * screen height above their resting spots, finds the named audio sources, reads the map statuses
 * and loads every texture. Start resets a few static map flags and launches coroutines for the
 * intro fade, the bar slide and two endlessly cycling frame animations. Each OnGUI pass draws the
 * background, the bars, the start/quit panel or the swipe map carousel, then the modal dialog,
 * then handles deferred flags for quitting, purchasing and loading a map. Coroutines write
 * positions and opacities into shared fields that OnGUI only reads. Button handlers and the string
 * callbacks from outside set flags that Update and OnGUI act on in later frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Menu : MonoBehaviour
{
    public SwipeControl swipeControl;
    /// <summary>
    /// Root GUI matrix, centred on the screen and saved on each pass; every panel matrix is
    /// multiplied onto it.
    /// </summary>
    public Matrix4x4 guiMatrix = Matrix4x4.identity;

    /// <summary>
    /// Current vertical positions of the dialog, OK and cancel textures, in GUI units;
    /// animateDialog moves them between the origin and target values below.
    /// </summary>
    private float dialogPosition;
    private float okPosition;
    private float cancelPosition;
    private Vector3 globalPos = Vector3.zero;
    private Vector3 globalScale = Vector3.one;
    private Quaternion quat = Quaternion.identity;
    /// <summary>
    /// Per-panel opacity, indexed like matPos: 0 is the start/quit panel and 3 is the map carousel.
    /// Only panel 0 starts visible.
    /// </summary>
    private float[] guiOpacity = new float[4] { 1, 0, 0, 0 };
    /// <summary>
    /// Per-panel offsets as fractions of the screen size. A panel is drawn only while its offset
    /// lies inside the rect (-1,-1,2,2), so x = 1.5 parks it off to the right and -1.5 off to the
    /// left; on a 1280-wide screen, 1.5 is a 1920-pixel shift.
    /// </summary>
    private Vector3[] matPos = new Vector3[4] { new Vector3(-1.5f, 0, 0), new Vector3(1.5f, 0, 0), new Vector3(1.5f, 0, 0), new Vector3(1.5f, 0, 0) };
    private Vector3[] matAngle = new Vector3[4];
    private Vector3[] matScale = new Vector3[4] { Vector3.one, Vector3.one, Vector3.one, Vector3.one };
    private Vector3 matpos;
    /// <summary>
    /// Both start at -1, so the first carousel frame always counts as a change of map.
    /// </summary>
    private int selectedMap = -1;
    private int prevSelectedMap = -1;
    private float topBarPos;
    private float bottomBarPos;
    private bool logoEnabled = true;
    private bool fireEnabled = true;
    private bool textEnabled = true;
    private float currentFaderOpacity = 1.0f;
    private AudioSource music;
    private AudioSource clickSound;
    private AudioSource dismissSound;
    private AudioSource dialogSound;
    private AudioSource mapSelectedSound;
    private AudioSource okSound;
    private AudioSource cancelSound;
    private GUISkin theme;
    /// <summary>
    /// One MAP_STATUS value per map as an int, indexed like mapTex; read by the overlays, the dots
    /// and getUnfinishedMap.
    /// </summary>
    private int[] levelStatuses;
    private Texture2D currentDialog;
    private Texture2D dialogQuit;
    private Texture2D dialogLocked;
    private Texture2D dialogIabError;
    private Texture2D ok;
    private Texture2D cancel;
    private Texture2D okNormal;
    private Texture2D cancelNormal;
    private Texture2D okClicked;
    private Texture2D cancelClicked;
    private Texture2D startTex;
    private Texture2D quitTex;
    private Texture2D logoTex;
    private Texture2D fireTex;
    private Texture2D textTex;
    private Texture2D barTopTex;
    private Texture2D barBottomTex;
    private Texture2D playTex;
    private Texture2D backTex;
    private float currentBGOpacity;
    private Texture2D backgroundImg;
    private Texture2D faderImg;
    private Texture2D overlayMapLockedTex;
    private Texture2D overlayMapFinishedTex;
    private Texture2D[] mapTex;
    /// <summary>
    /// All of these rects are in GUI units relative to the screen-centred matrix, so a negative x
    /// centres them; for example, startRect spans x -220 to 230.
    /// </summary>
    private Rect dialogRect = new Rect(-255, -142, 533, 355);
    private Rect okRect = new Rect(-215, 120, 150, 72);
    private Rect cancelRect = new Rect(90, 120, 150, 72);
    private Rect startRect = new Rect(-220, -114, 450, 144);
    private Rect quitRect = new Rect(-220, 54, 450, 144);
    private Rect logoRect = new Rect(-328, -320, 658, 160);
    private Rect fireRect = new Rect(-250, -80, 450, 120);
    private Rect textRect = new Rect(-88, 250, 196, 62);
    private Rect playRect = new Rect(276, 220, 266, 94);
    private Rect backRect = new Rect(-540, 220, 266, 94);
    private Rect mapRect = new Rect(-294, -144, 600, 320);
    /// <summary>
    /// On-screen resting y values; Awake derives the matching origins by subtracting Screen.height.
    /// </summary>
    private float dialogTarget = -142f;
    private float okTarget = 120f;
    private float cancelTarget = 120f;
    private float dialogOrigin;
    private float okOrigin;
    private float cancelOrigin;
    private bool launchPurchaseFlow = false;
    /// <summary>
    /// fixStart is armed by the first Start press; fixFlag then lets the first carousel change pass
    /// without the selection sound.
    /// </summary>
    private bool fixFlag = false;
    private bool fixStart = false;
    private bool loadNewMap = false;
    private bool afterShowPopupWindow = false;
    private float afterShowPopupWindowTime = 0f;
    private bool versionQueryResult = false;
    private VERSION_RESULT versionResult;
    private bool versionQueryResultChecked = false;
    private bool musicStarted = false;

    /// <summary>
    /// Used by loadMenu for the resting bar positions: the top bar rests at -(160*2) = -320 and the
    /// bottom bar at 106*2 = 212.
    /// </summary>
    private const float barTopHeight = 160;
    private const float barBottomHeight = 106;
    private bool play = false;
    private bool versionQueried = false;
    private bool quitFlag = false;
    private bool animationStarted = false;
    private bool hidingDialog = false;
    /// <summary>
    /// Working state for animateDialog: the per-frame step, the start position captured when an
    /// animation begins, and the hold timer that runs before a hide.
    /// </summary>
    private float delta;
    private float dialogOriginalPosition;
    private float hideHold;

    private const int numBgFrames = 8;
    private Texture2D[] bgTextures;
    private int currentIndexBg = 0;
    /// <summary>
    /// 1/37 s per frame, so the 8 background frames loop in about 0.22 s.
    /// </summary>
    private const float waitTimeBg = 1f/37f;

    private const int numFireFrames = 45;
    private Texture2D[] fireTextures;
    private int currentIndexFire = 0;
    /// <summary>
    /// 1/22.5 s per frame, so the 45 fire frames loop in 2 s.
    /// </summary>
    private const float waitTimeFire = 1f / 22.5f;

    private bool animateDialogFlag = false;
    private bool hideDialogFlag = false;
    private bool smallFireEnabled = false;
    private bool firePlayEvent = false;
    private bool fadeMusic = false;
    private bool showPopupWindow = false;
    private bool mainMenuOn = false;
    /// <summary>
    /// barsBusy makes animateBars runs wait for each other; menuBusy is true while an animateMenu
    /// run is active and hides the fire animation.
    /// </summary>
    private bool barsBusy = false;
    private bool menuBusy = false;

    // Use this for initialization
    void Awake()
    {
        Screen.SetResolution(GameUtils.targetWidth, GameUtils.targetHeight, true);
        // WaitForSeconds and Time.deltaTime use scaled time, so the frame cycling and the dialog
        // slide stop if the time scale is left at zero.
        Time.timeScale = 1;

        //// Dialog positions ////
        float dialogAdditionalTarget;

        // With the initial values, |-142 - 120| = 262, so okTarget and cancelTarget both become
        // -142 + 262 = 120. This keeps the buttons a fixed distance below the top of the dialog.
        dialogAdditionalTarget = Math.Abs(dialogTarget - cancelTarget);

        // Each origin is one full screen height above its target; on a 720-pixel screen the dialog
        // starts at -142 - 720 = -862.
        dialogOrigin = dialogTarget - Screen.height;
        dialogPosition = dialogOrigin;
        okTarget = dialogTarget + dialogAdditionalTarget;
        okOrigin = okTarget - Screen.height;
        okPosition = okOrigin;
        cancelTarget = dialogTarget + dialogAdditionalTarget;
        cancelOrigin = cancelTarget - Screen.height;
        cancelPosition = cancelOrigin;
        
        // The lookups go by object name; a missing object makes GetComponent throw a
        // NullReferenceException.
        music = GameObject.Find("music").GetComponent<AudioSource>();
        clickSound = GameObject.Find("click").GetComponent<AudioSource>();
        dismissSound = GameObject.Find("dismiss").GetComponent<AudioSource>();
        dialogSound = GameObject.Find("dialog").GetComponent<AudioSource>();
        mapSelectedSound = GameObject.Find("map_selected").GetComponent<AudioSource>();
        okSound = GameObject.Find("ok").GetComponent<AudioSource>();
        cancelSound = GameObject.Find("cancel").GetComponent<AudioSource>();
        
        GameUtils.checkMapStatusArray();
        // Must be filled before getUnfinishedMap at the end of Awake, which indexes it.
        levelStatuses = GameUtils.convertMapStatusArrayToIntArray(GameUtils.getMapStatusArray());
        
        // A 1x1 black texture stretched over the whole screen in OnGUI; its opacity comes from
        // GUI.color set to currentFaderOpacity.
        faderImg = new Texture2D(1, 1);
        Color[] pixels = faderImg.GetPixels();
        for (int i = 0; i < pixels.Length; i++)
        {
            pixels[i] = Color.black;
        }
        faderImg.SetPixels(pixels);
        faderImg.Apply();
        
        loadBgTextures();
        loadFireTextures();
        loadResources();

        if (swipeControl.partWidth == 0)
        {
            swipeControl.partWidth = mapRect.width;
        }

        // The mouse area spans the full screen width at the map row's height, in centred
        // coordinates; a 1280-wide screen gives x = -640.
        swipeControl.SetMouseRect(new Rect(Screen.width * -0.5f, mapRect.y, Screen.width, mapRect.height));
        swipeControl.CalculateEdgeRectsFromMouseRect(mapRect);
        swipeControl.Setup();
        // Falls back to 11 when the value is still zero.
        if (swipeControl.maxValue == 0)
        {
            swipeControl.maxValue = 11;
        }

        // getUnfinishedMap returns the first UNLOCKED index or -2, and any negative result opens
        // the carousel at index 0.
        int unfinishedMap = getUnfinishedMap();
        swipeControl.startValue = (unfinishedMap < 0) ? 0 : unfinishedMap;
    }
        
    public IEnumerator Start()
    {
        Map1.reload1 = false;
        Map1.reload2 = false;
        Map3.reload = false;
        Map5.reload = false;
        // loadMenu runs alongside this coroutine. After a 0.5 s wait the black overlay fades out,
        // and the two frame loops then run for as long as this object lives.
        StartCoroutine(loadMenu());
        yield return StartCoroutine(GameUtils.wait(0.5f));
        StartCoroutine(fadeOut());
        StartCoroutine(updateBackgroundTiling());
        StartCoroutine(updateFireTiling());
    }

    void OnGUI()
    {
        // The skin is set again on every pass so that the "Dot" style lookup in drawMapSelection
        // finds the theme.
        UnityEngine.GUI.skin = theme;
        Color c = UnityEngine.GUI.color;
        if (mainMenuOn == true)
        {
            quat.eulerAngles = new Vector3(0f, 0f, 0f);
            // With globalPos at zero, matpos is the screen centre rounded to whole pixels, for
            // example (640, 360) on 1280x720.
            matpos = new Vector3(Mathf.Round((Screen.width * (0.5f + globalPos.x))), Mathf.Round((Screen.height * (0.5f + globalPos.y))), globalPos.z);
            UnityEngine.GUI.matrix = Matrix4x4.TRS(matpos, quat, globalScale);
            guiMatrix = UnityEngine.GUI.matrix;
            backgroundImg = bgTextures[currentIndexBg];
            c = UnityEngine.GUI.color;
            c.a = currentBGOpacity;
            UnityEngine.GUI.color = c;
            UnityEngine.GUI.DrawTexture(new Rect(-Screen.width * 0.5f, -Screen.height * 0.5f, Screen.width, Screen.height), backgroundImg);
            c.a = 1;
            UnityEngine.GUI.color = c;
            UnityEngine.GUI.DrawTexture(new Rect(-Screen.width * 0.5f, topBarPos, Screen.width, barTopHeight + 10), barTopTex);
            UnityEngine.GUI.DrawTexture(new Rect(-Screen.width, bottomBarPos, Screen.width * 2, barBottomHeight), barBottomTex);

            if (logoEnabled == true)
            {
                UnityEngine.GUI.DrawTexture(logoRect, logoTex, ScaleMode.ScaleToFit);
            }

            if (textEnabled == true)
            {
                UnityEngine.GUI.DrawTexture(textRect, textTex);
            }

            // Disables the menu controls behind an open popup; the dialog block re-enables them
            // for its own buttons.
            if (showPopupWindow == true)
            {
                UnityEngine.GUI.enabled = false;
            }

            // Panel 0 stops being drawn once its offset leaves [-1, 1), for example while it
            // slides out to -1.5.
            if (guiOpacity[0] > 0)
            {
                if (new Rect(-1, -1, 2, 2).Contains(matPos[0]) == true)
                {
                    c = UnityEngine.GUI.color;
                    c.a = guiOpacity[0];
                    UnityEngine.GUI.color = c;
                    quat.eulerAngles = matAngle[0];
                    matpos = new Vector3(Mathf.Round((Screen.width * matPos[0].x)), Mathf.Round((Screen.height * matPos[0].y)), matPos[0].z);
                    UnityEngine.GUI.matrix = guiMatrix * Matrix4x4.TRS(matpos, quat, Vector3.Scale(matScale[0], globalScale));
                    UnityEngine.GUI.backgroundColor = Color.yellow;

                    // The buttons have empty content and act as hit areas; the textures drawn
                    // after them cover the button skin. The yellow background applies only to the
                    // start button before it is reset to white.
                    if (UnityEngine.GUI.Button(startRect, String.Empty) == true)
                    {
                        onStart();
                    }

                    Color buttonColor = Color.white;
                    UnityEngine.GUI.contentColor = buttonColor;
                    UnityEngine.GUI.backgroundColor = buttonColor;

                    if (UnityEngine.GUI.Button(quitRect, String.Empty) == true)
                    {
                        onQuit();
                    }

                    UnityEngine.GUI.DrawTexture(startRect, startTex);
                    UnityEngine.GUI.DrawTexture(quitRect, quitTex);

                    // The fire is hidden while any panel animation runs.
                    if (fireEnabled == true && menuBusy == false)
                    {
                        fireTex = fireTextures[currentIndexFire];
                        UnityEngine.GUI.DrawTexture(fireRect, fireTex);
                    }
                }
            }

            // For panel 1 only the matrix is set; nothing is drawn with it.
            if (guiOpacity[1] > 0)
            {
                if (new Rect(-1, -1, 2, 2).Contains(matPos[1]) == true)
                {
                    c = UnityEngine.GUI.color;
                    c.a = guiOpacity[1];
                    UnityEngine.GUI.color = c;
                    quat.eulerAngles = matAngle[1];
                    matpos = new Vector3(Mathf.Round((Screen.width * matPos[1].x)), Mathf.Round((Screen.height * matPos[1].y)), matPos[1].z);
                    UnityEngine.GUI.matrix = guiMatrix * Matrix4x4.TRS(matpos, quat, Vector3.Scale(matScale[1], globalScale));
                }
            }

            if (guiOpacity[3] > 0 && new Rect(-1, -1, 2, 2).Contains(matPos[3]) == true)
            {
                // Swiping is off while a dialog is open or a purchase is waiting to launch.
                swipeControl.controlEnabled = (showPopupWindow || launchPurchaseFlow) ? false : true;
                c = UnityEngine.GUI.color;
                c.a = guiOpacity[3];
                UnityEngine.GUI.color = c;
                quat.eulerAngles = matAngle[3];
                matpos = new Vector3(Mathf.Round((Screen.width * matPos[3].x)), Mathf.Round((Screen.height * matPos[3].y)), matPos[3].z);
                UnityEngine.GUI.matrix = guiMatrix * Matrix4x4.TRS(matpos, quat, Vector3.Scale(matScale[3], globalScale));
                // The swipe control gets the same matrix the carousel is drawn with.
                swipeControl.matrix = UnityEngine.GUI.matrix;
                selectedMap = Mathf.RoundToInt(swipeControl.smoothValue);

                // The carousel is visible only after onStart, which arms fixStart. Trace: on the
                // first visible frame selectedMap differs from -1, so fixFlag is set and no sound
                // plays. Every later change of the rounded value plays mapSelectedSound.
                if (selectedMap != prevSelectedMap)
                {
                    if (fixStart == true)
                    {
                        if (fixFlag == false)
                        {
                            fixFlag = true;
                        }
                        else
                        {
                            mapSelectedSound.Play();
                        }
                        fixFlag = true;
                    }
                    prevSelectedMap = selectedMap;
                }

                // t is the fractional swipe offset. Trace: smoothValue 2.3 gives selectedMap 2, t
                // 0.3 and x = -294 - 0.3*600 = -474. Map 2 is drawn at alpha 0.7, map 3 at x + 600
                // = 126 with alpha 0.3, and the left neighbour gets alpha -0.3 and is skipped.
                float t = swipeControl.smoothValue - Mathf.Round(swipeControl.smoothValue);
                float x = mapRect.x - t * mapRect.width;

                // Guards every index against mapTex; levelStatuses is indexed the same way.
                if (selectedMap >= 0 && selectedMap < mapTex.Length)
                {
                    c.a = 1f - Mathf.Abs(t);
                    UnityEngine.GUI.color = c;
                    UnityEngine.GUI.DrawTexture(new Rect(x, mapRect.y, mapRect.width, mapRect.height), mapTex[selectedMap]);
                    drawOverlay(new Rect(x, mapRect.y, mapRect.width, mapRect.height), levelStatuses[selectedMap]);
                }

                c.a = -t;
                UnityEngine.GUI.color = c;

                if (UnityEngine.GUI.color.a > 0 && selectedMap - 1 >= 0 && selectedMap - 1 < mapTex.Length)
                {
                    UnityEngine.GUI.DrawTexture(new Rect(x - mapRect.width, mapRect.y, mapRect.width, mapRect.height), mapTex[selectedMap - 1]);
                    drawOverlay(new Rect(x - mapRect.width, mapRect.y, mapRect.width, mapRect.height), levelStatuses[selectedMap - 1]);
                }

                c.a = t;
                UnityEngine.GUI.color = c;

                if (UnityEngine.GUI.color.a > 0 && selectedMap + 1 < mapTex.Length && selectedMap + 1 >= 0)
                {
                    UnityEngine.GUI.DrawTexture(new Rect(x + mapRect.width, mapRect.y, mapRect.width, mapRect.height), mapTex[selectedMap + 1]);
                    drawOverlay(new Rect(x + mapRect.width, mapRect.y, mapRect.width, mapRect.height), levelStatuses[selectedMap + 1]);
                }

                c.a = 1f;
                UnityEngine.GUI.color = c;
                UnityEngine.GUI.DrawTexture(backRect, backTex);
                UnityEngine.GUI.DrawTexture(playRect, playTex);

                // Back and play respond only while swiping is enabled, that is, with no dialog
                // open and no purchase pending.
                if (swipeControl.controlEnabled == true)
                {
                    if (UnityEngine.GUI.Button(backRect, String.Empty) == true)
                    {
                        onBack();
                    }
                    if (UnityEngine.GUI.Button(playRect, String.Empty) == true)
                    {
                        onPlay();
                    }
                }

                // The small fire is drawn over the play button.
                if (smallFireEnabled == true && menuBusy == false)
                {
                    fireTex = fireTextures[currentIndexFire];
                    UnityEngine.GUI.DrawTexture(playRect, fireTex);
                }

                // The dots sit at y 195 below the maps, and factor 2 makes each one 26 units
                // square.
                drawMapSelection(new Vector2(0f, 195f), levelStatuses, selectedMap, 2);
            }
            else
            {
                if (swipeControl.controlEnabled == true)
                {
                    // Turns swiping off so that the hidden carousel takes no swipes.
                    swipeControl.controlEnabled = false;
                }
            }
        }

        // This block sits outside the mainMenuOn check, so a dialog still shows after the menu has
        // closed. It is drawn with whichever GUI.matrix was set last above.
        if (showPopupWindow == true)
        {
            UnityEngine.GUI.enabled = true;

            // animateDialog returns true while it is still moving. After a hide completes, the
            // next pass restores the normal button textures and origin positions and closes the
            // popup.
            if (animateDialogFlag == true)
            {
                if (hideDialogFlag == false)
                {
                    animateDialogFlag = animateDialog(dialogTarget, okTarget, cancelTarget, 0.5f);
                }
                else
                {
                    animateDialogFlag = animateDialog(dialogOrigin, okOrigin, cancelOrigin, 0.5f);
                }
            }
            else if (hideDialogFlag == true)
            {
                ok = okNormal;
                cancel = cancelNormal;
                dialogPosition = dialogOrigin;
                okPosition = okOrigin;
                cancelPosition = cancelOrigin;
                hideDialogFlag = false;
                showPopupWindow = false;
            }

            // The hit areas use the fixed y of okRect and cancelRect, while the textures are drawn
            // at the animated positions.
            if (UnityEngine.GUI.Button(okRect, String.Empty) == true)
            {
                onOK();
            }

            if (UnityEngine.GUI.Button(cancelRect, String.Empty) == true)
            {
                onCancel();
            }

            UnityEngine.GUI.DrawTexture(new Rect(dialogRect.x, dialogPosition, dialogRect.width, dialogRect.height), currentDialog, ScaleMode.ScaleToFit);
            UnityEngine.GUI.DrawTexture(new Rect(okRect.x, okPosition, okRect.width, okRect.height), ok);
            UnityEngine.GUI.DrawTexture(new Rect(cancelRect.x, cancelPosition, cancelRect.width, cancelRect.height), cancel);
            UnityEngine.GUI.enabled = false;
        }

        // While afterShowPopupWindow is set and the popup is closed, the rest of the pass is
        // skipped until GameUtils.timerDone reports 2 s on the referenced timer.
        if ((afterShowPopupWindow == true) && (showPopupWindow == false) && (GameUtils.timerDone(2f, ref afterShowPopupWindowTime) == false))
        {
            return;
        }
        else if ((afterShowPopupWindow == true) && (showPopupWindow == false))
        {
            afterShowPopupWindow = false;
        }

        // Set by hideDialog(1); it runs only once the dialog has fully slid away and
        // showPopupWindow has been cleared.
        if ((quitFlag == true) && (showPopupWindow == false))
        {
           	quit();
			quitFlag = false;
        }

        // Set by OK on the locked dialog. The result is set to PENDING before onBuy, and the OK
        // and FAILURE branches below act on it later.
        if (launchPurchaseFlow == true && showPopupWindow == false)
        {
            GameUtils.purchaseResult = PURCHASE_RESULT.PENDING;
            GameUtils.onBuy();
            launchPurchaseFlow = false;
        }

        // Builds nine pairs, for keys 3 through 11, marked UNLOCKED, then re-reads levelStatuses
        // so the overlays and dots update. Setting FINISHED makes this branch run only once.
        if (GameUtils.purchaseResult == PURCHASE_RESULT.OK)
        {
            int index;
            List<KeyValuePair<int, MAP_STATUS>> dummyList = new List<KeyValuePair<int, MAP_STATUS>>();
            for (index = 3; index < 12; ++index)
            {
                dummyList.Add(new KeyValuePair<int, MAP_STATUS>(index, MAP_STATUS.UNLOCKED));
            }
            GameUtils.updateMapStatusArray(dummyList);
            levelStatuses = GameUtils.convertMapStatusArrayToIntArray(GameUtils.getMapStatusArray());
            music.UnPause();
            fireEnabled = true;
            GameUtils.purchaseResult = PURCHASE_RESULT.FINISHED;
        }

        if (GameUtils.purchaseResult == PURCHASE_RESULT.FAILURE)
        {
            // Shows the error dialog once. OK on that dialog, via hideDialog(3), unpauses the
            // music.
            showDialog(GUI.DIALOG_IAB_ERROR);
            fireEnabled = true;
            GameUtils.purchaseResult = PURCHASE_RESULT.FINISHED;
        }

        // Switching to the identity matrix makes the fader cover real screen pixels from (0,0).
        UnityEngine.GUI.matrix = Matrix4x4.identity;

        if (currentFaderOpacity > 0)
        {
            c.a = currentFaderOpacity;
            UnityEngine.GUI.color = c;
            UnityEngine.GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), faderImg);
            c.a = 1;
            UnityEngine.GUI.color = c;
        }

        // Set by startGame. The index is shifted by one, so carousel index 0 loads map 1; if the
        // tutorial is not finished, map 1 is loaded whatever was selected.
        if (loadNewMap == true)
        {
            if (Preferences.isTutorialFinished() == true)
            {
                GameUtils.loadMap(selectedMap + 1);
            }
            else
            {
                GameUtils.loadMap(1); // load tutorial
            }
            loadNewMap = false;
        }

    }

    void Update()
    {
        // Music starts on the first Update instead of in Awake.
        if (musicStarted == false)
        {
            music.Play();
            musicStarted = true;
        }

        if (fadeMusic == true)
        {
            // Called on every frame from closeMenu onward.
            GameUtils.fadeSound(music, FADING.OUT, 3f);
        }

        // play is set by onPlay and waits here until versionQueryResult is true. A "false" from
        // versionQueryCallback clears play and shows the locked dialog instead.
        if (play == true)
        {
            if (versionQueryResult == false)
            {
                return;
            }
            clickSound.Play();
            fireEnabled = false;
            smallFireEnabled = false;
            logoEnabled = false;
            textEnabled = false;
            // Slides the carousel out to the right and closes the bars. closeMenu starts a second
            // animateBars run with the same targets, which waits on barsBusy until this one ends.
            // firePlayEvent makes closeMenu call startGame.
            StartCoroutine(animateMenu(3, new Vector3(1.5f, 0, 0), 0f, 0.5f));
            StartCoroutine(animateBars(-Screen.height * 1f, Screen.height * 1f, 0.8f));
            StartCoroutine(closeMenu());
            firePlayEvent = true;
            play = false;
        }
    }

    public void loadResources()
    {
        // The cast yields null when a resource path is not found.
        theme = (GUISkin)Resources.Load("textures/gui/common/theme", typeof(GUISkin));
        dialogQuit = (Texture2D)Resources.Load("textures/gui/common/dialog_quit", typeof(Texture2D));
        dialogLocked = (Texture2D)Resources.Load("textures/gui/common/dialog_locked", typeof(Texture2D));
        dialogIabError = (Texture2D)Resources.Load("textures/gui/common/dialog_iab_error", typeof(Texture2D));
        okNormal = (Texture2D)Resources.Load("textures/gui/common/dialog_btn_ok", typeof(Texture2D));
        cancelNormal = (Texture2D)Resources.Load("textures/gui/common/dialog_btn_cancel", typeof(Texture2D));
        okClicked = (Texture2D)Resources.Load("textures/gui/common/dialog_btn_ok_clicked", typeof(Texture2D));
        cancelClicked = (Texture2D)Resources.Load("textures/gui/common/dialog_btn_cancel_clicked", typeof(Texture2D));
        ok = okNormal;
        cancel = cancelNormal;

        startTex = (Texture2D)Resources.Load("textures/gui/common/start", typeof(Texture2D));
        quitTex = (Texture2D)Resources.Load("textures/gui/common/quit", typeof(Texture2D));
        logoTex = (Texture2D)Resources.Load("textures/gui/common/logo", typeof(Texture2D));
        textTex = (Texture2D)Resources.Load("textures/gui/common/text", typeof(Texture2D));
        barTopTex = (Texture2D)Resources.Load("textures/gui/common/bar_top", typeof(Texture2D));
        barBottomTex = (Texture2D)Resources.Load("textures/gui/common/bar_bottom", typeof(Texture2D));
        playTex = (Texture2D)Resources.Load("textures/gui/common/play", typeof(Texture2D));
        backTex = (Texture2D)Resources.Load("textures/gui/common/back", typeof(Texture2D));
        // Sized by Game.numMaps, with one-based file names: index 0 loads "map1".
        mapTex = new Texture2D[Game.numMaps];
        int i;
        for (i = 0; i < mapTex.Length; i++)
        {
            mapTex[i] = (Texture2D)Resources.Load("textures/gui/common/map" + (i + 1), typeof(Texture2D));
        }

        overlayMapLockedTex = (Texture2D)Resources.Load("textures/gui/common/map_locked", typeof(Texture2D));
        overlayMapFinishedTex = (Texture2D)Resources.Load("textures/gui/common/map_finished", typeof(Texture2D));
        // Sets partWidth to the map width unconditionally and repeats the swipe setup that Awake
        // also performs.
        swipeControl.partWidth = mapRect.width;
        swipeControl.SetMouseRect(new Rect(Screen.width * -0.5f, mapRect.y, Screen.width, mapRect.height));
        swipeControl.CalculateEdgeRectsFromMouseRect(mapRect);
        swipeControl.Setup();
    }

    private void drawOverlay(Rect rect, int levelStatus)
    {
        Texture2D tex = null;

        // LOCKED gets the lock overlay and FINISHED the finished overlay; UNLOCKED and any other
        // value draw nothing.
        switch (levelStatus)
        {
            case (int)MAP_STATUS.LOCKED:
                tex = overlayMapLockedTex;
                break;
            case (int)MAP_STATUS.FINISHED:
                tex = overlayMapFinishedTex;
                break;
            default:
                break;
        }

        if (tex != null)
        {
            UnityEngine.GUI.DrawTexture(rect, tex);
        }
    }

	/**
	 * dot states: 
	 * {MAP_STATUS.LOCKED = -1, MAP_STATUS.UNLOCKED = 0, MAP_STATUS.FINISHED = 1}
	 */
	public static void drawMapSelection(Vector2 centerPos, int[] dotStatusArray, int currentPosition, float factor)
    {
        // Draws one toggle per status entry as display-only dots, ignoring the toggle result. The
        // current position is drawn as on, and locked dots are drawn disabled, with GUI.enabled
        // restored after each one.
        GUIStyle style = UnityEngine.GUI.skin.GetStyle("Dot");
        int i;
        for (i = 0; i < dotStatusArray.Length; i++)
        {
            bool flag = false;
            if (i == currentPosition)
            {
                flag = true;
            }
            else if (dotStatusArray[i] == (int)MAP_STATUS.LOCKED)
            {
                UnityEngine.GUI.enabled = false;
            }
            // Trace with 12 dots and factor 2: each dot is 26 units, the first x is -12*26*0.5 =
            // -156 relative to centerPos, each later dot adds 26, and y = 195 - 13 = 182.
            UnityEngine.GUI.Toggle(new Rect(centerPos.x - dotStatusArray.Length * 13f * factor * 0.5f + i * 13f * factor, centerPos.y - 13f * factor * 0.5f, 13f * factor, 13f * factor), flag, GUIContent.none, style);

            if (dotStatusArray[i] == (int)MAP_STATUS.LOCKED)
            {
                UnityEngine.GUI.enabled = true;
            }
        }
    }

    public IEnumerator fadeIn()
    {
        yield return StartCoroutine(fadeInOut(1f, 1f));
    }

    public IEnumerator fadeOut()
    {
        yield return StartCoroutine(fadeInOut(0f, 1f));
    }

    /// <summary>
    /// Uses unscaled real time and eases from the opacity captured at the start. With duration 1,
    /// the value is halfway at 0.5 s. The final assignment lands exactly on the target.
    /// </summary>
    public IEnumerator fadeInOut(float targetVal, float duration)
    {
        float currentOpacity = currentFaderOpacity;
        float startTime = Time.realtimeSinceStartup;
        float durationVal = 1f / duration;
        while (Time.realtimeSinceStartup - startTime < duration)
        {
            currentFaderOpacity = Mathf.SmoothStep(currentOpacity, targetVal, (Time.realtimeSinceStartup - startTime) * durationVal);
            yield return null;
        }
        currentFaderOpacity = targetVal;
    }

    /// <summary>
    /// Same easing as fadeInOut, applied to the background opacity.
    /// </summary>
    public IEnumerator fadeBackground(float targetVal, float duration)
    {
        float currentOpacity = currentBGOpacity;
        float startTime = Time.realtimeSinceStartup;
        float durationVal = 1f / duration;
        while (Time.realtimeSinceStartup - startTime < duration)
        {
            currentBGOpacity = Mathf.SmoothStep(currentOpacity, targetVal, (Time.realtimeSinceStartup - startTime) * durationVal);
            yield return null;
        }
        currentBGOpacity = targetVal;
    }

    public bool animateDialog(float dialogTarget_, float okTarget_, float cancelTarget_, float time)
    {
        /*
         * Since a fractional float can never be equal, another approach is used. Before animating, the animation
         * distance is calculated. Then, the position only approaches the target when the delta variable is greater
         * than the distance that that position has to travel. Thus, the final position is equal to the target value.
         * After the animation finnished, we can be sure that the final position is equal to the target.
         */

        if (animationStarted == false)
        {
            // Captured once per animation so that delta stays constant; the direction is chosen by
            // comparing the dialog target with this start.
            dialogOriginalPosition = dialogPosition;

            // Get animation directon
            if (dialogTarget_ < dialogOriginalPosition)
            {
                hidingDialog = true;
            }
            else
            {
                hidingDialog = false;
            }

            animationStarted = true;
        }

        // Calculate delta for current animation
        delta = Time.deltaTime * Math.Abs(dialogTarget_ - dialogOriginalPosition) / time;

        // Animate GUI elements
        bool dialogFlag = animateValue(ref dialogPosition, dialogTarget_, delta);
        // Awake gives all three values the same screen-height offset, so with one shared delta
        // they arrive on the same frame. Trace: a 720 distance over 0.5 s at 60 fps gives a delta
        // of about 24 per frame, about 30 frames.
        bool okFlag = animateValue(ref okPosition, okTarget_, delta);
        bool cancelFlag = animateValue(ref cancelPosition, cancelTarget_, delta);

        // At least one argumant is different, so we're not at the target yet.
        if (dialogFlag == true || okFlag == true || cancelFlag == true)
        {
            // return "true" to indicate that we're still animating
            return true;
        }

        // Resetting the timer makes the next hide hold again.
        hideHold = 0;

        // Unlock animation after everything is finnished and return "false"
        // to indicate that we've finished the animation.
        animationStarted = false;
        // Returning false clears the caller's animateDialogFlag.
        return false;
    }

    /// <summary>
    /// Each of the three calls per frame adds Time.deltaTime to hideHold, so the 0.5 hold passes
    /// after about a sixth of a second. A value can step past its target by up to one delta; the
    /// next call then snaps it. Trace: -150 toward -142 with delta 24 becomes -126, then -142.
    /// </summary>
    private bool animateValue(ref float value, float target, float deltaValue)
    {
        if (hidingDialog == true)
        {
            // Hold at start of hiding animation
            if (hideHold < 0.5f)
            {
                hideHold += Time.deltaTime;
                return true;
            }

            // Animate towards target
            if (value > target)
            {
                value -= deltaValue;

                // Animation is not finnished yet, returning "true"
                return true;
            }
        }
        else
        {
            // Animate towards target
            if (value < target)
            {
                value += deltaValue;

                // Animation is not finnished yet, returning "true"
                return true;
            }
        }

        // If we're inside this code block, the animation has arrived the target position.
        value = target;
        return false;
    }

    public IEnumerator animateBars(float topTarget, float bottomTarget, float duration)
    {

        // Only one bar animation moves the bars at a time; later runs wait their turn.
        while (barsBusy == true)
        {
            yield return null;
        }

        barsBusy = true;

        float currentTopBarPos = topBarPos;
        float currentBottomBarPos = bottomBarPos;
        float startTime = Time.realtimeSinceStartup;
        float durationVal = 1f / duration;

        while (Time.realtimeSinceStartup - startTime < duration)
        {
            // Eases both bars together on unscaled real time, from the positions captured when
            // this run started.
            topBarPos = Mathf.SmoothStep(currentTopBarPos, topTarget, (Time.realtimeSinceStartup - startTime) * durationVal);
            bottomBarPos = Mathf.SmoothStep(currentBottomBarPos, bottomTarget, (Time.realtimeSinceStartup - startTime) * durationVal);
            yield return null;
        }
        topBarPos = topTarget;
        bottomBarPos = bottomTarget;

        barsBusy = false;
    }

    /// <summary>
    /// menuBusy is shared by all runs, so when two runs start together it is cleared by whichever
    /// ends first.
    /// </summary>
    public IEnumerator animateMenu(int menuID, Vector3 targetPos, float targetOpacity, float duration)
    {

        menuBusy = true;

        Vector3 currentMenuPos = matPos[menuID];
        float currentOpacity = guiOpacity[menuID];
        float startTime = Time.realtimeSinceStartup;
        float durationVal = 1f / duration;
        // Runs 0.1 s past the duration. SmoothStep clamps its input at 1, so the extra time holds
        // at the target.
        while (Time.realtimeSinceStartup - startTime < duration + 0.1f)
        {
            matPos[menuID].x = Mathf.SmoothStep(currentMenuPos.x, targetPos.x, (Time.realtimeSinceStartup - startTime) * durationVal);
            matPos[menuID].y = Mathf.SmoothStep(currentMenuPos.y, targetPos.y, (Time.realtimeSinceStartup - startTime) * durationVal);
            matPos[menuID].z = Mathf.SmoothStep(currentMenuPos.z, targetPos.z, (Time.realtimeSinceStartup - startTime) * durationVal);
            guiOpacity[menuID] = Mathf.SmoothStep(currentOpacity, targetOpacity, (Time.realtimeSinceStartup - startTime) * durationVal);
            yield return null;
        }
        matPos[menuID] = targetPos;
        guiOpacity[menuID] = targetOpacity;

        menuBusy = false;
    }

    /// <summary>
    /// The bars start a full screen off each edge. After 0.5 s the background fades in, the bars
    /// slide to -320 and 212, and panel 0 slides to the centre.
    /// </summary>
    public IEnumerator loadMenu()
    {
        mainMenuOn = true;
        AudioListener.volume = 1;
        Time.timeScale = 1;
        topBarPos = -Screen.height * 1f;
        bottomBarPos = Screen.height * 1f;
        yield return StartCoroutine(GameUtils.wait(0.5f));
        StartCoroutine(fadeBackground(1f, 0.5f));
        StartCoroutine(animateBars(-(barTopHeight * 2), barBottomHeight * 2, 0.75f));
        StartCoroutine(animateMenu(0, new Vector3(0f, 0f, 0f), 1f, 0.5f));
    }

    /// <summary>
    /// After 3 s mainMenuOn is cleared and the menu stops drawing. Only the play path sets
    /// firePlayEvent, so quit() reaching here loads no map.
    /// </summary>
    public IEnumerator closeMenu()
    {
        fadeMusic = true;
        StartCoroutine(fadeBackground(0f, 1f));
        StartCoroutine(animateBars(-Screen.height * 1f, Screen.height * 1f, 0.8f));
        yield return StartCoroutine(GameUtils.wait(3f));
        mainMenuOn = false;
        if (firePlayEvent == true)
        {
            startGame();
        }
    }

    /// <summary>
    /// The flag is consumed at the end of the next OnGUI pass.
    /// </summary>
    public void startGame()
    {
        loadNewMap = true;
        MapLoader.loaded = false;
    }

    private void loadBgTextures()
    {
        bgTextures = new Texture2D[numBgFrames];
        for (int i = 0; i < numBgFrames; i++)
        {
            bgTextures[i] = (Texture2D)Resources.Load("textures/gui/common/clip" + (i + 1), typeof(Texture2D));
        }
    }

    /// <summary>
    /// Wraps the index over 0..7 forever, on scaled time.
    /// </summary>
    private IEnumerator updateBackgroundTiling()
    {
        while (true)
        {
            currentIndexBg++;
            if (currentIndexBg >= numBgFrames)
            {
                currentIndexBg = 0;
            }
            yield return new WaitForSeconds(waitTimeBg);
        }
    }

    private void loadFireTextures()
    {
        fireTextures = new Texture2D[numFireFrames];
        for (int i = 0; i < numFireFrames; i++)
        {
            fireTextures[i] = (Texture2D)Resources.Load("textures/gui/common/fire_text_" + (i + 1), typeof(Texture2D));
        }
    }

    /// <summary>
    /// Wraps the index over 0..44 forever, on scaled time.
    /// </summary>
    private IEnumerator updateFireTiling()
    {
        while (true)
        {
            currentIndexFire++;
            if (currentIndexFire >= numFireFrames)
            {
                currentIndexFire = 0;
            }
            yield return new WaitForSeconds(waitTimeFire);
        }
    }

    private void quit()
    {
        fireEnabled = false;
        logoEnabled = false;
        textEnabled = false;
        StartCoroutine(animateMenu(0, new Vector3(-1.5f, 0f, 0f), 0, 0.5f));
        StartCoroutine(animateMenu(1, new Vector3(0f, 0f, 0f), 1, 0.5f));
        StartCoroutine(closeMenu());
        // Called right after the coroutines are started; in the Unity editor this call has no
        // effect.
        Application.Quit();
    }

    private void onStart()
    {
        // Arms the selection sound logic in OnGUI.
        if (fixStart == false)
        {
            fixStart = true;
        }
        clickSound.Play();
        // Panel 0 slides left and fades out while the carousel slides in from the right; the big
        // fire is swapped for the small fire on the play button.
        StartCoroutine(animateMenu(0, new Vector3(-1.5f, 0f, 0f), 0, 0.5f));
        StartCoroutine(animateMenu(3, new Vector3(0f, 0f, 0f), 1f, 0.5f));
        fireEnabled = false;
        smallFireEnabled = true;
    }

    private void onQuit()
    {
        currentDialog = dialogQuit;
        showDialog(GUI.DIALOG_QUIT);
    }

    private void onBack()
    {
        dismissSound.Play();
        // The reverse of onStart.
        StartCoroutine(animateMenu(0, new Vector3(0f, 0f, 0f), 1f, 0.5f));
        StartCoroutine(animateMenu(3, new Vector3(1.5f, 0f, 0f), 0, 0.5f));
        fireEnabled = true;
        smallFireEnabled = false;
    }

    private void onPlay()
    {
        // Carousel indices 0 to 2 skip the version check. Higher indices take
        // GameUtils.getVersion's immediate result, which versionQueryCallback can still set later.
        if (selectedMap + 1 > 3)
        {
            versionQueryResult = GameUtils.getVersion("menu");
        }
        else
        {
            versionQueryResult = true;
        }
        
        play = true;
    }

    private void onOK()
    {
        okSound.Play();
        // The currently shown dialog texture decides which hideDialog code is used.
        if (currentDialog == dialogQuit)
        {
            hideDialog(1);
        }
        else if (currentDialog == dialogLocked)
        {
            hideDialog(2);
        }
        else if (currentDialog == dialogIabError)
        {
            hideDialog(3);
        }
    }

    private void onCancel()
    {
        cancelSound.Play();
        hideDialog(0);
    }

    private void showDialog(GUI dialogType)
    {
        // The music stays paused until a cancel, the error OK or a successful purchase unpauses
        // it.
        music.Pause();
        dialogSound.Play();
        fireEnabled = false;
        showPopupWindow = true;
        animateDialogFlag = true;

        switch (dialogType)
        {
            case GUI.DIALOG_QUIT:
                currentDialog = dialogQuit;
                break;
            case GUI.DIALOG_LOCKED:
                currentDialog = dialogLocked;
                break;
            case GUI.DIALOG_IAB_ERROR:
                currentDialog = dialogIabError;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hide Dialog.
    ///  - 0: CANCEL:    the cancel button was selected
    ///  - 1: QUIT:      the quit dialog was confirmed
    ///  - 2: PURCHASE:  launch PURCHASE_FLOW
    ///  - 3: IAB_ERROR: return from IAB_ERROR status
    /// </summary>
    private void hideDialog(int result)
    {
        // The clicked button texture stays on screen during the slide-out. Codes 1 and 2 leave the
        // music paused.
        switch (result)
        {
            case 0:
                cancel = cancelClicked;
                music.UnPause();
                fireEnabled = true;
                break;
            case 1:
                ok = okClicked;
				quitFlag = true;
                break;
            case 2:
                ok = okClicked;
                launchPurchaseFlow = true;
                break;
            case 3:
                ok = okClicked;
                music.UnPause();
                fireEnabled = true;
                break;
            default:
                break;
        }
        // Together these flags make OnGUI slide the dialog back toward its origins.
        animateDialogFlag = true;
        hideDialogFlag = true;
    }

    private int getUnfinishedMap()
    {
        for (int i = 0; i < Game.numMaps; i++)
        {
            // For an int-backed enum, GetHashCode returns its numeric value. The loop runs to
            // Game.numMaps, so levelStatuses must be at least that long.
            if (levelStatuses[i] == MAP_STATUS.UNLOCKED.GetHashCode())
            {
                return i;
            }
        }

        return -2; // the case that all levels are finished
    }

    /// <summary>
    /// Called per callback from purchase flow. 
    /// sets flag to OK|FAILURE, so that animate purchase will be triggered in OnGUI() function.
    /// </summary>
    /// <param name="result"> Can be "false" (failed) or "true" (OK)</param>
    public void onPurchaseFinished(String result)
    {
        // Any other string leaves the result unchanged, so a PENDING purchase stays pending.
        if (result == "true")
        {
            // set flag to OK
            GameUtils.purchaseResult = PURCHASE_RESULT.OK;
        }
        else if (result == "false")
        {
            // set flag to FAILURE
            GameUtils.purchaseResult = PURCHASE_RESULT.FAILURE;
        }
    }

    public void versionQueryCallback(string result)
    {
        // "true" lets Update carry out the pending play on its next frame; any other string is
        // ignored and leaves play pending.
        switch (result)
        {
            case "true":
                versionQueryResult = true;
                break;
            case "false":
                play = false;
                showDialog(GUI.DIALOG_LOCKED);
                break;
            default:
                break;
        }
    }

}
