// Stand-ins for Unity's asset and rendering types: blank sprites, textures, sounds and materials
// (the project has no art), the renderers, animator, camera, colliders and the physics ray cast
// (it hits what the host holds under the pointer during a drag), and scene loading through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
    }

    public class Texture2D : Texture { }

    public class Sprite : Object
    {
        Texture2D tex;
        public Texture2D texture => tex ??= new Texture2D { name = name };
    }

    public class AudioClip : Object
    {
        public float length => 0f;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Color color = Color.white;
        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.TryGetValue(property, out var v) ? v : 0f;
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        public int sortingOrder;
        public Material material => mat ??= new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) => triggers.Add(name);
        public void ResetTrigger(string name) => triggers.Remove(name);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
    }

    public class Camera : Behaviour
    {
        static Camera mainCamera;

        public static Camera main
        {
            get
            {
                if (mainCamera == null) mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
                return mainCamera;
            }
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(position, new Vector3(0, 0, 1));
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public static class Physics
    {
        /// <summary>The object under the pointer, set by whoever moves it (the host while it drags); null: nothing.</summary>
        public static GameObject underPointer;

        /// <summary>A ray from the pointer hits the collider of the object under it.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            if (underPointer == null) return false;
            hitInfo.collider = underPointer.GetComponent<Collider>() ?? underPointer.AddComponent<BoxCollider>();
            return true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public bool isDone { get; private set; }
        public float progress { get; private set; }
        public bool allowSceneActivation { get; set; } = true;

        internal void Complete()
        {
            isDone = true;
            progress = 1f;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is replaced at the end of the frame, as Unity does when loading completes.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { sceneName = sceneName };
            Engine.pendingLoad = op;
            return op;
        }
    }
}

