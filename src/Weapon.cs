/*
 * Holds a weapon's tuning values as a data asset that designers create from the editor's asset
 * menu rather than as a scene component.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PolyPerfect/New Weapon")]
public class Weapon : ScriptableObject
{
    [Tooltip("How many shots can this weapon do before needing to reload")]
    public int magazine;

    [Tooltip("How much damage will this weapon do")]
    public float weaponDamage;

    [Tooltip("How fast this weapon fires")]
    public float fireRate;
}
