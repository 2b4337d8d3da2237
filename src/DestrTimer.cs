/*
 * When the player enters the trigger, fire is destroyed after time seconds and smoke two seconds
 * later.
 */
using UnityEngine;

public class DestrTimer : MonoBehaviour
{
    public GameObject fire;
    public GameObject smoke;
    public float time;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Destroy(fire,time);
            Destroy(smoke,time + 2);
        }
    }
}
