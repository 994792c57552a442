/*
 * Runs one gameplay scene that holds several numbered levels as children of a single parent
 * object. Awake reads the selected level from PlayerPrefs, turns on that child and moves the
 * player and vehicle to its spawn points; a loading screen then leads to the objective dialog.
 * Pressing OK on that dialog starts a cutscene coroutine for that level, which hands control to a
 * third-person player. Trigger scripts then drive progress through taskHandler, whose shared
 * levelTasks counter picks the next step, until level_complete_dailoug or level_fail_dailoug ends
 * the level. Other scripts reach this instance through the static gsh field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Level children follow a layout this class relies on. Child 0 is the vehicle spawn, child 1 is
/// the player spawn, and the last child is the level-complete trigger. delayedPopUp also needs a
/// SecondaryObjective_Assign component on the level object.
/// </summary>
public class Gameplay_Script_Handler : MonoBehaviour {


    [Header("### Objective Screens and Objective Text ###")]
    public GameObject objective_dailoug;
    public GameObject secObjective_dailoug;
    /// <summary>
    /// objectiveText is read at selectedLevel_Prefs - 1. secObjective is read at whatever index a
    /// caller passes to openSecondaryObjective, and those indices are not tied to level numbers.
    /// </summary>
    public string [] objectiveText;
    public string[] secObjective;
    [Header("### Assign Gameplay Button ###")]
    public GameObject gp_1;
    public GameObject gp_2;
    public GameObject gp_3;
    [Header("### Loading Screen ###")]
    public GameObject loadingScreenObject;

    [Header("### Level Paused Dialoug ###")]
    public GameObject pause_dailoug;

    [Header("### Level Failed Dialoug ###")]
    public GameObject level_fail;

    [Header("### Level Complete Dialoug ###")]
    public GameObject level_complete;

    public GameObject Recievetoken;
    
   

    [Header("### Total Levels in Scene ###")]
    [Header("-- No need to assign levels here automatically assigned on runtime --")]
    [SerializeField]
    GameObject[] totalLevels;
    public GameObject totalLevels_Parent;
    public GameObject CityMap;
    [Header("### Other Gameplay Variables ###")]
    public GameObject KeypadCanvas, FingerScanner, EyeScanner;
    /// <summary>
    /// Shared guard for both result dialogs, so whichever of complete or fail fires first wins. It
    /// is never cleared in this class; a scene reload resets it to its serialized value.
    /// </summary>
    public bool level_complete_or_fail_event;

    /// <summary>
    /// Limits showAds to a single call per scene load, even if both result paths reach
    /// delayedTimeScaler_CompleteFail.
    /// </summary>
    public bool displayAdsOnce = false;

    /// <summary>
    /// Inspector toggles that Update checks every frame. Each one fires its dialog once and then
    /// clears itself.
    /// </summary>
    public bool level_complete_test = false , level_fail_test = false;
    /// <summary>
    /// While true, Update turns hoseInHand_Person each frame to face
    /// fireInLevels[selectedLevel_Prefs]. That array must therefore have an entry at the current
    /// level number.
    /// </summary>
    public bool sprayingWater;
    public GameObject rate_us_dialoug;
    public int selectedLevel_Prefs;
    public int unlockedLevel_Prefs;
    /// <summary>
    /// Step counter for the current level. taskHandler reads it to choose a step and then
    /// increments it. It starts from its serialized value, and only a scene reload brings it back.
    /// </summary>
    public int levelTasks;
    public GameObject fadeToBlack;
    public GameObject vehicleControls;
    public GameObject thirdPersonControl;
    public GameObject thirdPersonPlayerCam;
    public GameObject vehicleCam;
    public GameObject thirdPersonPlayer;
    public GameObject thirdPersonPlayer2;
    public GameObject thirdPersonPlayer2Cam;
    public GameObject playerCar , playerVan ,  playerFireTruck;
    public GameObject playerCarEnter , playerTruckEnter , PlayerVanEnter;
    public GameObject fireFighterClothes , civilClothes;
    public GameObject timerBg;
    public GameObject hoseInHand_Person, sprayWater;
    public GameObject ActionButton;
    public Texture civilClothes_tex, firefighterClothes_tex;
    public InvectorJoystick joystick;
    public Material pantsMaterial;
    public Image imageParent, imageFiller;
    public Slider fireSlider;
    /// <summary>
    /// Indexed by level number, not by level number minus one. Entry 0 is not reached through
    /// selectedLevel_Prefs unless that pref is 0.
    /// </summary>
    public GameObject[] fireInLevels;

    int option;
    /// <summary>
    /// Plain wrapper around the private option field, with no validation on set.
    /// </summary>
    public int options_count
    {
        get
        {
            return option;
        }

        set
        {
            option = value;
        }
    }

    /// <summary>
    /// Set in Awake to the most recently awakened instance. Other scripts, and
    /// Ok_dailoug_pressedSec through gsh.joystick, reach the handler through it.
    /// </summary>
    public static Gameplay_Script_Handler gsh;
    public GameObject VaultDoor, VaultRoundDoor;
    /// <summary>
    /// Each cutscene coroutine owns one fixed slot. For example, [0] belongs to level 1, [4] to
    /// level 4 and [7] to level 5's final step. Every entry used needs at least one child, because
    /// the coroutines switch child 0 on and off.
    /// </summary>
    public GameObject[] Cutscene_level_1;
    public GameObject Gangster_car, Protocol;
    public GameObject mSirenOff, mSirenOn;
    public Protocol_Detection_Script Protocol_Detection_Script;
    public GameObject Tempcamera;
    public GameObject mBreakfast,mCrouchBtn,mBreakFastOnStove;
    public GameObject mThief;
    public GameObject mQuizCanvas;
    public TimeScript mTimerScript;


    /// <summary>
    /// Runs before any Start. totalLevels must be built here, before loadNextLevel and every other
    /// method index into it.
    /// </summary>
    void Awake()
    {
        gsh = this;


        // Example: a parent with 13 children gives totalLevels[0..12]. Levels 1 to 12 then map
        // directly to children 1 to 12.
        totalLevels = new GameObject[totalLevels_Parent.transform.childCount];
        for (int i = 0; i < totalLevels_Parent.transform.childCount; i++)
        {
            totalLevels[i] = totalLevels_Parent.transform.GetChild(i).gameObject;
        }

        // The music object may be missing, for example when this scene is played directly, so
        // every sound call in this class checks _instance first.
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.gpSound);

            SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = true;
        }

        // Defaults to 1 when the key has never been set. The value is read again a few lines below
        // with the same default.
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);

        Debug.Log("Hide Banner and Log Screen Event Call Sent");
        ConsoliGSSUtills.logScreen("User started playing : " + selectedLevel_Prefs);

        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);

        // Time.timeScale carries over between scene loads, and this class leaves it at 1e-07 after
        // pause and result screens. It is reset here so the WaitForSeconds coroutines that follow
        // actually advance.
        Time.timeScale = 1;

        PlayerPrefs.SetInt("ChartBoastPart", 1);

        // Level 7 starts with the city map hidden, and its own flow never switches it back on.
        // Levels 6, 8 and 10 turn CityMap on later, in taskHandler and their cutscenes.
        if (selectedLevel_Prefs == 7)
        {
            CityMap.SetActive(false);
        }
        // A selected level at or beyond the child count activates nothing, but the loading screen
        // and objective dialog below still run.
        if (selectedLevel_Prefs < totalLevels.Length)
        {
            loadNextLevel(selectedLevel_Prefs);
        }

        StartCoroutine(loadScreenDisplay());

    }

    /// <summary>
    /// Activates the level object and moves the actors to that level's spawn children. Positions
    /// are read from totalLevels[selectedLevel_Prefs], which equals levelNumber for the only call
    /// shown, in Awake. Level numbers with no branch, such as 0, get activation only.
    /// </summary>
    void loadNextLevel(int levelNumber)
    {
        totalLevels[levelNumber].SetActive(true);
        // Levels 1, 9 and 11 place thirdPersonPlayer2, which their opening cutscenes later
        // activate. The other branches place thirdPersonPlayer.
        if (levelNumber == 1)
        {
            // initial position
            thirdPersonPlayer2.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer2.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        }
        else if (levelNumber == 11)
        {
            thirdPersonPlayer2.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer2.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        }
        else if (levelNumber == 2)
        {
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        }
        else if (levelNumber == 10)
        {
            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
            
        }
        else if (levelNumber == 3)
        {
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        }
        else if (levelNumber == 6)
        {
            // Level 6 has no opening cutscene in Ok_dailoug_pressed, so the player, controls and
            // camera are switched on here directly.
            thirdPersonPlayer.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;

            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
        }
        else if (levelNumber == 9)
        {
            thirdPersonPlayer2.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer2.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        }
        else if (levelNumber == 7)
        {
            // Level 7 activates the player here as well, although its opening cutscene_9 activates
            // it again when it ends.
            thirdPersonPlayer.SetActive(true);
            thirdPersonPlayerCam.SetActive(true);
            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;

            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;

        }
        else if (levelNumber == 8)
        {
            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        }
        else if (levelNumber == 4)
        {
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        }
        else if (levelNumber == 5)
        {
            // Level 5 spawns the fire truck at child 0, where other vehicle levels use playerCar.
            playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        }
        else if (levelNumber == 12)
        {
            thirdPersonPlayer.SetActive(true);
            thirdPersonPlayerCam.SetActive(true);

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
        }

    }

    /// <summary>
    /// After 2 seconds, swaps thirdPersonPlayer2 for thirdPersonPlayer at the same position and
    /// rotation, so the change of model happens in place.
    /// </summary>
    IEnumerator ChangeCivilianModel()
    {
        yield return new WaitForSeconds(2f);
        thirdPersonPlayer.transform.position = thirdPersonPlayer2.transform.position;
        thirdPersonPlayer.transform.rotation = thirdPersonPlayer2.transform.rotation;
        thirdPersonPlayer2.SetActive(false);
        thirdPersonPlayer.SetActive(true);
    }

    /// <summary>
    /// Called by level triggers with the current level number; levelTasks counts how many steps of
    /// that level are done and is incremented after each step, so each trigger must fire in order.
    /// </summary>
    public void taskHandler(int taskNum)
    {
        // 1st level task handler
        if (taskNum == 1)
        {
            // Each branch compares levelTasks to a step number. A call when levelTasks is past the
            // last handled step changes nothing but still increments the counter.
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));

            }
            else if (levelTasks == 1)
            {
                StartCoroutine(initFadeToBlack(1));
                openSecondaryObjective(0);
            }
            else if (levelTasks == 2)
            {
                StartCoroutine(initFadeToBlack(1));
                // The model swap after 2 seconds lands during the fade. The complete dialog
                // follows 3 seconds later through level_complete_dailoug_delay.
                StartCoroutine(ChangeCivilianModel());
                hide_all_game_play_buttons();
                level_complete_dailoug_delay();
            }
            levelTasks++;
        }

        //2nd level task handler
        else if (taskNum == 2)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                openSecondaryObjective(2);
                playerCar.SetActive(true);
                playerCarEnter.SetActive(true);
            }
            else if (levelTasks == 1)
            {
                // Level 2's final step shows the result at once, unlike most levels, which go
                // through a delayed dialog or a cutscene.
                level_complete_dailoug();
                StartCoroutine(initFadeToBlack(1));
                hide_all_game_play_buttons();
            }
            levelTasks++;
        }

        // 3rd level task handler
        else if (taskNum == 3)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                openSecondaryObjective(9);
                playerCar.SetActive(true);
                playerCarEnter.SetActive(true);
            }
            else if (levelTasks == 1)
            {
                // Places the player on foot at playerCarEnter and switches from the vehicle camera
                // to the third-person camera.
                thirdPersonPlayer.transform.position = playerCarEnter.transform.position;
                thirdPersonPlayer.transform.rotation = playerCarEnter.transform.rotation;
                thirdPersonPlayer.SetActive(true);
                loadThirdPersonControls();
                thirdPersonPlayerCam.SetActive(true);
                vehicleCam.SetActive(false);
            }
            else if (levelTasks == 2)
            {
                StartCoroutine(initFadeToBlack(1));
                // cutscene_4 calls level_complete_dailoug itself when it ends, so no completion
                // call is made in this branch.
                StartCoroutine(cutscene_4());
                hide_all_game_play_buttons();
            }
            levelTasks++;
        }

        // 4th level task handler
        else if (taskNum == 4)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                openSecondaryObjective(3);
                playerCar.SetActive(true);
                playerCarEnter.SetActive(true);
            }
            else if (levelTasks == 1)
            {
            }
            else if (levelTasks == 2)
            {
                StartCoroutine(initFadeToBlack(1));
                StartCoroutine(cutscene_5());
                hide_all_game_play_buttons();
            }
            // Step 1 of level 4 has an empty branch, but the counter still advances, so the
            // trigger for step 2 must fire after a second call.
            levelTasks++;
        }

        // 5th level task handler
        else if (taskNum == 5)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                openSecondaryObjective(4);
                playerFireTruck.SetActive(true);
                playerTruckEnter.SetActive(true);
            }
            else if (levelTasks == 1)
            {
                // Clears shouldLoop on the detection script before the final cutscene plays.
                Protocol_Detection_Script.shouldLoop = false;
                StartCoroutine(initFadeToBlack(1));
                StartCoroutine(cutscene_8());
                hide_all_game_play_buttons();
            }
            levelTasks++;
        }

        // 6th level task handler
        else if (taskNum == 6)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                openSecondaryObjective(5);
                playerCar.SetActive(true);
                playerCarEnter.SetActive(true);
                // Brings back the city map that Awake may have hidden.
                CityMap.SetActive(true);
            }
            else if (levelTasks == 1)
            {
                StartCoroutine(initFadeToBlack(1));
                hide_all_game_play_buttons();
                level_complete_dailoug_delay();
            }
            levelTasks++;
        }

        // 7th level task handler
        else if (taskNum == 7)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                openSecondaryObjective(6);
                playerCar.SetActive(true);
                playerCarEnter.SetActive(true);
            }
            else if (levelTasks == 1)
            {
                StartCoroutine(initFadeToBlack(1));
                // Hides the car and the third-person camera so cutscene_10 has the view.
                // cutscene_10 also calls level_complete_dailoug_delay; the shared guard lets only
                // the first call that arrives show the dialog.
                playerCar.SetActive(false);
                thirdPersonPlayerCam.SetActive(false);
                StartCoroutine(cutscene_10());
                hide_all_game_play_buttons();
                level_complete_dailoug_delay();
                
            }
            levelTasks++;
        }

        // 8th level task handler
        else if (taskNum == 8)
        {
            if (levelTasks == 0)
            {
                // Level 8 has a single handled step. cutscene8_2 shows the complete dialog itself.
                StartCoroutine(cutscene8_2());
            }
            levelTasks++;
        }

        // 9th level task handler
        else if (taskNum == 9)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                // The fade starts now, and the eye scanner appears 1 second later through
                // EyeScannerCoroutine.
                StartCoroutine(EyeScannerCoroutine());
            }
            else if (levelTasks == 1)
            {
                openSecondaryObjective(4);

            }
            else if (levelTasks == 2)
            {
                thirdPersonPlayer.transform.position = playerCarEnter.transform.position;
                thirdPersonPlayer.transform.rotation = playerCarEnter.transform.rotation;
                thirdPersonPlayer.SetActive(true);
                loadThirdPersonControls();
                thirdPersonPlayerCam.SetActive(true);
                vehicleCam.SetActive(false);
            }
            else if (levelTasks == 3)
            {
               
                // The final step of level 9 completes at once, with no fade.
                hide_all_game_play_buttons();
                level_complete_dailoug();


            }
            levelTasks++;
        }


        // 10th level task handler
        else if (taskNum == 10)
        {
            if (levelTasks == 0)
            {

                // The first step of level 10 has no fade; it opens the objective and spawns
                // mThief.
                openSecondaryObjective(8);
                mThief.SetActive(true);
            }
            else if (levelTasks == 1)
            {
                hide_all_game_play_buttons();
                // The timer display is hidden before the closing cutscene, which ends in the
                // delayed complete dialog.
                timerBg.SetActive(false);
                StartCoroutine(cutscene10_2());
            }
            levelTasks++;
        }

        // 11th level task handler
        else if (taskNum == 11)
        {
            if (levelTasks == 0)
            {
                // Level 11 handles only its first step, and that step starts the quiz objective
                // sequence.
                StartCoroutine(Quiz_CoRoutine());
            }
            levelTasks++;
        }

        // 12th level task handler
        else if (taskNum == 12)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                playerCar.SetActive(true);
                playerCarEnter.SetActive(true);
            }
            else if (levelTasks == 1)
            {
                StartCoroutine(initFadeToBlack(1));
                openSecondaryObjective(11);
            }
            else if (levelTasks == 2)
            {

                // fadeToBlack is switched on and left on. The complete dialog appears 3 seconds
                // later through level_complete_dailoug_delay.
                fadeToBlack.SetActive(true);
                hide_all_game_play_buttons();
                level_complete_dailoug_delay();
                fadeToBlack.SetActive(true);
                playerCar.SetActive(false);
                thirdPersonPlayerCam.SetActive(false);
            }
            levelTasks++;
        }

    }

    /// <summary>
    /// Starts a fade and, 1 second later, a fade-out call. The objective at secObjective[10] then
    /// opens 1 second into the sequence.
    /// </summary>
    IEnumerator Quiz_CoRoutine() {

        StartCoroutine(initFadeToBlack(1f));
        yield return new WaitForSeconds(1f);
        StartCoroutine(initFadeToBlack(-1f));
        openSecondaryObjective(10);

    }

    /// <summary>
    /// Timeline for level 1: shot child 0 for 5 seconds, then child 1 from about 7 seconds. Around
    /// 10 seconds, thirdPersonPlayer2 and its camera take over, and the root object is turned off.
    /// </summary>
    IEnumerator cutscene_1()
    {
        Cutscene_level_1[0].SetActive(true);
        Cutscene_level_1[0].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(5f);
        StartCoroutine(initFadeToBlack(1));
        yield return new WaitForSeconds(2f);
        StartCoroutine(initFadeToBlack(1));
        Cutscene_level_1[0].gameObject.transform.GetChild(1).gameObject.SetActive(true);
        Cutscene_level_1[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        StartCoroutine(initFadeToBlack(1));
        yield return new WaitForSeconds(1f);
        Cutscene_level_1[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
        thirdPersonPlayer2.SetActive(true);
        loadThirdPersonControls();
        thirdPersonPlayer2Cam.SetActive(true);


        Cutscene_level_1[0].SetActive(false);
    }

    // level 2, cutscene 0
    IEnumerator cutscene_2()
    {
        // Shot child 0 plays for 1.5 seconds, then child 1 for 4 seconds, each followed by a
        // 1-second black cover. thirdPersonPlayer takes over about 8.5 seconds after the start.
        Cutscene_level_1[1].SetActive(true);
        Cutscene_level_1[1].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
        Cutscene_level_1[1].gameObject.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[1].gameObject.transform.GetChild(1).gameObject.SetActive(false);

        thirdPersonPlayer.SetActive(true);
        loadThirdPersonControls();
        thirdPersonPlayerCam.SetActive(true);
        Cutscene_level_1[1].SetActive(false);

    }

    /// <summary>
    /// Used by level 3. One 3-second shot, a 1-second black cover, a 1-second pause, and then
    /// third-person control.
    /// </summary>
    IEnumerator cutscene_3()
    {
        Cutscene_level_1[2].SetActive(true);
        Cutscene_level_1[2].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);

        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);

        thirdPersonPlayer.SetActive(true);
        loadThirdPersonControls();
        thirdPersonPlayerCam.SetActive(true);
        Cutscene_level_1[2].SetActive(false);
    }

    /// <summary>
    /// Runs as level 3's final step and ends by calling level_complete_dailoug directly, about 7
    /// seconds after it starts.
    /// </summary>
    IEnumerator cutscene_4()
    {
        Cutscene_level_1[3].SetActive(true);
        Cutscene_level_1[3].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(5f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[3].gameObject.transform.GetChild(0).gameObject.SetActive(false);

        yield return new WaitForSeconds(1f);
        level_complete_dailoug();
        Cutscene_level_1[3].SetActive(false);
    }

    /// <summary>
    /// Used as level 4's opening. It plays for about 10 seconds before control returns, and
    /// taskHandler starts it again for level 4's final step.
    /// </summary>
    IEnumerator cutscene_5()
    {
        Cutscene_level_1[4].SetActive(true);
        Cutscene_level_1[4].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(8f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[4].gameObject.transform.GetChild(0).gameObject.SetActive(false);

        yield return new WaitForSeconds(1f);
        Cutscene_level_1[4].SetActive(false);

        thirdPersonPlayer.SetActive(true);
        loadThirdPersonControls();
        thirdPersonPlayerCam.SetActive(true);
    }

    /// <summary>
    /// Used by level 5 as its opening and uses slot [6]. Control returns after about 7 seconds.
    /// </summary>
    IEnumerator cutscene_7()
    {
        Cutscene_level_1[6].SetActive(true);
        Cutscene_level_1[6].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(5f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[6].gameObject.transform.GetChild(0).gameObject.SetActive(false);

        yield return new WaitForSeconds(1f);
        Cutscene_level_1[6].SetActive(false);

        thirdPersonPlayer.SetActive(true);
        loadThirdPersonControls();
        thirdPersonPlayerCam.SetActive(true);

    }

    /// <summary>
    /// Level 5's final cutscene. The complete dialog is queued with a 3-second delay while
    /// fadeToBlack is switched back on, and the slot is turned off 1 second later.
    /// </summary>
    IEnumerator cutscene_8()
    {

        Cutscene_level_1[7].SetActive(true);
        Cutscene_level_1[7].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        level_complete_dailoug_delay();
        fadeToBlack.SetActive(true);
        Cutscene_level_1[7].gameObject.transform.GetChild(0).gameObject.SetActive(false);

        
        yield return new WaitForSeconds(1f);
        Cutscene_level_1[7].SetActive(false);
    }

    /// <summary>
    /// Level 7's opening and the longest shot, 12 seconds. It is followed by 2 seconds of
    /// transition before third-person control.
    /// </summary>
    IEnumerator cutscene_9()
    {
        Cutscene_level_1[8].SetActive(true);
        Cutscene_level_1[8].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(12f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[8].gameObject.transform.GetChild(0).gameObject.SetActive(false);

        yield return new WaitForSeconds(1f);
        Cutscene_level_1[8].SetActive(false);
        thirdPersonPlayer.SetActive(true);

        loadThirdPersonControls();
        thirdPersonPlayerCam.SetActive(true);
    }

    /// <summary>
    /// Level 7's final cutscene, following the same pattern as cutscene_8 with a 6-second shot.
    /// </summary>
    IEnumerator cutscene_10()
    {
        Cutscene_level_1[9].SetActive(true);
        Cutscene_level_1[9].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(6f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        level_complete_dailoug_delay();
        fadeToBlack.SetActive(true);
        Cutscene_level_1[9].gameObject.transform.GetChild(0).gameObject.SetActive(false);

        yield return new WaitForSeconds(1f);
        Cutscene_level_1[9].SetActive(false);
    }

    /// <summary>
    /// Level 8's opening. After the shot it restores CityMap and also turns on child 8 of
    /// thirdPersonPlayer, so the player hierarchy must have at least nine children.
    /// </summary>
    IEnumerator cutscene8_1()
    {
        Cutscene_level_1[10].SetActive(true);
        Cutscene_level_1[10].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(8f);
        Debug.Log("coming");
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[10].gameObject.transform.GetChild(0).gameObject.SetActive(false);
      
        Cutscene_level_1[10].SetActive(false);
        CityMap.SetActive(true);
        thirdPersonPlayer.SetActive(true);
        thirdPersonPlayer.transform.GetChild(8).gameObject.SetActive(true);
        loadThirdPersonControls();
        thirdPersonPlayerCam.SetActive(true);
    }

    /// <summary>
    /// Shows the complete dialog 4 seconds in, then fades to black and turns the slot off 2 seconds
    /// later. Time scale is nearly frozen 1 second after the dialog, so that last wait takes far
    /// longer in real time.
    /// </summary>
    IEnumerator cutscene8_2()
    {
        Cutscene_level_1[11].SetActive(true);
        Cutscene_level_1[11].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        level_complete_dailoug();


        yield return new WaitForSeconds(2f);
        fadeToBlack.SetActive(true);
        Cutscene_level_1[11].gameObject.transform.GetChild(0).gameObject.SetActive(false);

        Cutscene_level_1[11].SetActive(false);
    }

    /// <summary>
    /// Level 9's opening. Control goes to thirdPersonPlayer2, but the camera turned on is
    /// thirdPersonPlayerCam rather than thirdPersonPlayer2Cam.
    /// </summary>
    IEnumerator cutscene9_1()
    {
        Cutscene_level_1[12].SetActive(true);
        Cutscene_level_1[12].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[12].SetActive(false);
        thirdPersonPlayer2.SetActive(true);

        loadThirdPersonControls();
        thirdPersonPlayerCam.SetActive(true);
    }

    /// <summary>
    /// Level 10's opening. It restores CityMap and gives control to thirdPersonPlayer after about
    /// 4.6 seconds.
    /// </summary>
    IEnumerator cutscene10_1()
    {
        Cutscene_level_1[13].SetActive(true);
        Cutscene_level_1[13].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.6f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        yield return new WaitForSeconds(2f);
        CityMap.SetActive(true);
        Cutscene_level_1[13].SetActive(false);

        thirdPersonPlayer.SetActive(true);
        loadThirdPersonControls();
        thirdPersonPlayerCam.SetActive(true);
    }


    /// <summary>
    /// Level 10's ending. It activates slot [14] and its first child but does not turn them off,
    /// and it finishes with the screen black and the delayed complete dialog.
    /// </summary>
    IEnumerator cutscene10_2()
    {
       
        
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[14].SetActive(true);
        Cutscene_level_1[14].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        yield return new WaitForSeconds(2f);
        fadeToBlack.SetActive(true);
        level_complete_dailoug_delay();
    }

    /// <summary>
    /// Level 11's opening, with control going to thirdPersonPlayer2 after about 3 seconds.
    /// </summary>
    IEnumerator cutscene11_1()
    {
        Cutscene_level_1[15].SetActive(true);
        Cutscene_level_1[15].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        thirdPersonPlayer2.SetActive(true);

        thirdPersonPlayerCam.SetActive(true);
        Cutscene_level_1[15].SetActive(false);
        loadThirdPersonControls();
    }

    /// <summary>
    /// Level 12's opening, slot [16], with the same timing as cutscene_3.
    /// </summary>
    IEnumerator OpeningCutSceneKidstoHome()
    {
        Cutscene_level_1[16].SetActive(true);
        Cutscene_level_1[16].gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        fadeToBlack.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadeToBlack.SetActive(false);
        Cutscene_level_1[16].gameObject.transform.GetChild(0).gameObject.SetActive(false);

        yield return new WaitForSeconds(1f);
        Cutscene_level_1[16].SetActive(false);

        thirdPersonPlayer.SetActive(true);
        loadThirdPersonControls();
        thirdPersonPlayerCam.SetActive(true);
    }

    /// <summary>
    /// Turns on the last child of the current level object, which by the layout this class assumes
    /// is the level-complete trigger.
    /// </summary>
    public void enableLevelCompleteTrigger()
    {
        totalLevels[selectedLevel_Prefs].transform.GetChild(totalLevels[selectedLevel_Prefs].transform.childCount - 1).gameObject.SetActive(true);
    }


    /// <summary>
    /// Changes mainTexture on the referenced Material, so every renderer that shares that material
    /// changes too, not only this player.
    /// </summary>
    public void civilClothesHandler()
    {
        civilClothes.SetActive(true);
        fireFighterClothes.SetActive(false);
        pantsMaterial.mainTexture = civilClothes_tex;
    }
    public void fireFighterClothesHandler()
    {
        civilClothes.SetActive(false);
        fireFighterClothes.SetActive(true);
        pantsMaterial.mainTexture = firefighterClothes_tex;
    }

    /// <summary>
    /// Each of these three coroutines shows ActionButton 1 second after it starts. Callers must run
    /// them with StartCoroutine, and they are subject to time scale.
    /// </summary>
    public IEnumerator ActionButtonTokenOn()
    {
        yield return new WaitForSeconds(1f);
        ActionButton.SetActive(true);
    }
    public IEnumerator ActionButtonBillOn()
    {
        yield return new WaitForSeconds(1f);
        ActionButton.SetActive(true);
    }
    public IEnumerator ActionButtonAtmOn()
    {
        yield return new WaitForSeconds(1f);
        ActionButton.SetActive(true);
    }

    /// <summary>
    /// A value of 1 shows the cover, waits 2 seconds, then starts the -1 branch. The -1 branch sets
    /// the Animator bool and hides the cover 2 seconds later, about 4 seconds in total. Any other
    /// value does nothing.
    /// </summary>
    public IEnumerator initFadeToBlack(float animSpeed)
    {
        if (animSpeed == 1f)
        {
            fadeToBlack.SetActive(true);
            yield return new WaitForSeconds(2);
            StartCoroutine(initFadeToBlack(-1));
        }
        else if (animSpeed == -1f)
        {
            fadeToBlack.GetComponent<Animator>().SetBool("fadeToBlack", true);
            yield return new WaitForSeconds(2);
            fadeToBlack.SetActive(false);

        }

    }
    /// <summary>
    /// Freezes joystick input and hides gp_3, but leaves gp_1 and gp_2 as they are.
    /// </summary>
    public void hideAllControls()
    {
        joystick.stopMovement = true;
        gp_3.SetActive(false);
    }
    /// <summary>
    /// Movement is re-enabled only while thirdPersonControl is assigned, using Unity's object null
    /// check. gp_3 is shown in either case.
    /// </summary>
    public void showAllControls()
    {
        if (thirdPersonControl)
        {
            joystick.stopMovement = false;
        }
        
        gp_3.SetActive(true);
    }
    /// <summary>
    /// Swaps the third-person UI for the vehicle UI and locks joystick movement while driving.
    /// </summary>
    public void loadCarControls()
    {
        joystick.stopMovement = true;
        vehicleControls.SetActive(true);
        thirdPersonControl.SetActive(false);
    }
    public void loadThirdPersonControls()
    {
        joystick.stopMovement = false;
        vehicleControls.SetActive(false);
        thirdPersonControl.SetActive(true);
    }

    /// <summary>
    /// The objective dialog appears only after the 2-second loading screen. Every later step waits
    /// on the player pressing OK there.
    /// </summary>
    IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        loadingScreenObject.SetActive(false);
        initializeObjective_Text();
    }

    /// <summary>
    /// Uses a one-based offset, so level 1 reads objectiveText[0] and level 12 reads
    /// objectiveText[11].
    /// </summary>
    void initializeObjective_Text()
    {
        objective_text(objectiveText[selectedLevel_Prefs-1]);
        objective_dailoug.SetActive(true);
    }

    /// <summary>
    /// Escape is also the key Unity reports for the Android back button, so it opens the pause flow
    /// on every press.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pause_game_play();
        }

        if (level_complete_test)
        {
            level_complete_test = false;
            level_complete_dailoug();
        }
        if (level_fail_test)
        {
            level_fail_test = false;
            level_fail_dailoug();
        }
        // LookAt runs every frame while spraying, so the hose keeps aiming even as the player
        // moves.
        if (sprayingWater)
        {
            hoseInHand_Person.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
        }
    }

    /// <summary>
    /// Logs the event and opens the store URL returned by the ads SDK instance.
    /// </summary>
    public void rateUSButton()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        ConsoliGSSUtills.log("User Rated from Gameplay");
        //open the appstore Raae us with the url
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }

    /// <summary>
    /// Hides gp_1, gp_2 and gp_3 together.
    /// </summary>
    public void hide_all_game_play_buttons()
    {
        gp_1.SetActive(false);
        gp_2.SetActive(false);
        gp_3.SetActive(false);
    }
    public void show_all_game_play_buttons()
    {
        gp_1.SetActive(true);
        gp_2.SetActive(true);
        gp_3.SetActive(true);
    }

    /// <summary>
    /// Depends on the dialog hierarchy described on objective_dailoug; a missing child or Text
    /// throws here.
    /// </summary>
    void objective_text(string text)
    {
        objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = text;
    }

    /// <summary>
    /// Reads secObjective[index] directly, so the index must be within that array.
    /// </summary>
    void objective_textSec( int index)
    {
        secObjective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = secObjective[index];
    }
    /// <summary>
    /// The popup appears after a 2-second delay that uses scaled time.
    /// </summary>
    public void SecObjecPopup()
    {
        StartCoroutine(delayedPopUp());
    }
    /// <summary>
    /// Reads the current entry from the level's SecondaryObjective_Assign and advances indexNum
    /// without passing the last entry. Example: with 3 objectives, successive calls show entries 0,
    /// 1, 2, 2, 2.
    /// </summary>
    IEnumerator delayedPopUp()
    {
        yield return new WaitForSeconds(2);
        secObjective_dailoug.SetActive(true);
        secObjective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = totalLevels[selectedLevel_Prefs].GetComponent<SecondaryObjective_Assign>().objectives[totalLevels[selectedLevel_Prefs].GetComponent<SecondaryObjective_Assign>().indexNum];
        if (totalLevels[selectedLevel_Prefs].GetComponent<SecondaryObjective_Assign>().indexNum < totalLevels[selectedLevel_Prefs].GetComponent<SecondaryObjective_Assign>().objectives.Length - 1)
            totalLevels[selectedLevel_Prefs].GetComponent<SecondaryObjective_Assign>().indexNum++;
    }
    /// <summary>
    /// Shows the dialog immediately with a fixed secObjective entry, unlike SecObjecPopup, which
    /// reads the level component.
    /// </summary>
    public void openSecondaryObjective(int index)
    {
        secObjective_dailoug.SetActive(true);
        objective_textSec(index);
    }

    /// <summary>
    /// Chooses the opening cutscene by level. Level 6 has no case because loadNextLevel already
    /// gave it control. Tempcamera is switched off first so the cutscene cameras take over.
    /// </summary>
    public void Ok_dailoug_pressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        objective_dailoug.SetActive(false);
        Tempcamera.SetActive(false);
        if (selectedLevel_Prefs == 1)
        {
            StartCoroutine(cutscene_1());
        }
        if (selectedLevel_Prefs == 11)
        {
            StartCoroutine(cutscene11_1());
        }
        if (selectedLevel_Prefs == 2)
        {
            StartCoroutine(cutscene_2());
        }
        if (selectedLevel_Prefs == 10)
        {
            StartCoroutine(cutscene10_1());
        }
        if (selectedLevel_Prefs == 3)
        {
            StartCoroutine(cutscene_3());
        }
        if (selectedLevel_Prefs == 9)
        {
            StartCoroutine(cutscene9_1());
        }
        if (selectedLevel_Prefs == 7)
        {
            StartCoroutine(cutscene_9());
        }
        if (selectedLevel_Prefs == 8)
        {
            StartCoroutine(cutscene8_1());
        }
        if (selectedLevel_Prefs == 4)
        {
            StartCoroutine(cutscene_5());
        }
        if (selectedLevel_Prefs == 5)
        {
            StartCoroutine(cutscene_7());
        }
        if (selectedLevel_Prefs == 12)
        {
            StartCoroutine(OpeningCutSceneKidstoHome());
        }
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        // The gameplay buttons reappear 2 seconds later, whatever the cutscene is doing.
        StartCoroutine(disable_game_play_buttons_on_start(2.0f));
    }

    /// <summary>
    /// Runs when a secondary objective is dismissed. It unlocks and shows the joystick, then sets
    /// up that level's timer and vehicles.
    /// </summary>
    public void Ok_dailoug_pressedSec()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        secObjective_dailoug.SetActive(false);
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        gsh.joystick.stopMovement = false;
        gsh.joystick.transform.parent.gameObject.SetActive(true);
        // TimerVal is set before timerBg is activated, so the TimeScript starts from the level's
        // value. Example: level 4 gets 300.
        if (selectedLevel_Prefs== 2)
        {
            playerFireTruck.SetActive(true);
            playerTruckEnter.SetActive(true);
            timerBg.GetComponent<TimeScript>().TimerVal = 155f;
            timerBg.SetActive(true);
        }
        if (selectedLevel_Prefs == 3)
        {
            playerCar.SetActive(true);
            playerCarEnter.SetActive(true);
            timerBg.GetComponent<TimeScript>().TimerVal = 200f;
            timerBg.SetActive(true);
        }
        if (selectedLevel_Prefs == 4)
        {
            timerBg.GetComponent<TimeScript>().TimerVal = 300f;
            timerBg.SetActive(true);
        }
        if (selectedLevel_Prefs == 5)
        {
            timerBg.GetComponent<TimeScript>().TimerVal = 300f;
            timerBg.SetActive(true);
        }
        if (selectedLevel_Prefs == 6)
        {
            timerBg.GetComponent<TimeScript>().TimerVal = 400f;
            timerBg.SetActive(true);
        }
        if (selectedLevel_Prefs == 7)
        {
            timerBg.GetComponent<TimeScript>().TimerVal = 300f;
            timerBg.SetActive(true);
        }
        if (selectedLevel_Prefs == 8)
        {
            playerCar.SetActive(true);
            playerCarEnter.SetActive(true);
            timerBg.GetComponent<TimeScript>().TimerVal = 200f;
            timerBg.SetActive(true);
            
        }

        if (selectedLevel_Prefs == 9)
        {
            playerCar.SetActive(true);
            playerCarEnter.SetActive(true);
            timerBg.GetComponent<TimeScript>().TimerVal = 150f;
            timerBg.SetActive(true);
        }
        // Level 10 matches this block and the later one, which runs afterward, so the timer ends
        // at 150 rather than 30.
        if (selectedLevel_Prefs == 10)
        {
            playerCar.SetActive(true);
            playerCarEnter.SetActive(true);
            timerBg.GetComponent<TimeScript>().TimerVal = 30f;
            timerBg.SetActive(true);
        }
        // Level 11 sets no timer and shows the quiz canvas behind a fade instead.
        if (selectedLevel_Prefs == 11)
        {
            StartCoroutine(initFadeToBlack(1f));
            mQuizCanvas.SetActive(true);
        }
        if (selectedLevel_Prefs == 10)
        {
            playerCar.SetActive(true);
            playerCarEnter.SetActive(true);
            timerBg.GetComponent<TimeScript>().TimerVal = 150f;
            timerBg.SetActive(true);
        }
        if (selectedLevel_Prefs == 12)
        {
            playerCar.SetActive(true);
            playerCarEnter.SetActive(true);
            timerBg.GetComponent<TimeScript>().TimerVal = 250f;
            timerBg.SetActive(true);
        }
    }

    /// <summary>
    /// Waits the given number of seconds, in scaled time, and then shows all gameplay buttons.
    /// </summary>
    IEnumerator disable_game_play_buttons_on_start( float disable_time)
    {
        yield return new WaitForSeconds(disable_time); // delay before firing up the code written below
        show_all_game_play_buttons();
    }

    /// <summary>
    /// Buttons are hidden only while thirdPersonPlayer is inactive, for example while driving;
    /// resume_game_play shows them again under the same condition.
    /// </summary>
    public void pause_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Stop();
        }
        if (!thirdPersonPlayer.activeInHierarchy)
            hide_all_game_play_buttons();

        StartCoroutine(delayedTimeScaler_Pause());
        pause_dailoug.SetActive(true);
    }

    /// <summary>
    /// Every pause makes an ad call after 0.5 seconds, while time still runs at normal speed.
    /// </summary>
    IEnumerator delayedTimeScaler_Pause()
    {

        yield return new WaitForSeconds(0.5f);
        Debug.Log("Interstitial Call Sent Now Show Ad = Pause Interstitial");
        ConsoliGSSUtills.showAd(3);

        // Pauses with a tiny positive scale rather than 0, after the ad call above, 0.5 s after the
        // pause dialog opens; a resume within that time has closed the dialog and leaves it at 1.
        if (pause_dailoug.activeSelf)
            Time.timeScale = 1e-07f;
    }

    /// <summary>
    /// Restores normal time at once, which also cancels a pending slowdown because
    /// delayedTimeScaler_Pause checks that the dialog is still open.
    /// </summary>
    public void resume_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }
        if (!thirdPersonPlayer.activeInHierarchy)
            show_all_game_play_buttons();
        Time.timeScale = 1;
        pause_dailoug.SetActive(false);
    }


    /// <summary>
    /// Resets time scale before reloading the same build index, so the new scene does not start
    /// nearly frozen.
    /// </summary>
    public void restart_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    /// <summary>
    /// Returns to build index 1 with time scale restored.
    /// </summary>
    public void home()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }
    //once rate is not needed
    public void not_now_rate()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        // Hides the rating prompt and activates the complete dialog, which level_complete_dailoug
        // has already turned on.
        rate_us_dialoug.SetActive(false);
        level_complete.SetActive(true);
    }


    // fail dialoug
    public void level_fail_dailoug()
    {
        // Only the first result call does anything. The level object is hidden and the audio
        // listener is turned off before the delayed slowdown and ad.
        if (!level_complete_or_fail_event)
        {
            ConsoliGSSUtills.logScreen("User Failed LevelNo : " + selectedLevel_Prefs);
            level_complete_or_fail_event = true;
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gp_Sound_Stop();
                SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelFail);
            }
            Handheld.Vibrate();
            level_fail.SetActive(true);
            totalLevels[selectedLevel_Prefs].SetActive(false);

            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
            }

            // Time freezes 1 second after the dialog appears, and the ad call follows.
            StartCoroutine(delayedTimeScaler_CompleteFail());
        }


    }

    /// <summary>
    /// Completion arrives 3 seconds later. A failure in that time takes the shared guard, and the
    /// completion is then ignored.
    /// </summary>
    public void level_complete_dailoug_delay()
    {
        StartCoroutine(level_comp_call());
    }

    IEnumerator level_comp_call()
    {
        yield return new WaitForSeconds(3f);
        level_complete_dailoug();
    }

    // level completed dailoug
    public void level_complete_dailoug()
    {
        // Uses the same guard as the fail path, so at most one result dialog appears per scene
        // load.
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;
            ConsoliGSSUtills.logScreen("User Completed LevelNo : " + selectedLevel_Prefs);

            // The next level unlocks only when the played level is the highest unlocked one.
            // Example: unlockLevel 4 and level 4 won gives 5; replaying level 2 leaves it at 4.
            if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
            {
                PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
                unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
            }
            Handheld.Vibrate();
                Debug.Log("Inlevdialog");
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gp_Sound_Stop();
                SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelComplete);
            }
            // The rating prompt appears once, after level 3, and shows alongside the complete
            // dialog.
            if (PlayerPrefs.GetInt("Selected_level", 1) == 3 && PlayerPrefs.GetInt("rateDialoug_show") != 1)
            {
                PlayerPrefs.SetInt("rateDialoug_show", 1);
                rate_us_dialoug.SetActive(true);
            }
            level_complete.SetActive(true);
            
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
            }
            // Hiding the level object stops its triggers and actors while the result dialog is
            // open.
            totalLevels[selectedLevel_Prefs].SetActive(false);

            StartCoroutine(delayedTimeScaler_CompleteFail());
        }
    }

    /// <summary>
    /// The 1-second wait uses scaled time, so a pause beforehand that dropped the time scale would
    /// stretch it.
    /// </summary>
    IEnumerator delayedTimeScaler_CompleteFail()
    {

            yield return new WaitForSeconds(1f);
        Time.timeScale = 1e-07f;
        showAds();
    }

    /// <summary>
    /// Leaves time scale as delayedTimeScaler_CompleteFail set it; the next scene is expected to
    /// reset it, as Awake here does. Both PlayerPrefs values are written before the load.
    /// </summary>
    public void next_button_pressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.Stop_levelFail_Or_CompleteSound();
        }
        PlayerPrefs.SetString("Coming_From_GP", "Yes");
        PlayerPrefs.SetInt("ChartBoastPart", 0);
        SceneManager.LoadScene(1);
    }


    /// <summary>
    /// A value of 1 enables this object's AudioSource and shows the off button; 0 does the reverse.
    /// Any other value changes nothing, and an AudioSource must be on the same GameObject.
    /// </summary>
    public void PlaySirenSound(int value)
    {
        if (value == 1)
        {
            GetComponent<AudioSource>().enabled = true;
            mSirenOn.SetActive(false);
            mSirenOff.SetActive(true);
        }
        if (value == 0)
        {
            GetComponent<AudioSource>().enabled = false;
            mSirenOn.SetActive(true);
            mSirenOff.SetActive(false);

        }
    }


    /// <summary>
    /// Sets the ChartBoastPart pref back to 1 before the ad call, after next_button_pressed may
    /// have cleared it.
    /// </summary>
    void showAds()
    {

        if (!displayAdsOnce)
        {
            displayAdsOnce = true;
            PlayerPrefs.SetInt("ChartBoastPart", 1);
            Debug.Log("Interstitial Call Sent Now Show Ad = Gameplay(Fail/Complete) Interstitial");
            ConsoliGSSUtills.showAd(2);
        }
    }

    /// <summary>
    /// Toggles mBreakfast. When it was visible, hiding it opens objective 1; otherwise it is shown,
    /// removed from the stove, the crouch button is hidden and objective 7 opens.
    /// </summary>
    public void BreakfastHandler()
    {
        Debug.Log("I am Clicked");
        if (mBreakfast.activeSelf)
        {
            mBreakfast.SetActive(false);
            openSecondaryObjective(1);
        }
        else if (!mBreakfast.activeSelf)
        {
            mBreakfast.SetActive(true);
            mBreakFastOnStove.SetActive(false);
            openSecondaryObjective(7);
            mCrouchBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Called from level 9's first step, so the scanner appears 1 second into that step's fade.
    /// </summary>
    IEnumerator EyeScannerCoroutine()
    {
        yield return new WaitForSeconds(1f);
        EyeScanner.SetActive(true);
    }
}
