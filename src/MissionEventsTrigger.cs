/*
 * Forwards player enter and exit events for this collider to MissionEvents, tagged with this
 * zone's triggerName.
 */
using UnityEngine;

public class MissionEventsTrigger : MonoBehaviour
{
    public MissionEvents missionEvents;
    public TriggerNames triggerName;

    void OnTriggerEnter(Collider other)
    {
        // Checks the root's tag, so any child collider of the player hierarchy counts.
        if(other.transform.root.CompareTag("Player"))
        {
            missionEvents.TriggerEnter(triggerName);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.transform.root.CompareTag("Player"))
        {
            missionEvents.TriggerExit(triggerName);
        }
    }
}
