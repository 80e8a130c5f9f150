// Stand-in of the Unity engine's physics, plain: box colliders around their object's position,
// a character controller that moves and stays on the ground, bodies that fall, slow and move each
// frame, and a raycast that hits whatever the host put the pointer over. Not the engine itself.
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal bool Overlaps(Collider other)
        {
            var d = transform.position - other.transform.position;
            var s = (size + other.size) / 2;
            return Mathf.Abs(d.x) < s.x && Mathf.Abs(d.y) < s.y && Mathf.Abs(d.z) < s.z;
        }
    }

    public class BoxCollider : Collider { }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            var p = transform.position + motion;
            if (p.y < 0) p.y = 0;
            transform.position = p;
        }
    }

    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16,
        FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        public float mass = 1, drag;
        public bool useGravity = true;

        /// <summary>The engine's default force mode over one fixed step of 0.02 s.</summary>
        public void AddForce(Vector3 force) => velocity += force / mass * 0.02f;

        internal void Step(float dt)
        {
            if ((constraints & RigidbodyConstraints.FreezePosition) == RigidbodyConstraints.FreezePosition) return;
            if (useGravity) velocity.y -= 9.81f * dt;
            velocity *= Mathf.Max(0, 1 - drag * dt);
            var p = transform.position + velocity * dt;
            var ground = (GetComponent<Collider>()?.size.y ?? 0) / 2;
            if (p.y < ground)
            {
                p.y = ground;
                if (velocity.y < 0) velocity.y = 0;
            }
            transform.position = p;
        }
    }

    public struct Ray { }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>There is no screen: the ray hits the collider of the object under the pointer, if it is active.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { collider = PlayerLoop.PointerCollider };
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => PlayerLoop.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
        public Ray ScreenPointToRay(Vector3 position) => new Ray();
    }
}
