using UnityEngine;

/// <summary>
/// Public variables to share, kept across scene loads.
/// </summary>
public class PublicVarsScript : MonoBehaviour { public static bool isMute; 

    public static int mission=1;
    public static int unlocked = 1;

    // Use this for initialization
    void Start()
    {
        isMute = false;
        mission = 1;
        // Keeps this object alive when a new scene loads, so the statics' owner is not destroyed.
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
