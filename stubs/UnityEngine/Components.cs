// Stands in for the Unity engine's built-in components and assets that the scripts use. Nothing
// is drawn or heard: each keeps the state that it would show, and a one-shot sound is printed.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera; the main one is the first in the scene.
    /// </summary>
    public class Camera : Component
    {
        public int pixelWidth;
        public int pixelHeight;
        public float orthographicSize;

        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(); }
        }

        /// <summary>
        /// Screen pixels to world units; the z given is the distance from the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / pixelHeight;
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - pixelWidth / 2f) * unitsPerPixel, eye.y + (position.y - pixelHeight / 2f) * unitsPerPixel, eye.z + position.z);
        }
    }

    public class LineRenderer : Component
    {
        readonly Vector3[] m_Positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return m_Positions[index];
        }
    }

    public class Animator : Component
    {
        public string stateName { get; private set; }

        public void Play(string stateName)
        {
            this.stateName = stateName;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        bool m_Paused;

        public void Play()
        {
            isPlaying = true;
            m_Paused = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
            m_Paused = false;
        }

        public void Pause()
        {
            m_Paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying |= m_Paused;
            m_Paused = false;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
