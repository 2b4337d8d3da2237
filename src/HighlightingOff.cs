using UnityEngine;
using cakeslice;

/// <summary>
/// Keeps a mission object outlined until Stop turns the highlighting off for good.
/// </summary>
public class HighlightingOff : MonoBehaviour
{
    public Outline outline;

    void Update()
    {
        outline.enabled = true;
    }

    public void Stop()
    {
        outline.enabled = false;
        enabled = false;
    }
}
