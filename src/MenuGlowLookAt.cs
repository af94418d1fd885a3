/*
 * Turns this object to face cam whenever LookUpdate is called; MenuCameraOrbit sets the static
 * execute flag, and this class does not read it.
 */
using UnityEngine;

public class MenuGlowLookAt : MonoBehaviour
{

    public static bool execute = true;
    public Transform cam;
    /// <summary>
    /// Cached in Start, so LookUpdate relies on Start having run.
    /// </summary>
    Transform transform;

    // Use this for initialization
    void Start()
    {
        transform = gameObject.GetComponent<Transform>();
    }

    public void LookUpdate()
    {
        transform.LookAt(cam);
    }
}
