// Stands in for the Unity engine's Transform and maths. The game is 2D, so a rotation turns
// positions about z only; angles read back in 0..360 as the engine gives them.
using System;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 m_LocalPosition;
        Vector3 m_LocalEuler;
        Transform m_Parent;

        /// <summary>
        /// Setting the parent keeps the world position and angles.
        /// </summary>
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 worldPosition = position;
                Vector3 worldEuler = WorldEuler;
                m_Parent = value;
                position = worldPosition;
                eulerAngles = worldEuler;
            }
        }

        public Vector3 position
        {
            // Only the parent's z angle turns the local offset. Unity also applies the parent's x
            // and y rotation and its scale, which this stub ignores.
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + TurnZ(m_LocalPosition, m_Parent.WorldEuler.z); }
            set { m_LocalPosition = m_Parent == null ? value : TurnZ(value - m_Parent.position, -m_Parent.WorldEuler.z); }
        }

        Vector3 WorldEuler
        {
            get { return m_Parent == null ? m_LocalEuler : m_LocalEuler + m_Parent.WorldEuler; }
        }

        public Vector3 eulerAngles
        {
            get { return Wrap(WorldEuler); }
            set { m_LocalEuler = m_Parent == null ? value : value - m_Parent.WorldEuler; }
        }

        public Vector3 localEulerAngles
        {
            get { return Wrap(m_LocalEuler); }
            set { m_LocalEuler = value; }
        }

        public Quaternion rotation
        {
            get
            {
                Vector3 e = eulerAngles;
                return Quaternion.Euler(e.x, e.y, e.z);
            }
            set { eulerAngles = value.eulerAngles; }
        }

        static Vector3 TurnZ(Vector3 v, float degrees)
        {
            double radians = degrees * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(radians) - v.y * Math.Sin(radians)), (float)(v.x * Math.Sin(radians) + v.y * Math.Cos(radians)), v.z);
        }

        static Vector3 Wrap(Vector3 e)
        {
            return new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// Holds the Euler angles it was made from.
    /// </summary>
    public struct Quaternion
    {
        /// <summary>
        /// Unity's Quaternion stores x, y, z and w and derives its Euler angles from them. This
        /// stub only keeps the angles it was given.
        /// </summary>
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public static class Mathf
    {
        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }
    }

    /// <summary>
    /// Every frame, and so every FixedUpdate, lasts deltaTime.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds here, unlike Unity, where deltaTime is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }
}
