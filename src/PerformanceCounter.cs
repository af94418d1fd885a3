/*
 * Imports UnityEngine and declares an internal class that has no members.
 */
using UnityEngine;

class PerformanceCounter  {
}
