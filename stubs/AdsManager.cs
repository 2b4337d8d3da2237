// Stand-in for the ad service: it shows no ad and prints that one was asked for.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowAds()
    {
        Console.WriteLine("[ad] requested, none shown");
    }
}
