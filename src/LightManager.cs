/*
 * Drives a light marker: it scales itself up for large aircraft, turns to face the game camera
 * every 0.2 seconds, and, when blinkTime is nonzero, switches its child meshes on for 0.1 seconds
 * once per period. With isFarol set, Start moves the child Light under this object's parent.
 */
using UnityEngine;

public class LightManager : MonoBehaviour
{
    public float blinkTime;
    public bool isBigFlare;
    MeshRenderer[] quads;
    public float aircraftSize;
    public bool isFarol;
    Transform cameraTransform;
    void Start()
    {
        setFlareBig(aircraftSize);

        InvokeRepeating("lookAt", 0.2f, 0.2f);
        if (isFarol)
        {
            Light lt = gameObject.GetComponentInChildren<Light>();
            lt.gameObject.transform.parent = this.gameObject.transform.parent;
        }
        if (blinkTime != 0)
        {
            quads = gameObject.GetComponentsInChildren<MeshRenderer>();
            // A random first delay keeps markers with the same period from blinking in step.
            InvokeRepeating("blink", Random.Range(0, blinkTime), blinkTime);
        }
    }

    void blink()
    {
        for (int i = 0; i < quads.Length; i++)
        {
            quads[i].gameObject.SetActive(true);
        }
        Invoke("apagar", 0.1f);
    }
    void apagar()
    {
        for (int i = 0; i < quads.Length; i++)
        {
            quads[i].gameObject.SetActive(false);
        }
    }

    void lookAt()
    {
        // The camera is found lazily because it may not exist yet at Start, so a tick that finds
        // it does no turning.
        if (cameraTransform == null)
        {
            TGGameCamera c = FindObjectOfType<TGGameCamera>();
            if (c != null)
            {
                cameraTransform = c.gameObject.transform;
            }
        }
        else
        {
            transform.LookAt(transform.position + cameraTransform.rotation * Vector3.back, cameraTransform.rotation * -Vector3.up);

        }
    }

    public void setFlareBig(float size)
    {
        aircraftSize = size;
        // Sizes above 15 double the scale, so 20 gives scale 2 while 15 stays at 1.
        isBigFlare = size > 15;
        float scale = 2;
        transform.localScale = new Vector3(isBigFlare ? scale : 1, isBigFlare ? scale : 1, isBigFlare ? scale : 1);
    }
}
