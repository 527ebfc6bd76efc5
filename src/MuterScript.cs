/*
 * Keeps a mute flag in PlayerPrefs under "Mute", stored as the text of a bool, and shows it on the
 * attached GUIText as green "Mute ON" or red "Mute OFF". Start reads the saved flag, or creates it
 * as false on first run. Update flips the flag whenever a touch begins on the text and saves it
 * after each flip.
 */
using UnityEngine;

/// <summary>
/// Muter script.
/// </summary>
public class MuterScript : MonoBehaviour
{
    private bool isMute;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.HasKey("Mute"))
        {
            // Boolean.Parse accepts the "True" and "False" strings that bool.ToString writes
            // below; any other stored text makes it throw.
            this.isMute = System.Boolean.Parse(PlayerPrefs.GetString("Mute"));
        }
        else
        {
            this.isMute = false;
            PlayerPrefs.SetString("Mute", this.isMute.ToString());
            PlayerPrefs.Save();
        }

        if (this.isMute)
        {
            this.guiText.text = "Mute ON";
            this.guiText.color = Color.green;
        }
        else
        {
            this.guiText.text = "Mute OFF";
            this.guiText.color = Color.red;
        }
    }
	
    // Update is called once per frame
    void Update()
    {
        if(Input.touches.Length<=0)
        {  return; }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (this.guiText.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        if (isMute)
                        {
                           this.guiText.text = "Mute OFF";
                           this.guiText.color = Color.red;
                           this.isMute = false;
                        }
                        else
                        {
                            this.guiText.text = "Mute ON";
                            this.guiText.color = Color.green;
                            this.isMute = true;
                        }
                        // Saved right away so the choice is still there the next time the game
                        // starts.
                        PlayerPrefs.SetString("Mute", this.isMute.ToString());
                        PlayerPrefs.Save();
                    }
                }
            }
        }
    }
}
