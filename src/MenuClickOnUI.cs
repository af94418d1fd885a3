/*
 * Holds a static flag that clicked sets and parouClick clears; MenuCameraOrbit rotates on drag
 * only while it is true.
 */
using UnityEngine;

public class MenuClickOnUI : MonoBehaviour
{

    public static bool clickOnAir = false;

    public void clicked()
    {
        clickOnAir = true;
    }

    public void parouClick()
    {
        clickOnAir = false;
    }

}
