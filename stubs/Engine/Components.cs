// Stand-in for Unity's physics, rendering, audio and animation components: state kept, nothing simulated, drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public float drag;
        public float mass = 1f;
        public bool isKinematic;
    }

    public static class Physics
    {
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            var pair = (System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2));
            if (ignore)
            {
                ignored.Add(pair);
            }
            else
            {
                ignored.Remove(pair);
            }
        }
    }

    public struct LayerMask
    {
        public int value;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Unity's getter gives the renderer its own copy of the shared material on first read;
        /// here it is a plain field holding one Material from the start.
        /// </summary>
        public Material material = new Material();
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;
        public bool isPlaying;
        public float delay;

        public void Play()
        {
            delay = 0f;
            isPlaying = true;
        }

        public void PlayDelayed(float delay)
        {
            this.delay = delay;
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;

        public bool Play()
        {
            isPlaying = true;
            return true;
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}
