/*
 * Handles the in-game pause and game-over buttons. Pausing sets timeScale to a tiny value, Escape
 * toggles on whether it is below 0.1, and every path out of pause restores it to 1. New game and
 * main menu wipe saved progress through Reset, while continue-with-ads reloads the level with
 * SavePoint kept, so checkpoint-aware scripts resume from it.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {
    public string mainMenuSceneName;
    public GameObject pauseGui;

    public string accName;
    public GameObject continueWithAdsGui;
    public GameObject gameOverLabel;

    public void OnBtnNewGame()
    {
       
        Reset();
       

        // timeScale is global and persists across scene loads, so it has to be 1 before reloading.
        Time.timeScale = 1;
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds();
        }
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnBtnContinueWithAds()
    {
        Time.timeScale = 1;
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds();
        }
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnBtnMainMenu()
    {
        Reset();

        Time.timeScale = 1;

        Application.LoadLevel(mainMenuSceneName);
    }

    public void OnBtnContinue()
    {
        Time.timeScale = 1;
        pauseGui.SetActive(false);
    }

    public void OnBtnPause()
    {
        Time.timeScale = 0.000000001f;
        pauseGui.SetActive(true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Time.timeScale < 0.1f)
            {
                OnBtnContinue();
            }
            else {
                OnBtnPause();
            }
        }
    }

    public void OnBtnMore()
    {
        // Opens the store developer page for accName.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=" + accName);
    }

    void Reset()
    {
        PlayerPrefsX.SetBool("GetGoldKey", false);
        PlayerPrefsX.SetBool("GetCanister", false);
        PlayerPrefsX.SetBool("GetFuelType1", false);
        PlayerPrefsX.SetBool("GetFuelType2", false);
        PlayerPrefsX.SetBool("OpenGate_1", false);
        PlayerPrefsX.SetBool("FillGasTank", false);
        PlayerPrefs.DeleteKey("PlayerSedan_pos");
        PlayerPrefs.DeleteKey("PlayerSedan_rot");
        // Setting SavePoint to 0 makes MiniMap start from the first sector and makes every
        // SavePont trigger active again.
        PlayerPrefs.SetInt("SavePoint", 0);
    }
}
