using UnityEngine;

public class MenuHangar : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        menuCamera = FindObjectOfType<MenuCamera>();

    }

    // Update is called once per frame
    void Update()
    {

        for (int i = 0; i < lstLuzes.Length; i++)
        {
            lstLuzes[i].LookAt(menuCamera.transform);

            // After facing the camera, each light gets the extra ajust rotation, reapplied every
            // frame.
            lstLuzes[i].Rotate(ajust);
        }

    }

    public Transform[] lstLuzes;
    MenuCamera menuCamera;
    public Vector3 ajust = Vector3.zero;
    public float posChaoY;
}
