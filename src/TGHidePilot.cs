/*
 * Shows or hides the pilot model through static methods, setting its scale to zero or back to the
 * scale saved at start. Only the most recently started instance is affected. isHidden is updated
 * even when no instance has started yet.
 */
using UnityEngine;

public class TGHidePilot : MonoBehaviour
{
    public static bool isHidden = false;
    static TGHidePilot instance = null;

    Vector3 firstScale;

    void Start()
    {
        instance = this;
        firstScale = transform.localScale;
    }

    public static void hidePilot(bool hide)
    {
        isHidden = hide;
        if(instance == null)return;

        if(hide)
        {
            instance.transform.localScale = Vector3.zero;
        }
        else
        { 
            instance.transform.localScale = instance.firstScale;
        }
    }

    public static void switchPilotVisualization()
    {
        hidePilot(!isHidden);
    }
}
