/*
 * A checkpoint that saves progress when the player reaches it and restores the player there on
 * scene start. The highest id reached is kept in the "SavePoint" preference. On start, only the
 * save point whose id equals that value moves the player and camera, then restores its object
 * position and the mission flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using CoverShooter;

public class SavePont : MonoBehaviour {
    
    /// <summary>
    /// Order of checkpoints; higher ids count as further progress, and analytics events exist only
    /// for ids 1 to 7.
    /// </summary>
    public int id;
    /// <summary>
    /// Optional spawn pose; without it, the save point's own transform is used.
    /// </summary>
    public Transform spawnPoint;


    void OnTriggerEnter(Collider other)
    {
        if(other.transform.root.CompareTag("Player"))
        {
            // Saves only when moving forward. For example, with 2 stored, entering id 1 saves
            // nothing, while entering id 3 stores 3 and saves the mission state.
            if(PlayerPrefs.GetInt("SavePoint",0) < id)
            {
                PlayerPrefs.SetInt("SavePoint", id);

                MissionEvents missionEvents = null;

                // The result stays null when no MissionEvents exists, and saving is then skipped.
                try
                {
                    missionEvents = FindObjectOfType<MissionEvents>();
                }
                catch{}

                if(missionEvents)
                {
                    missionEvents.Save();
                }

                if(GetComponent<SaveObjectPosition>())
                {
                    GetComponent<SaveObjectPosition>().SavePosition();
                }

                switch(id)
                {
                    case 1:
                        Analytics.CustomEvent("sector_1_reached");
                    break;

                    case 2:
                        Analytics.CustomEvent("sector_2_reached");
                        break;

                    case 3:
                        Analytics.CustomEvent("sector_3_reached");
                        break;

                    case 4:
                        Analytics.CustomEvent("sector_4_reached");
                        break;

                    case 5:
                        Analytics.CustomEvent("sector_5_reached");
                        break;

                    case 6:
                        Analytics.CustomEvent("sector_6_reached");
                        break;

                    case 7:
                        Analytics.CustomEvent("sector_7_reached");
                        break;
                }
            }

            // Checks the collider's own tag, not the root's. This check runs on every entry, so it
            // fires even when no new save happened.
            if(other.transform.CompareTag("Car"))
            {
                switch(id)
                {
                    case 1:
                        Analytics.CustomEvent("sector_1_reached_on_car");
                        break;

                    case 2:
                        Analytics.CustomEvent("sector_2_reached_on_car");
                        break;

                    case 3:
                        Analytics.CustomEvent("sector_3_reached_on_car");
                        break;

                    case 4:
                        Analytics.CustomEvent("sector_4_reached_on_car");
                        break;

                    case 5:
                        Analytics.CustomEvent("sector_5_reached_on_car");
                        break;

                    case 6:
                        Analytics.CustomEvent("sector_6_reached_on_car");
                        break;

                    case 7:
                        Analytics.CustomEvent("sector_7_reached_on_car");
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so the repositioning happens at the end of the first frame, after every
    /// object's Start has run.
    /// </summary>
    IEnumerator Start()
    {

        yield return new WaitForEndOfFrame();

        // With no stored value the key reads as 0, so a save point with id 0 matches on a fresh
        // game.
        if(PlayerPrefs.GetInt("SavePoint",0) == id)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");

            if(!spawnPoint)
            {
                player.transform.position = transform.position;
                player.transform.rotation = transform.rotation;

                // Camera pitch is dropped so it starts level; a rotation of (30, 90, 0) gives an
                // initial angle of (0, 90, 0).
                FindObjectOfType<ThirdPersonCamera>().initAngle = Quaternion.Euler(0,transform.rotation.eulerAngles.y,transform.rotation.eulerAngles.z);
            }
            else
            {
                player.transform.position = spawnPoint.position;
                player.transform.rotation = spawnPoint.rotation;

                FindObjectOfType<ThirdPersonCamera>().initAngle = Quaternion.Euler(0,spawnPoint.rotation.eulerAngles.y,spawnPoint.rotation.eulerAngles.z);
            }

            //задание
            if(GetComponent<SaveObjectPosition>())
            {
                GetComponent<SaveObjectPosition>().LoadPosition();
            }

            MissionEvents missionEvents = null;

            try
            {
                missionEvents = FindObjectOfType<MissionEvents>();
            }
            catch{}

            // Flags are restored after the player is placed; Load replays mission actions
            // silently.
            if(missionEvents)
            {
                missionEvents.Load();
            }
        }
    }
}
