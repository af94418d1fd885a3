using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.Cameras;
using UnityEngine.SceneManagement;

//Atualmente só está servindo para ativar o thirdPersonController depois de um determinado tempo, isso porque, a porta se fecha sozinha, depois de um
//tempo, com o personagem dentro, fazendo ele ficar preso.

public class TGPilot : MonoBehaviour {

	// Use this for initialization
	void Start () {

        //3rcPersonController
        orbitCam = FindObjectOfType<MenuCameraOrbit>();
        // Control starts one second in, as the note above says, so the self-closing door does not
        // trap the character.
        Invoke("activateControl", 1);
    }

    void activateControl()
    {
        // The component is looked up only here, so it must be on this object by then.
        userControl = GetComponent<ThirdPersonUserControl>();
        userControl.enabled = true;
    }

	ThirdPersonUserControl userControl;
    MenuCameraOrbit orbitCam;

	// Update is called once per frame
	void Update () {

        //3rcPersonController
        if (MenuJoystickClick.clickOnJoystick)
            orbitCam.centerView();

	}


}
