// Stand-in for the game engine's 2D physics, sprite and audio components: bodies take forces
// and torques as velocity changes, joint motors turn their joints, and there is no collision
// physics (collisions and triggers come as messages from the host).
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        public float angularVelocity;

        public void AddForce(Vector2 force)
        {
            if (!isKinematic) velocity = velocity + force * Time.fixedDeltaTime;
        }

        public void AddTorque(float torque)
        {
            if (!isKinematic) angularVelocity += torque * Time.fixedDeltaTime;
        }
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    /// <summary>While useMotor is set, the joint turns by the motor's speed each physics step.</summary>
    public class HingeJoint2D : Component
    {
        public bool useMotor;
        public JointMotor2D motor;
        public float jointAngle;
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    /// <summary>A source that does not loop counts as playing for one second after Play.</summary>
    public class AudioSource : Behaviour
    {
        public bool loop;
        bool playing;
        float startedAt;
        public bool isPlaying => playing && (loop || Time.time - startedAt < 1f);
        public void Play() { playing = true; startedAt = Time.time; }
        public void Stop() => playing = false;
    }
}
