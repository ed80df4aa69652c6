// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: the built-in components and assets
// that the scripts use. Nothing is rendered or heard; physics is spheres and straight-line motion.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class AudioClip : Object { }
    public class AnimationClip : Object { }
    public class AudioSource : Behaviour { }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    /// <summary>A pinhole camera looking along its forward, with a vertical field of view.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main { get { return Engine.All<Camera>().Find(c => c.enabled && c.tag == "MainCamera"); } }

        float focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Screen.width / 2f + p.x * focal / p.z, Screen.height / 2f + p.y * focal / p.z, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = new Vector3((position.x - Screen.width / 2f) * position.z / focal, (position.y - Screen.height / 2f) * position.z / focal, position.z);
            return transform.position + transform.rotation * p;
        }
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name)) states[name] = new AnimationState();
                return states[name];
            }
        }

        /// <summary>Nothing is animated here: the clip only has to exist.</summary>
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { }
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    /// <summary>Moves by its velocity each frame, unless frozen; no gravity.</summary>
    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
    }

    /// <summary>A sphere about its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>Hits the nearest non-trigger collider that the ray enters.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float nearest = float.MaxValue;
            foreach (Collider c in Engine.All<Collider>())
            {
                Vector3 o = origin - c.transform.position;
                float b = Vector3.Dot(o, d), inside = Vector3.Dot(o, o) - c.radius * c.radius;
                if (c.isTrigger || inside <= 0 || b * b < inside) continue;
                float t = -b - (float)Math.Sqrt(b * b - inside);
                if (t < 0 || t >= nearest) continue;
                nearest = t;
                hitInfo.point = origin + d * t;
                hitInfo.collider = c;
            }
            return (object)hitInfo.collider != null;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }
}
