/*
 * Empty component marked to run in edit mode; it has no members.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MenuConstructHangar : MonoBehaviour
{
}
