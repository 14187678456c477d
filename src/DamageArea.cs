/*
 * Carries only a damage amount, with no behaviour of its own.
 */
using UnityEngine;

public class DamageArea : MonoBehaviour
{
    public float damage;
}
