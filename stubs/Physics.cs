// Stand-in for part of Unity's physics and rendering, not the engine: sphere colliders and their
// trigger messages, the character controller, rigidbodies, the camera's viewport and visibility.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        static HashSet<(Collider, Collider)> touching = new();
        public bool isTrigger;
        internal virtual float Radius => 0;

        // A pair with a trigger that starts overlapping gets OnTriggerEnter on both objects, one that
        // stops gets OnTriggerExit; a disabled or destroyed collider leaves its pairs with no message.
        internal static void Triggers()
        {
            var live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if ((live[i].isTrigger || live[j].isTrigger) && (live[i].transform.position - live[j].transform.position).magnitude < live[i].Radius + live[j].Radius)
                        now.Add((live[i], live[j]));
            foreach (var p in now.Except(touching).ToList()) Send(p, "OnTriggerEnter");
            foreach (var p in touching.Except(now).Where(p => live.Contains(p.Item1) && live.Contains(p.Item2)).ToList()) Send(p, "OnTriggerExit");
            touching = now;
        }

        static void Send((Collider a, Collider b) p, string message)
        {
            foreach (var c in p.a.gameObject.components.OfType<MonoBehaviour>().ToList()) c.Send(message, p.b);
            foreach (var c in p.b.gameObject.components.OfType<MonoBehaviour>().ToList()) c.Send(message, p.a);
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius => radius;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        internal override float Radius => radius;
        public void Move(Vector3 motion)
        {
            if (enabled) transform.position += motion;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
    }

    public class Renderer : Behaviour
    {
        // In the main camera's view: in front of it and inside the viewport.
        public bool isVisible => Camera.main is var cam && cam.WorldToViewportPoint(transform.position) is var v
            && v.z > cam.nearClipPlane && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, aspect = 16f / 9, nearClipPlane = 0.3f;
        public static Camera main => GameObject.all.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // Perspective: x and y run 0 to 1 across the view, z is the depth in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = p.z * MathF.Tan(fieldOfView * MathF.PI / 360);
            return new Vector3(0.5f + p.x / (h * aspect) / 2, 0.5f + p.y / h / 2, p.z);
        }
    }
}
