using UnityEngine;

public class Protocol_Detection_Script : MonoBehaviour {

    // Cleared by the gameplay script when level 5's protocol detection ends.
    public bool shouldLoop = true;
}
