/*
 * Ends the game when the player reaches this trigger. It nearly freezes time, shows the completion
 * panel, logs an analytics event for the stored Skill and shows an ad if an AdsManager exists.
 */
using UnityEngine;

public class Finish : MonoBehaviour {

    public GameObject gameComplete;

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.CompareTag("Player"))
        {
            Time.timeScale = 0.000000001f;
            gameComplete.SetActive(true);


            // Skill values other than 0 or 1 log no event.
            if (PlayerPrefs.GetInt("Skill", 0) == 0)
            {
                UnityEngine.Analytics.Analytics.CustomEvent("game_completed_easy");
            }else
            if (PlayerPrefs.GetInt("Skill", 0) == 1)
            {
                UnityEngine.Analytics.Analytics.CustomEvent("game_completed_hard");
            }

            if (AdsManager.Instance)
            {
                AdsManager.Instance.ShowAds();
            }

        }
    }
}
