// Stand-in for UnityEngine's Animator, AudioSource, Camera, Collider, Rigidbody, SkinnedMeshRenderer, Material and
// UnityEngine.AI.NavMeshAgent, written for this game's calls. No rendering, sound or physics: plain holders, except that a
// Rigidbody moves by its velocity each fixed step and a NavMeshAgent walks straight to its destination (no navmesh).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }

    // remembers the state last played on each layer
    public class Animator : Behaviour
    {
        readonly Dictionary<int, string> states = new Dictionary<int, string>();
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => states[layer < 0 ? 0 : layer] = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(states.TryGetValue(layerIndex, out var s) ? s : null);
    }

    // silent
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public void Play() { }
    }

    public enum RenderMode { WorldSpace = 2 }

    public class Camera : Behaviour { }

    public class Collider : Component { }

    public enum RigidbodyConstraints { FreezeRotation = 112 }

    // no gravity or collisions (there are no colliders to land on): only velocity moves it
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        internal override void EngineTick(float dt, bool fixedStep)
        {
            if (fixedStep && go.activeInHierarchy) transform.position += velocity * dt;
        }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material { get; set; } = new Material();
    }
}

namespace UnityEngine.AI
{
    // walks its transform straight toward the destination at speed each frame, turning to face the way it goes
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool hasPath;
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool SetDestination(Vector3 target) { this.target = target; hasPath = true; return true; }

        internal override void EngineTick(float dt, bool fixedStep)
        {
            if (fixedStep || !hasPath || !isActiveAndEnabled) return;
            Vector3 pos = transform.position, to = target - pos;
            float left = to.magnitude - stoppingDistance;
            if (left <= 0) return;
            transform.position = pos + to.normalized * Mathf.Min(speed * dt, left);
            Vector3 flat = new Vector3(to.x, 0, to.z);
            if (flat != Vector3.zero) transform.rotation = Quaternion.LookRotation(flat);
        }
    }
}

namespace UnityEngine.UI
{
    // nothing from UnityEngine.UI is called; this marker only lets `using UnityEngine.UI;` resolve
    public static class UINamespaceMarker { }
}

namespace UnityEngine.Networking
{
    // nothing from UnityEngine.Networking is called; this marker only lets `using UnityEngine.Networking;` resolve
    public static class NetworkingNamespaceMarker { }
}
