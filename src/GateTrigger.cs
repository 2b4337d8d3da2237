/*
 * Breaks the gate once when a collider tagged Car enters. Its bodies become dynamic, the explosion
 * clip plays, MissionEvents records finalGateBroke, and the component disables itself.
 */
using UnityEngine;

public class GateTrigger : MonoBehaviour {
	public Rigidbody[]	gate;
	public AudioClip	explosionFX;
	private bool triggered;

	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
        // Trigger messages still reach disabled components, so this flag is what prevents repeats.
        if (triggered)
            return;

		if (other.CompareTag ("Car"))
		{
           
            

            for (int i = 0;i<gate.Length;i++)
			{
                gate[i].isKinematic = false;
			}

            if (!GetComponent<AudioSource>())
                gameObject.AddComponent<AudioSource>();

            GetComponent<AudioSource>().clip = explosionFX;
			GetComponent<AudioSource>().Play();

            triggered = true;

            FindObjectOfType<MissionEvents>().finalGateBroke = true;
            enabled = false;
		}
	}

}
