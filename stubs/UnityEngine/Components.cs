// Stand-in for the Unity engine (not Unity's code): camera, audio, animation, renderers, text and
// assets. Nothing is rendered or heard; each keeps what it was asked to show or play.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Host.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// This stub treats every camera as orthographic, with orthographicSize as half the screen
        /// height in world units. Unity's cameras default to perspective, where these conversions
        /// differ.
        /// </summary>
        float WorldPerPixel => orthographicSize / (Screen.height / 2f);

        // Orthographic: the ray starts at the screen point on the camera's plane and runs along its
        // facing.
        public Ray ScreenPointToRay(Vector3 p)
        {
            var offset = new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, 0) * WorldPerPixel;
            return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 local = transform.rotation.Inverse() * (world - transform.position);
            return new Vector3(local.x / WorldPerPixel + Screen.width / 2f, local.y / WorldPerPixel + Screen.height / 2f, local.z);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
    }

    public class AudioListener : Behaviour { }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationState
    {
        public string name;
        public float length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        readonly HashSet<string> playing = new HashSet<string>();
        public AnimationClip clip;

        public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;
        public bool Play() => clip != null && Play(clip.name);

        public bool Play(string animation)
        {
            if (!clips.ContainsKey(animation) && clip?.name != animation) return false;
            // Unlike Unity, an animation started here stays playing until Stop is called. It never
            // runs out after its length.
            playing.Add(animation);
            return true;
        }

        public void Stop(string name) => playing.Remove(name);
        public bool IsPlaying(string name) => playing.Contains(name);

        public AnimationState this[string name] =>
            clips.TryGetValue(name, out AnimationClip c) ? new AnimationState { name = name, length = c.length } : null;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture { }

    public class Sprite : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
