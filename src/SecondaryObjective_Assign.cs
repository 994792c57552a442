using UnityEngine;

public class SecondaryObjective_Assign : MonoBehaviour {

    // The level's secondary objectives in order; indexNum is the one SecObjecPopup shows next.
    public string[] objectives;
    public int indexNum;
}
