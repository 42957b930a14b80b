// Stand-in for the Unity engine's Transform and the math types that the scripts use. A parent
// carries its children along: a child's world position is its parent's world position plus its
// local position, and its world angles are the parent's plus its own (the parent's rotation and
// scale do not turn or stretch the offset).
namespace UnityEngine
{
    public class Transform : Component
    {
        Transform _parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>Reparenting keeps the world position and angles, as the engine does.</summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 worldPosition = position;
                Vector3 worldAngles = eulerAngles;
                _parent = value;
                position = worldPosition;
                eulerAngles = worldAngles;
            }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return _parent == null ? localRotation.eulerAngles : _parent.eulerAngles + localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(_parent == null ? value : value - _parent.eulerAngles); }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
    }

    /// <summary>Holds Euler angles only; nothing in the scripts composes rotations.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };

        public override string ToString() => eulerAngles.ToString();
    }
}
