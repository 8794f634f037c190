// Stand-in for the Unity engine (a host that is not rebuilt here): Component, Transform and Behaviour.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.tr; } }
        public Renderer renderer { get { return go.GetComponent<Renderer>(); } }
        public Collider collider { get { return go.GetComponent<Collider>(); } }
        public ParticleSystem particleSystem { get { return go.GetComponent<ParticleSystem>(); } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.BroadcastMessage(methodName, parameter, options); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, null, options); }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessageUpwards(methodName, value, options); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { go.SendMessageUpwards(methodName, null, options); }
    }

    // Local position, rotation and scale under the parent; world values are worked out through the parents.
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Internal fields here, so game code cannot reach them; in Unity, localPosition and
        /// localRotation are public properties.
        /// </summary>
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Internal here, unlike Unity, where lossyScale is a public read-only property.
        /// </summary>
        internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + Quaternion.Rotate(parentT.rotation, Vector3.Scale(parentT.lossyScale, localPosition)); }
            set { localPosition = parentT == null ? value : Vector3.Scale(Quaternion.Rotate(Quaternion.Inverse(parentT.rotation), Vector3.Minus(value, parentT.position)), Vector3.Reciprocal(parentT.lossyScale)); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : Quaternion.Mul(parentT.rotation, localRotation); }
            set { localRotation = parentT == null ? value : Quaternion.Mul(Quaternion.Inverse(parentT.rotation), value); }
        }

        public Vector3 up { get { return Quaternion.Rotate(rotation, Vector3.up); } }

        // Re-parenting keeps the world position, rotation and scale.
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
                localScale = value == null ? s : Vector3.Scale(s, Vector3.Reciprocal(value.lossyScale));
                GameObject.SyncTree(go);
            }
        }

        public void Rotate(Vector3 eulerAngles) { localRotation = Quaternion.Mul(localRotation, Quaternion.Euler(eulerAngles)); }
        public void Translate(Vector3 translation) { position = position + Quaternion.Rotate(rotation, translation); }
    }

    public class Behaviour : Component
    {
        internal bool en = true;

        public bool enabled
        {
            get { return en; }
            set
            {
                if (en == value) return;
                en = value;
                if (this is MonoBehaviour) ((MonoBehaviour)this).Sync();
            }
        }
    }
}
