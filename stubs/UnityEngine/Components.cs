// Stand-in for Unity's built-in components and assets that the scripts touch: audio, camera,
// light, animation, materials, colliders and the physics ray cast, and render settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool mute, loop;
        public bool isPlaying { get; private set; }

        public void Play() { if (enabled) isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Light : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;

        // A ray from the camera along its facing.
        public Ray ViewportPointToRay(Vector3 position)
        {
            // The viewport point is ignored, so every point gives the centre ray; Unity aims the
            // ray through the given point.
            return new Ray(transform.position, transform.forward);
        }
    }

    // Animator and Animation remember what they were told.
    public class Animator : Behaviour
    {
        public readonly List<string> Told = new List<string>();
        public void SetTrigger(string name) { Told.Add(name); }
    }

    public class Animation : Behaviour
    {
        public readonly List<string> Told = new List<string>();

        public bool Play(string animation)
        {
            Told.Add(animation);
            return true;
        }
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public static class Physics
    {
        // The nearest active object with a collider along the ray, within the distance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool hit = false;
            foreach (Component c in Engine.Active())
            {
                // Only sphere colliders count here; Unity's ray cast tests every collider type.
                if (!(c is SphereCollider sphere)) continue;
                Vector3 to = sphere.transform.position - ray.origin;
                float along = to.x * ray.direction.x + to.y * ray.direction.y + to.z * ray.direction.z;
                float apart = to.x * to.x + to.y * to.y + to.z * to.z - along * along;
                if (apart > sphere.radius * sphere.radius) continue;
                float distance = along - (float)Math.Sqrt(sphere.radius * sphere.radius - apart);
                if (distance < 0 || distance > best) continue;
                best = distance;
                hit = true;
                hitInfo = new RaycastHit { transform = sphere.transform };
            }
            return hit;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Light sun;
        public static bool fog;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0 }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The load happens at the end of the frame.
        public static void LoadSceneAsync(string sceneName) { Engine.Request(sceneName); }
        public static void LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { Engine.Request(sceneBuildIndex); }

        public static Scene GetActiveScene()
        {
            // Before any scene loads, the index is -1 and the name is null; Unity always reports a
            // loaded scene.
            return new Scene { buildIndex = Engine.current, name = Engine.current >= 0 ? Engine.scenes[Engine.current].Key : null };
        }
    }
}
