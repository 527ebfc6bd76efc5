/*
 * Drives the game-over screen: Start shows the best score from PlayerPrefs, writing 0 on first
 * run, and Update handles touches on two buttons. A touch beginning on this object's GUIText loads
 * LoadingScene. A touch beginning on the share texture calls the console's ShareButton; if that
 * returns false, isShare makes Update retry it each frame until it returns true. Escape quits.
 */
using UnityEngine;

/*
 * Touch Game Over scene button
 */
public class TouchbuttonScript : MonoBehaviour
{
    public GUIText scoreText;
    public GUITexture shareBT;
    public InteractiveConsole ic;
    private bool isShare;

    // Use this for initialization
    void Start()
    {
        int bScore = 0;
        if (PlayerPrefs.HasKey("BestScore"))
            bScore = PlayerPrefs.GetInt("BestScore");
        else
        {
            PlayerPrefs.SetInt("BestScore",bScore);
            PlayerPrefs.Save();
        }

        this.scoreText.text = "Best Score " + bScore.ToString();
        this.isShare = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(this.isShare)
        {
            if (ic.ShareButton())
                this.isShare = false;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();

        if (Input.touches.Length <= 0)  { return; }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (this.guiText.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        Application.LoadLevel("LoadingScene");
                    }
                }
                else if(shareBT.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        if(!this.ic.ShareButton()) {this.isShare = true; } 
                    }         
                }

            }
        }
    }
}
