/*
 * Deactivates every object in obj the first time a collider whose root is tagged Player enters the
 * trigger, and ignores all later entries.
 */
using UnityEngine;

public class DisableObjectsByTrigger : MonoBehaviour {
	public GameObject[] obj;

    private bool triggered;

    void OnTriggerEnter(Collider other)
    {
        if (triggered)
            return;

        if (other.transform.root.CompareTag("Player"))
        {
            if (obj.Length > 0)
            {
                foreach (var o in obj)
                    o.SetActive(false);
            }
            
                

            triggered = true;
        }
    }
}
