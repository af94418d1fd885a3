/*
 * Static flag set by clicked and cleared by parouClick.
 */
using UnityEngine;

public class MenuJoystickClick : MonoBehaviour {

	public static bool clickOnJoystick = false;

	public void clicked(){
		clickOnJoystick = true;
	}

	public void parouClick(){
		clickOnJoystick = false;
	}

}
