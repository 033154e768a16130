// A plain stand-in for the Unity engine's physics (boxes, no physics engine), camera, cursor,
// screen, quality and audio, with only the members that the game, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // A box of the given size around its transform's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal Vector3 Closest(Vector3 point)
        {
            Vector3 center = transform.position;
            Vector3 half = size * 0.5f;
            return new Vector3(
                Math.Clamp(point.x, center.x - half.x, center.x + half.x),
                Math.Clamp(point.y, center.y - half.y, center.y + half.y),
                Math.Clamp(point.z, center.z - half.z, center.z + half.z));
        }
    }

    public class CharacterController : Collider
    {
        public float height = 2f;

        // A solid collider below stops a fall on its top.
        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position;
            Vector3 to = from + motion;
            // Sideways and upward motion passes through every collider here, unlike Unity's
            // controller, which stops against them; and this Move returns nothing, where Unity's
            // returns collision flags.
            foreach (Collider c in GameObject.ActiveComponents().OfType<Collider>().Where(c => c != this && !c.isTrigger))
            {
                float top = c.transform.position.y + c.size.y / 2;
                Vector3 below = c.Closest(new Vector3(to.x, top, to.z));
                if (motion.y < 0 && below.x == to.x && below.z == to.z && from.y - height / 2 >= top - 1e-4f && to.y - height / 2 < top)
                {
                    to.y = top + height / 2;
                }
            }
            transform.position = to;
        }
    }

    public class Collision
    {
        public Collider collider { get; }

        public Collision(Collider collider)
        {
            this.collider = collider;
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            return GameObject.ActiveComponents().OfType<Collider>().Any(c => (layerMask & 1 << c.gameObject.layer) != 0 && (c.Closest(position) - position).magnitude <= radius);
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60f;

        public static Camera main => GameObject.ActiveComponents().OfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    }

    public enum CursorLockMode
    {
        None, Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
    }

    // The display's modes are a short fixed list.
    public static class Screen
    {
        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 }
        };
        public static bool fullScreen;
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Takes effect at once here, while Unity applies a new resolution when the current
            // frame ends.
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public class AudioClip : Object
    {
    }

    // Plays nothing aloud: it keeps whether it plays or is paused.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }
        internal bool paused;

        public void Play()
        {
            isPlaying = true;
            paused = false;
        }

        public void Pause()
        {
            paused = paused || isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = isPlaying || paused;
            paused = false;
        }

        public void Stop()
        {
            isPlaying = paused = false;
        }
    }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Drops min and max, which Unity's attribute keeps in its fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            // Any name is stored and gives true here, while Unity's mixer returns false for a name
            // that is not an exposed parameter.
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }
}
