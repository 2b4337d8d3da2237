/*
 * Publishes itself as a static instance in Awake so other scripts can reach the Message component
 * on its object.
 */
using UnityEngine;
using UnityEngine.UI;
using cakeslice;

public class EventManager : MonoBehaviour
{

    public static EventManager instance;
    [HideInInspector]
    public Message message;

    void Awake()
    {
        instance = this;
        message = GetComponent<Message>();
    }
}
