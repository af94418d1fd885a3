/*
 * Empty marker component; other code finds it with FindObjectOfType to reach the menu camera's
 * transform.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour
{
}
