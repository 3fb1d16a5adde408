/*
 * Holds a velocity and speed, and statically the last-woken instance.
 */
using UnityEngine;

public class HookMiner : MonoBehaviour
{
    public static HookMiner instance;
    public Vector3 velocity;
    public float m_speed;

    void Awake()
    {
        instance = this;
    }
}
