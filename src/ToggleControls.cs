/*
 * Switches between joystick and keypad controls, storing the choice in "Controls" and passing it
 * to the ThirdPersonController.
 */
using UnityEngine;
using CoverShooter;

public class ToggleControls : MonoBehaviour
{
    public GameObject joystick;
    public GameObject keypad;
	public GameObject buttonZoom;

	void Start()
	{
		// Any stored value other than 0 selects the keypad.
		if(PlayerPrefs.GetInt("Controls", 0) == 0)
		{
			OnJoystickSelected();
		}
		else
		{
			OnKeypadSelected();
		}
	}

    public void OnJoystickSelected()
	{
		PlayerPrefs.SetInt("Controls", 0);
		FindObjectOfType<ThirdPersonController>().controls = 0;

		joystick.SetActive(true);
		// The zoom button is visible only with the joystick layout.
		buttonZoom.SetActive(true);
    	keypad.SetActive(false);
    }


    public void OnKeypadSelected()
    {
		PlayerPrefs.SetInt("Controls", 1);
		FindObjectOfType<ThirdPersonController>().controls = 1;

    	joystick.SetActive(false);
		buttonZoom.SetActive(false);
    	keypad.SetActive(true);
    }
}
