/*
 * Counts 15 seconds down on this object's Text each time it is enabled, then hides the timer panel
 * and shows the game-over text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public GameObject timerPanel;
    public GameObject gameOverText;

    private Text text;
    private bool started;
    private float time;

    void Start()
    {
        text = GetComponent<Text>();
    }

    /// <summary>
    /// Re-enabling the object restarts the countdown from 15.
    /// </summary>
    void OnEnable()
    {
        started = true;
        time = 15;

        timerPanel.SetActive(true);
        gameOverText.SetActive(false);
    }

    void Update()
    {
        if(started)
        {
            time -= Time.deltaTime;
            // Rounds to whole seconds, so 14.6 shows "15 ...".
            text.text = time.ToString("##") + " ...";

            if(time <= 0)
            {
                started = false;
                // Clamps to 0 and stops, so the game-over switch happens once per countdown.
                time = 0;

                timerPanel.SetActive(false);
                gameOverText.SetActive(true);
            }
        }
    }
}
