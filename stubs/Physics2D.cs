// Stand-in for the Unity engine (UnityEngine): plain 2D physics, written from what the game's scripts
// call. Bodies keep their velocity and spin; there are no shapes and no collision detection: the host
// reports contacts through Engine.Trigger and Engine.Contact.
namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>Degrees per second; each frame turns the object by it.</summary>
        public float angularVelocity;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;

        public void AddTorque(float torque) => angularVelocity += torque;
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public class SurfaceEffector2D : Component
    {
        public float speed;
    }
}
