/*
 * Stores and restores one object's position and rotation in preferences, keyed by this component's
 * name field.
 */
using UnityEngine;

public class SaveObjectPosition : MonoBehaviour
{
    public GameObject obj;
    public string name;

    public void SavePosition()
    {
        PlayerPrefsX.SetVector3(name + "_pos", obj.transform.position);
        PlayerPrefsX.SetQuaternion(name + "_rot", obj.transform.rotation);
    }

    public void LoadPosition()
    {
        // If nothing is stored, the object stays where it is but 0.2 units higher.
        obj.transform.position = PlayerPrefsX.GetVector3(name + "_pos", obj.transform.position + new Vector3(0,0.2f,0));
        obj.transform.rotation = PlayerPrefsX.GetQuaternion(name + "_rot", obj.transform.rotation);

        // Calls Stop on a HighlightingOff component if the object has one.
        if(obj.GetComponent<HighlightingOff>())
        {
            obj.GetComponent<HighlightingOff>().Stop();
        }
    }
}
