using UnityEngine;

public class GetInAnalytics : MonoBehaviour
{

    public bool apc;
    public bool sedan;

    /// <summary>
    /// Both flags may be set, which sends both events. With neither set, nothing is sent.
    /// </summary>
    public void GetIn()
    {
        if (apc)
        {
            UnityEngine.Analytics.Analytics.CustomEvent("get_in_apc");
        }
        if (sedan)
        {
            UnityEngine.Analytics.Analytics.CustomEvent("get_in_sedan");
        }

    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
