/*
 * Per-wheel data: a grounded flag written by ground-check triggers, and a radius that gear
 * suspension uses as its drift tolerance.
 */
using UnityEngine;

public class TGNovaWheel : MonoBehaviour
{
    public bool isGrounded = false;
    public float radius = 0;
}
