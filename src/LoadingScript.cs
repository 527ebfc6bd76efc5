/*
 * Shows a loading screen for five seconds and then loads the Oceanscene level; meanwhile, a touch
 * that begins on the background texture opens a store page.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
    private string levelString;
    private float timer;
    public GUITexture bg;
    private bool isDuckHunt = false;
    
    // Use this for initialization
    void Start()
    {
        // The deadline is five seconds after Start runs, and Update compares Time.time against it
        // every frame.
        this.timer = Time.time + 5;
    }
    
    // Update is called once per frame
    void Update()
    {
            if (Input.touches.Length > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (this.bg.HitTest(Input.GetTouch(i).position))
                    {
                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        {
                            Application.OpenURL("market://details?id=com.example.game");
                        }
                    }
                }
            }
            if(Time.time>timer)
            {
                Application.LoadLevel("Oceanscene");
            }
    }
}
