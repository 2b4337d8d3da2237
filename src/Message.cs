using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The on-screen message box. Each message shows for showTime seconds; a new one restarts the
/// display.
/// </summary>
public class Message : MonoBehaviour
{
    public Text text;
    public float showTime = 5;

    public void MessageAnimation(string message)
    {
        text.text = message;
        text.gameObject.SetActive(true);

        CancelInvoke("Hide");
        Invoke("Hide", showTime);
    }

    void Hide()
    {
        text.gameObject.SetActive(false);
    }
}
