/*
 * Keeps a top-down minimap centered on the main character and points it toward the next sector.
 * Start sets the sector index from the stored SavePoint. Each SetNextSector call, as made by
 * EnableObjects, targets that sector and moves the index on. Update repositions the player marker
 * and camera every frame, then shows either a near marker on the target or a far marker on a ring
 * around the player.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour {

    public Transform playerIndicatorTransform;
    public Transform playerTransform;
    [HideInInspector]
    public Transform mainCharacter;
    public Transform miniMapCamera;

    public Transform[] sectors;
    private int currentSector;
    public Transform nextSectorIndicatorFarTransform;
    public Transform nextSectorIndicatorNearTransform;
    public Transform nextSectorTransform;

    // Use this for initialization
    void Start () {

        mainCharacter = playerTransform;
        currentSector = PlayerPrefs.GetInt("SavePoint", 0);
    }

    public void SetNextSector()
    {
        // Post-increment: with SavePoint 2, the first call targets sectors[2] and the next one
        // sectors[3].
        nextSectorTransform = sectors[currentSector++];
    }

    void Update()
    {

        // The marker sits at height 300 and the camera at 600, both pitched 90 degrees to face
        // down and yawed with the character.
        playerIndicatorTransform.position = new Vector3(mainCharacter.position.x,
                                                         300,
                                                         mainCharacter.position.z);
        playerIndicatorTransform.rotation = Quaternion.Euler(90,
                                                               mainCharacter.eulerAngles.y,
                                                               0);

        miniMapCamera.position = new Vector3(mainCharacter.position.x,
                                               600,
                                               mainCharacter.position.z);
        miniMapCamera.rotation = Quaternion.Euler(90,
                                                    mainCharacter.transform.eulerAngles.y,
                                                    0);

        if (!nextSectorTransform)
            return;

        float minDistance = 46.0f;


        // Comparing squared lengths avoids a square root: the target counts as near when the
        // squared distance is under 2116, which is 46 squared.
        if ((nextSectorTransform.position - mainCharacter.position).sqrMagnitude < minDistance * minDistance)
        {
            nextSectorIndicatorFarTransform.gameObject.SetActive(false);
            nextSectorIndicatorNearTransform.gameObject.SetActive(true);

            nextSectorIndicatorNearTransform.position = new Vector3(nextSectorTransform.position.x,
                                                                    250,
                                                                    nextSectorTransform.position.z);
        }
        else
        {
            nextSectorIndicatorFarTransform.gameObject.SetActive(true);
            nextSectorIndicatorNearTransform.gameObject.SetActive(false);

            Vector3 direction = (nextSectorTransform.position - mainCharacter.position).normalized;
            // Example: a level target 100 units east puts the far marker 46 units east of the
            // player marker, at the marker's height.
            Vector3 position = playerIndicatorTransform.position + minDistance * direction;
            position.y = playerIndicatorTransform.position.y;
            nextSectorIndicatorFarTransform.position = position;
            nextSectorIndicatorFarTransform.LookAt(playerIndicatorTransform);
        }
    }
}
