/*
 * Lets the character fall under physics until it lands, then hands movement to its NavMeshAgent
 * and disables itself so the switch happens once.
 */
using UnityEngine;

public class FallingZombie : MonoBehaviour {

    private ThirdPersonCharacter character;
    // Use this for initialization
    void Start () {
        character = GetComponent<ThirdPersonCharacter>();
    }
	
	// Update is called once per frame
	void Update () {

	    if (!character.m_IsGrounded)
	    {
            character.Move(Vector3.zero, false, false);
        }
	    else
	    {
	        GetComponent<Rigidbody>().useGravity = false;
	        GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
	        enabled = false;
	    }
	}
}
