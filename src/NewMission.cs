/*
 * On the player's first entry into the trigger, shows firstText through the shared Message, shows
 * seconfText six seconds later, then removes this component. isTaken blocks repeat triggers in the
 * meantime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewMission : MonoBehaviour
{
    public string firstText;
    public string seconfText;
    bool isTaken;
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" && !isTaken)
        {
            StartCoroutine(TextWait());
            isTaken = true;
        }

    }

  
    IEnumerator TextWait()
    {
        EventManager.instance.message.MessageAnimation(firstText);
        yield return new WaitForSeconds(6);
        EventManager.instance.message.MessageAnimation(seconfText);
        Destroy(this);
    }
}
