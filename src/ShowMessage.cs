/*
 * After one second, shows a text object with the message, then hides it after showDelay seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ShowMessage : MonoBehaviour
{
    public string message;
    public GameObject messageGO;
    public float showDelay;
    
    /// <summary>
    /// Must be started as a coroutine to run; messageGO needs a Text component.
    /// </summary>
    IEnumerator Show()
    {
        yield return new WaitForSeconds(1f);
		messageGO.GetComponent<Text>().text = message;
        messageGO.SetActive(true);

        yield return new WaitForSeconds(showDelay);
        messageGO.SetActive(false);
    }

    void Update()
    {
        
    }
}
