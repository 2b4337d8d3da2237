/*
 * Asks the scene's MusicPlayer to play track musicNum the first time a player or car enters this
 * trigger.
 */
using UnityEngine;

public class ChangeMusic : MonoBehaviour {
    public int musicNum;
    private bool triggered;
    public bool byPlayer=true;
    public bool byCar = true;

    private void OnTriggerEnter(Collider other)
    {
        if (triggered)
            return;

        // The player matches by its root's tag, so child colliders count, but a car needs the tag
        // on the entering collider itself.
        if (byPlayer&&other.transform.root.CompareTag("Player")
            ||byCar&&other.transform.CompareTag("Car"))
        {
            FindObjectOfType<MusicPlayer>().PlayMusic(musicNum);
           
            triggered = true;

        }
       
    }

    private void Update()
    {
    }
}
