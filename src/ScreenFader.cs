/*
 * Fades a white image in, holds it until showLogoDelay passes, then fades it out and loads
 * nextLevelName once nearly transparent, if a name is set.
 */
using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.

public class ScreenFader : MonoBehaviour
{
    public string nextLevelName;
    Image image;
    public float fadeSpeed = 1.5f;
    public float showLogoDelay = 5;

    /// <summary>
    /// Both colors are white and differ only in alpha: 0 for colorTransparent and 255 for
    /// colorOpaque.
    /// </summary>
    Color32 colorTransparent = new Color32(255, 255, 255, 0);
    Color32 colorOpaque = new Color32(255, 255, 255, 255);

    bool up = true;
    void Awake ()
    {
        image = GetComponent<Image>();
        image.color = colorTransparent;

        // After showLogoDelay seconds (5 by default), ShowLogo flips the direction to fading out.
        Invoke("ShowLogo", showLogoDelay);
    }

    void ShowLogo()
    {
        up = false;
    }
    
    void Update ()
    {
        if(up)
        {
            // The blend factor grows with total time since startup, and Lerp clamps it to 1, so
            // the color reaches the target quickly.
            image.color = Color32.Lerp(image.color, colorOpaque, fadeSpeed * Time.time);
        }
        else
        {
            image.color = Color32.Lerp(image.color, colorTransparent, fadeSpeed * Time.time);

            // Alpha here is in the range 0 to 1, so 0.01 means nearly invisible.
            if(image.color.a <= 0.01f && nextLevelName != null && !nextLevelName.Equals(string.Empty))
            {
                Application.LoadLevel(nextLevelName);

            }
        }
    }
}
