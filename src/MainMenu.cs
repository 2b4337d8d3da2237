/*
 * Drives the main menu. It clears per-run progress flags on start, and its buttons start the game,
 * pick a difficulty, quit or open store pages. The chosen difficulty is saved under Skill for
 * Finish to read when logging completion. Each start path shows an ad, when an AdsManager exists,
 * before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

    public string gameSceneNameEasy;
    public string gameSceneNameHard;
    public string accName;
    public string gameBundle;
    [Space(5f)]
    public GameObject menuGui;
    public GameObject menuAmazonGui;
    public GameObject selectSkills;
    public GameObject loadingGui;
    // Use this for initialization
    void Start () {
        // Unlike GameMenu's Reset, this leaves SavePoint in place, so a stored checkpoint survives
        // a return to the menu.
        PlayerPrefsX.SetBool("GetGoldKey", false);
        PlayerPrefsX.SetBool("GetCanister", false);
        PlayerPrefsX.SetBool("GetFuelType1", false);
        PlayerPrefsX.SetBool("GetFuelType2", false);
        PlayerPrefsX.SetBool("OpenGate_1", false);
        PlayerPrefsX.SetBool("FillGasTank", false);
        PlayerPrefs.DeleteKey("PlayerSedan_pos");
        PlayerPrefs.DeleteKey("PlayerSedan_rot");

    }

    public void OnBtnPlay()
    {

        menuGui.SetActive(false);
        menuAmazonGui.SetActive(false);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds();
        }

        loadingGui.SetActive(true);

        UnityEngine.Analytics.Analytics.CustomEvent("PLAY_BUTTON_PRESSED");

        // Play loads the easy scene without writing Skill, so the last stored value stays.
        SceneManager.LoadScene(gameSceneNameEasy);
    }

    public void OnBtnSkill(int skill)
    {
        selectSkills.SetActive(false);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds();
        }

        loadingGui.SetActive(true);

        PlayerPrefs.SetInt("Skill", skill);

        // Only 0 and 1 load a scene; any other value is stored, and the loading panel stays on
        // screen.
        if (skill == 0)
        {
            UnityEngine.Analytics.Analytics.CustomEvent("SELECTED_EASY_SKILL");

            SceneManager.LoadScene(gameSceneNameEasy);
        }
        if (skill == 1)
        {
            UnityEngine.Analytics.Analytics.CustomEvent("SELECTED_HARD_SKILL");

            SceneManager.LoadScene(gameSceneNameHard);
        }
    }

    public void OnBtnQuit()
    {
        Application.Quit();
    }

    public void OnBtnMore()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=" + accName);
       
    }

    public void OnBtnMoreAmazon()
    {
        Application.OpenURL("");
    }

    public void OnBtnRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + gameBundle);
   
    }
}
