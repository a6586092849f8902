// Stand-in for the game engine (UnityEngine): the built-in components that the scripts use, with
// plain physics, sound and particle behaviour. Not the engine's code; no rendering happens.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
    }

    // Its velocity moves its object each frame; frozen position axes hold.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force) { velocity = velocity + force * Time.fixedDeltaTime; }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 centre = explosionPosition - new Vector3(0, upwardsModifier, 0);
            Vector3 away = transform.position - centre;
            float falloff = 1 - Mathf.Clamp01(Vector3.Distance(transform.position, explosionPosition) / explosionRadius);
            AddForce(away.normalized * (explosionForce * falloff));
        }

        /// <summary>
        /// Moves by velocity alone: no gravity, drag or mass applies and rotation never changes,
        /// while in Unity a Rigidbody with default settings also falls under gravity.
        /// </summary>
        internal void move(float deltaTime)
        {
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            transform.position = transform.position + velocity * deltaTime;
        }
    }

    public class Collider : Component { }

    public struct WheelHit
    {
        public Collider collider;
    }

    // Reports the collider that the host put under the wheel.
    public class WheelCollider : Collider
    {
        internal Collider ground;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit { collider = ground ? ground : null };
            return hit.collider;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public static class Physics
    {
        /// <summary>
        /// Tests only each object's position against the sphere and gives at most one collider per
        /// object, where Unity tests the shape of every collider.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> found = new List<Collider>();
            foreach (GameObject g in Engine.objects)
            {
                Collider c = g.GetComponent<Collider>();
                if (c && g.activeInScene && Vector3.Distance(g.transform.position, position) <= radius) found.Add(c);
            }
            return found.ToArray();
        }
    }

    // A sound plays for `length` seconds of game time.
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float length = 1;
        float playedAt = float.NegativeInfinity;

        public void Play() { playedAt = Time.time; }
        public bool isPlaying { get { return Time.time - playedAt < length; } }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    [Serializable]
    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    // Plays on activation when playOnAwake is set; alive while playing, for a second unless it loops.
    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        public bool loop = true;
        public bool enableEmission = true;
        bool playing;
        float startedAt;

        public void Play() { playing = true; startedAt = Time.time; }
        public bool isPlaying { get { return playing && (loop || Time.time - startedAt < 1); } }
        public bool IsAlive() { return isPlaying; }
    }

    public class Light : Behaviour { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }
}
