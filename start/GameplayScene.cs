// The gameplay scene as its scene file would hold it: every object that the handler's code
// touches, named after its field, in the hierarchy that the handler walks, and inactive what the
// scene shows only later. Models, cameras and art are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class GameplayScene
{
    /// <summary>
    /// Number of levels with objective texts: objectiveText and secObjective get 12 entries
    /// (indices 0 to 11), while the level loop below builds 13 level objects, numbered 0 to 12.
    /// </summary>
    const int levelCount = 12;

    public static void Build()
    {
        GameObject root = new GameObject("Gameplay_Script_Handler");
        // The siren is the root's only AudioSource and starts disabled, so the handler finds it
        // with GetComponent, and PlaySirenSound turns it on by enabling the component.
        AudioSource siren = root.AddComponent<AudioSource>();
        siren.clip = new AudioClip("siren");
        siren.enabled = false;
        // Every field set below is in place before the handler's Awake and Start, because the
        // frame that loads this scene calls them only after Build returns.
        Gameplay_Script_Handler h = root.AddComponent<Gameplay_Script_Handler>();

        h.objective_dailoug = Dialog("objective_dailoug");
        h.secObjective_dailoug = Dialog("secObjective_dailoug");
        h.objectiveText = new string[levelCount];
        h.secObjective = new string[levelCount];
        for (int i = 0; i < levelCount; i++)
        {
            // Text i belongs to level i + 1: objectiveText[4] reads "Level 5: ...", while
            // secObjective[4] is labelled 4.
            h.objectiveText[i] = "Level " + (i + 1) + ": reach the marked place before time runs out.";
            h.secObjective[i] = "Secondary objective " + i + ": go to the next marker.";
        }
        h.gp_1 = Make("gp_1", false);
        h.gp_2 = Make("gp_2", false);
        h.gp_3 = Make("gp_3", false);
        h.loadingScreenObject = Make("loadingScreenObject", false);
        h.pause_dailoug = Make("pause_dailoug", false);
        h.level_fail = Make("level_fail", false);
        h.level_complete = Make("level_complete", false);
        h.rate_us_dialoug = Make("rate_us_dialoug", false);
        h.ActionButton = Make("ActionButton", false);
        h.CityMap = Make("CityMap", true);
        h.EyeScanner = Make("EyeScanner", false);
        h.fadeToBlack = Make("fadeToBlack", false);
        h.fadeToBlack.AddComponent<Animator>();
        h.vehicleControls = Make("vehicleControls", false);
        h.thirdPersonControl = Make("thirdPersonControl", false);
        // The field holds the InvectorJoystick component, not its object, and that object sits
        // under an active parent, so it is active in the hierarchy.
        h.joystick = Make("joystick", true, Make("joystick parent", true)).AddComponent<InvectorJoystick>();
        h.thirdPersonPlayerCam = Make("thirdPersonPlayerCam", false);
        h.vehicleCam = Make("vehicleCam", false);
        h.thirdPersonPlayer2 = Make("thirdPersonPlayer2", false);
        h.thirdPersonPlayer2Cam = Make("thirdPersonPlayer2Cam", false);
        h.playerCar = Make("playerCar", false);
        h.playerFireTruck = Make("playerFireTruck", false);
        h.playerCarEnter = Make("playerCarEnter", false);
        h.playerTruckEnter = Make("playerTruckEnter", false);
        h.timerBg = Make("timerBg", false);
        // Text is added before TimeScript so that its GetComponent<Text>() finds one; timerBg
        // starts hidden, so the countdown does not run until the handler shows it.
        h.timerBg.AddComponent<Text>();
        h.timerBg.AddComponent<TimeScript>();
        h.mSirenOff = Make("mSirenOff", false);
        h.mSirenOn = Make("mSirenOn", true);
        h.Protocol_Detection_Script = Make("Protocol", true).AddComponent<Protocol_Detection_Script>();
        h.Tempcamera = Make("Tempcamera", true);
        h.mBreakfast = Make("mBreakfast", true);
        h.mCrouchBtn = Make("mCrouchBtn", true);
        h.mBreakFastOnStove = Make("mBreakFastOnStove", true);
        h.mThief = Make("mThief", false);
        h.mQuizCanvas = Make("mQuizCanvas", false);

        // The player: clothes and hose first, child 8 shown only in level 8.
        h.thirdPersonPlayer = Make("thirdPersonPlayer", false);
        h.civilClothes = Make("civilClothes", true, h.thirdPersonPlayer);
        h.fireFighterClothes = Make("fireFighterClothes", false, h.thirdPersonPlayer);
        h.hoseInHand_Person = Make("hoseInHand_Person", true, h.thirdPersonPlayer);
        // Children 3 to 8 follow the clothes and the hose, six in all, so the player has 9
        // children; i < 8 leaves only child 8 hidden.
        for (int i = 3; i < 9; i++)
        {
            Make("thirdPersonPlayer part " + i, i < 8, h.thirdPersonPlayer);
        }
        h.civilClothes_tex = new Texture("civilClothes_tex");
        h.firefighterClothes_tex = new Texture("firefighterClothes_tex");
        h.pantsMaterial = new Material("pantsMaterial");
        // The pants start on the civil texture, matching civilClothes shown and fireFighterClothes
        // hidden.
        h.pantsMaterial.mainTexture = h.civilClothes_tex;

        // Child i of totalLevels_Parent is level i (0 is never played): vehicle spawn, player
        // spawn, its fire, and last the complete trigger, inactive until enabled.
        h.totalLevels_Parent = Make("totalLevels_Parent", true);
        h.fireInLevels = new GameObject[levelCount + 1];
        for (int i = 0; i <= levelCount; i++)
        {
            GameObject level = Make("level " + i, false, h.totalLevels_Parent);
            // Level i lies at x = 100·i: for level 5 the vehicle spawn is at (500, 0, 0), the
            // player spawn at (500, 0, 10) and the fire at (550, 0, 10).
            Make("level " + i + " vehicle spawn", true, level).transform.position = new Vector3(100 * i, 0, 0);
            Make("level " + i + " player spawn", true, level).transform.position = new Vector3(100 * i, 0, 10);
            h.fireInLevels[i] = Make("level " + i + " fire", true, level);
            h.fireInLevels[i].transform.position = new Vector3(100 * i + 50, 0, 10);
            Make("level " + i + " complete trigger", false, level);
            // Even levels get 2 secondary objectives and odd ones 3: level 4 has 2, level 5 has 3.
            int count = 2 + i % 2;
            string[] objectives = new string[count];
            for (int k = 0; k < count; k++)
            {
                objectives[k] = "Level " + i + " objective " + (k + 1) + " of " + count + ": follow the marker.";
            }
            // indexNum is left at 0, so each level begins at objectives[0].
            level.AddComponent<SecondaryObjective_Assign>().objectives = objectives;
        }

        // 17 cutscene objects, all hidden, each holding two hidden shots as children 0 and 1.
        h.Cutscene_level_1 = new GameObject[17];
        for (int i = 0; i < h.Cutscene_level_1.Length; i++)
        {
            h.Cutscene_level_1[i] = Make("Cutscene_level_1 " + i, false);
            Make("Cutscene_level_1 " + i + " shot 0", false, h.Cutscene_level_1[i]);
            Make("Cutscene_level_1 " + i + " shot 1", false, h.Cutscene_level_1[i]);
        }
    }

    // A dialog with its title at child 0 and its text at child 1, child 0.
    static GameObject Dialog(string name)
    {
        GameObject dialog = Make(name, false);
        Make(name + " title", true, dialog);
        // Only the inner text object carries a Text, and it takes the dialog's own name.
        Make(name, true, Make(name + " panel", true, dialog)).AddComponent<Text>();
        return dialog;
    }

    static GameObject Make(string name, bool active, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // Each hidden object would log a line here, but when Build runs as the scene's builder the
        // frame loop prints none of them.
        go.SetActive(active);
        if (parent)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }
}
