/*
 * Tags an object with one flag, isOpacityCargoMesh, for other code to read; it has no behavior of
 * its own.
 */
using UnityEngine;

public class TGOpacityMesh : MonoBehaviour {

    public bool isOpacityCargoMesh = false;
}
