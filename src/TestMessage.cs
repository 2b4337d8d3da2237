/*
 * Puts a given string into this GameObject's UI Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestMessage : MonoBehaviour
{
    public void Show(string message)
    {
        // Looked up on each call, so a Text component must be attached.
        GetComponent<Text>().text = message;
    }

    private void Update()
    {
    }
}
