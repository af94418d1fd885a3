/*
 * Orbits the camera around target by mouse or touch drag and eases it back to a home position.
 * Each frame Update turns the input into yaw and pitch steps and applies them to a helper dummie
 * transform. It clamps the pitch there between minY and maxY, and only then copies the pose back
 * to the camera and aims it at the target. Drag rotation needs MenuClickOnUI.clickOnAir and is
 * skipped while MenuPinchZoom reports a change; MenuGlowLookAt.execute follows whether input is
 * held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class MenuCameraOrbit : MonoBehaviour
{

    bool FirstClick = true;
    [HideInInspector]
    public float CameraAngleY;
    [HideInInspector]
    public float CameraAngleX = 180;
    public Transform target;
    Vector3 MouseStart;
    Vector3 firstPosition;
    bool canCenterView = false;

    float speedOfRotationX = 10f;
    float speedOfRotationY = 10f;

    float CameraAngleXToBe;
    float CameraAngleYToBe;

    int CLICK_END = 0;
    int CLICK_BEGAN = 1;

    int stateClick = 0;
    int ctdClick = 0;
    
    MenuPinchZoom pinch;

    [HideInInspector]
    public float firstDistance;

    private bool centerViewEnable;

    [HideInInspector]
    public Transform dummie;
    public float minY;
    public float maxY;

    public float timef;

    public bool isOn3Person;

    public void Start()
    {
        resetCamera();

        MenuGlowLookAt.execute = true;

    }

    public void resetCamera()
    {
        pinch = GetComponent<MenuPinchZoom>();
        // Zoom limits scale with firstDistance: at 10 the range runs from -3 to 15.
        pinch.maxDistance = firstDistance * 1.5f;
        pinch.minDistance = -firstDistance * 0.3f;

        // Created once and reused on later calls; sharing the camera's parent makes its local pose
        // directly comparable to the camera's.
        if (dummie == null)
        {
            GameObject d = new GameObject("CameraDummie");
            dummie = d.transform;
        }


        dummie.parent = transform.parent; //pai da camera
        // Home position the centering code eases back to; calling resetCamera again captures the
        // current position.
        firstPosition = transform.localPosition;
    }

    void changeClickState(int state)
    {
        // Switches on the previous state, not the new one: each frame that follows a released
        // frame adds to the counter, and one that follows a pressed frame resets it.
        switch (stateClick)
        {
            case 0: //end
                ctdClick++;

                // After more than 80 such frames, canCenterView takes the value of
                // centerViewEnable.
                if (ctdClick > 80)
                {
                    canCenterView = centerViewEnable ? true : false;
                }

                break;

            case 1://began
                ctdClick = 0;
                break;
        }

        stateClick = state;
    }

    public void Update()
    {
        if (target == null)
            return;

        var click = false;

        // Handle Unity Remote and platform builds
        foreach (Touch touch in Input.touches)
        {
            // Began and Moved set click, Ended and Canceled clear it, and Stationary leaves it, so
            // the last touch in any other phase decides.
            if (touch.phase == TouchPhase.Began)
            {
                click = true;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                click = true;
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                click = false;
            }
        }

        if (!click)
            click = Input.GetMouseButton(0);

        if (click)
        {
            MenuGlowLookAt.execute = true;
        }
        else
        {
            // Started on every frame without input; each one waits a frame before clearing the
            // flag.
            StartCoroutine(DisableMenuGlowLookAt());
        }



        // While a pinch changes the zoom, the click state and the angles from the previous frame
        // are left untouched.
        if (!pinch.changed)
        {


            changeClickState(click ? CLICK_BEGAN : CLICK_END);

            if (click && MenuClickOnUI.clickOnAir)
            {

                if (FirstClick)
                {
                    MouseStart = Input.mousePosition;
                    FirstClick = false; //zera o click
                }

                // Uses the offset from the press point, not the movement this frame, so holding
                // the pointer away keeps it turning: 300 px at deltaTime 0.016 gives 4.8 degrees
                // per frame.
                CameraAngleX = (Input.mousePosition - MouseStart).x * Time.deltaTime;
                CameraAngleY = (Input.mousePosition - MouseStart).y * Time.deltaTime;

                // Clamped to 10 degrees either way per frame: a 1000 px offset at that deltaTime
                // would give 16 and becomes 10.
                CameraAngleX = CameraAngleX >= speedOfRotationX ? speedOfRotationX : CameraAngleX <= -speedOfRotationX ? -speedOfRotationX : CameraAngleX;
                CameraAngleY = CameraAngleY >= speedOfRotationY ? speedOfRotationY : CameraAngleY <= -speedOfRotationY ? -speedOfRotationY : CameraAngleY;

            }
            else
            {
                FirstClick = true;
                CameraAngleX = 0;
                CameraAngleY = 0;
            }
        }

        //centraliza a camera
        if (isOn3Person && !click)
        {
            // In third-person mode, centering restarts on every frame without input.
            centerView();
        }

        if (canCenterView)
        {
            timef += Time.deltaTime;

            // timef grows each frame, so the lerp factor reaches 1 after one second and the camera
            // snaps home.
            transform.localPosition = Vector3.Lerp(transform.localPosition, firstPosition, timef / 1f);

            float d = Vector3.Distance(firstPosition, transform.localPosition);

            // Within 0.1 units the move ends, and timef resets for the next centering.
            if (d < 0.1f)
            {
                canCenterView = false;
                timef = 0;
                transform.localPosition = firstPosition;
            }
        }

        dummie.localPosition = transform.localPosition;
        dummie.localEulerAngles = transform.localEulerAngles;

        // Yaw turns around world up through the target, then pitch turns around the dummie's own
        // right axis.
        dummie.RotateAround(target.position, Vector3.up, CameraAngleX);
        dummie.RotateAround(target.position, dummie.right, CameraAngleY);

        bool limit = false;
        // Maps the 0-360 Euler pitch to the range -180 to 180 so that limits can be negative: 350
        // becomes -10.
        float angleX = dummie.localRotation.eulerAngles.x > 180 ? dummie.localRotation.eulerAngles.x - 360 : dummie.localRotation.eulerAngles.x;

        if (angleX < minY)
        {
            dummie.localRotation = Quaternion.Euler(minY, dummie.localRotation.eulerAngles.y, dummie.localRotation.eulerAngles.z);
            limit = true;
        }
        else if (angleX > maxY)
        {
            dummie.localRotation = Quaternion.Euler(maxY, dummie.localRotation.eulerAngles.y, dummie.localRotation.eulerAngles.z);
            limit = true;
        }

        // When a limit is hit, the step is redone from the camera pose with pitch zeroed, which
        // keeps the yaw, drops the pitch step and overrides the rotation just set.
        if (limit)
        {
            dummie.localPosition = transform.localPosition;
            dummie.localEulerAngles = transform.localEulerAngles;
            CameraAngleY = 0;

            dummie.RotateAround(target.position, Vector3.up, CameraAngleX);
            dummie.RotateAround(target.position, dummie.right, CameraAngleY);
        }

        transform.localPosition = dummie.localPosition;
        transform.localEulerAngles = dummie.localEulerAngles;

        // Aims after the pose copy so the camera ends facing the target.
        transform.LookAt(target);
    }

    public void centerView()
    {
        canCenterView = true;
    }

    IEnumerator DisableMenuGlowLookAt()
    {
        yield return null;
        MenuGlowLookAt.execute = false;
    }

    private void OnDestroy()
    {
        StopAllCoroutines();
    }

}
