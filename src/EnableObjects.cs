/*
 * Activates the objects in obj once when the player or a car enters, then moves the minimap on to
 * its next sector. If a SavePont sits on this object, player entry counts only while its id is at
 * least the stored SavePoint, so checkpoints already passed stay inert after a reload.
 */
using UnityEngine;

public class EnableObjects : MonoBehaviour {
	public GameObject[] obj;
    public bool enableByCar;
    private bool triggered;

    public bool enabled=true;
    public bool enableByTPS = true;
    bool savePoint = true;

    void Start()
    {
        if (GetComponent<SavePont>())
        {
            savePoint = true;
        }
        else {
            savePoint = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!enabled)
            return;

        if (triggered)
            return;

        // A car counts only while no RCC_EnterExitPlayer exists in the scene.
        if ((savePoint && enableByTPS && other.transform.root.CompareTag("Player")) ||
            (enableByCar && other.transform.CompareTag("Car") && !FindObjectOfType<RCC_EnterExitPlayer>()))
        {
            if (GetComponent<SavePont>() ) {
                // Example: id 3 with SavePoint 3 enables the objects, while id 2 with SavePoint 3
                // does nothing.
                if (GetComponent<SavePont>().id >= PlayerPrefs.GetInt("SavePoint", 0))
                {DoEnableObjects(); return;}
            }
            
        }
        if ((!savePoint && enableByTPS && other.transform.root.CompareTag("Player")) ||
           (enableByCar && other.transform.CompareTag("Car") && !FindObjectOfType<RCC_EnterExitPlayer>()))
        {
            DoEnableObjects();
        }
    }

    void DoEnableObjects()
    {
        if (obj.Length > 0)
        {
            foreach (var o in obj)
                o.SetActive(true);
        }


        // Any exception from the lookup leaves mmap null, and the sector step is skipped.
        MiniMap mmap = null;
        try
        {
            mmap = FindObjectOfType<MiniMap>();
        }
        catch { }

        if (mmap)
        {
            mmap.SetNextSector();
        }
        triggered = true;
    }
}
