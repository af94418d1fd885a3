/*
 * Queues empty terrain tiles and fills one per frame in LateUpdate, loading a prefab and a
 * material named after the tile from Resources. Each frame it also widens the game camera's far
 * clip plane by 100 until it reaches 20000.
 */
using System.Collections.Generic;
using UnityEngine;

public class WBInstantiate : MonoBehaviour
{
    public List<GameObject> instantiateList;
    public Material waterMaterial;
    private TGGameCamera gamecam;

    void Start()
    {
        instantiateList = new List<GameObject>();
    }

    void LateUpdate()
    {
        if (instantiateList.Count > 0)
        {

            // The newest queued tile is handled first, and a tile destroyed before its turn is
            // simply dropped from the queue.
            GameObject _current = instantiateList[instantiateList.Count - 1];
            if (_current != null)
            {
                var child = Instantiate(Resources.Load(_current.name, typeof(GameObject))) as GameObject;

                child.transform.SetParent(_current.transform, true);
                Material m = Resources.Load(_current.name, typeof(Material)) as Material;
                // A tile with no material of the same name falls back to waterMaterial.
                if (m == null)
                {
                    m = waterMaterial;
                }
                child.GetComponent<MeshRenderer>().sharedMaterial = m;
            }
            instantiateList.Remove(_current);

            if (gamecam == null) {
                // The camera is searched for only on frames that process a tile.
                gamecam = FindObjectOfType<TGGameCamera>();
            }
        }
        if (gamecam != null && gamecam.gameCamera.farClipPlane < 20000)
        {
            gamecam.gameCamera.farClipPlane = Mathf.Clamp(gamecam.gameCamera.farClipPlane + 100, 100, 20000);
        }
    }

    public GameObject InstantiateNewTerrain(Transform transform, string _name)
    {
        GameObject tile = new GameObject();
        tile.name = _name;
        tile.transform.SetParent(transform, true);
        instantiateList.Add(tile);
        return tile;
    }
}
