/*
 * Holds a hero's weapon state, which the tests read after a level starts.
 */
using UnityEngine;

public class HeroCtrl : MonoBehaviour
{
    public enum WeaponState { Unarmed, Bow }

    public WeaponState weaponState;
}
