/*
 * Carries only a flag that the in-level controls test checks after OK.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    public bool allowTimer;
}
