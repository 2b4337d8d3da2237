/*
 * Thin wrappers that UI events can call to load scenes, open links, send analytics events, quit,
 * or change the time scale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class Utils : MonoBehaviour
{
    public void LoadScene(string name)
    {
        SceneManager.LoadScene(name);
    }

    public void OpenUrl(string url)
    {
        Application.OpenURL(url);
    }

    public void Analytics(string name)
    {
        UnityEngine.Analytics.Analytics.CustomEvent(name);
    }
    
    public void Quit()
    {
        Application.Quit();
    }

    public void TimeScale(float scale)
    {
        // A scale of 0 stops time-based updates; 1 restores normal speed.
        Time.timeScale = scale;
    }
}
