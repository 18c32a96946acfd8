// Stand-in for UnityEngine.Transform: a hierarchy of local positions, rotations and scales.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent => parentTransform;
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;

        public Vector3 lossyScale =>
            parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 up => rotation * Vector3.up;

        internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(eulers);
            rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
        }

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);

        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.Self ? rotation * translation : translation;

        public void LookAt(Transform target, Vector3 worldUp) =>
            rotation = Quaternion.LookRotation(target.position - position, worldUp);

        /// <summary>
        /// Only direct children are searched, by exact name; Unity's lookup also follows paths such
        /// as "a/b".
        /// </summary>
        public Transform FindChild(string name) => children.Find(c => c.name == name);

        /// <summary>Callers pass worldPositionStays false only: the local position and rotation are kept.</summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.roots.Add(gameObject);
        }
    }
}
