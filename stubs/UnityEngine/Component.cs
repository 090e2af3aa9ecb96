// Stand-in for UnityEngine.Component, Behaviour and Transform: components attached to a
// GameObject, and the parent/child hierarchy with local and world position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        GameObject owner;

        internal void Attach(GameObject go) => owner = go;

        public GameObject gameObject => owner;

        public Transform transform => owner?.transform;

        public override string name { get => owner != null ? owner.name : base.name; set { if (owner != null) owner.name = value; else base.name = value; } }

        public T GetComponent<T>() => owner.GetComponent<T>();

        public Component GetComponent(Type type) => owner.GetComponent(type);

        public T[] GetComponents<T>() => owner.GetComponents<T>();

        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string methodName) => owner.SendMessage(methodName);

        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) => owner.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && gameObject != null && gameObject.activeInHierarchy)
                {
                    if (value) Engine.Activate(mb);
                    else Engine.SendDisable(mb);
                }
            }
        }

        internal void enabledSilently(bool value) => enabledFlag = value;

        public bool isActiveAndEnabled => enabledFlag && gameObject != null && gameObject.activeInHierarchy;
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        internal void parentDirect(Transform p) => parentTransform = p;

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform) return;
            var world = position;
            Engine.ChangeHierarchy(gameObject, () =>
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                else Engine.RemoveRoot(gameObject);
                parentTransform = newParent;
                if (newParent != null) newParent.children.Add(this);
                else if (!gameObject.isAsset) Engine.AddRoot(gameObject);
            });
            // Only the world position is kept here; Unity, with worldPositionStays, also keeps the
            // world rotation and scale.
            if (worldPositionStays) position = world;
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>Finds a descendant by a path of names joined with '/'.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (var part in path.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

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

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return gameObject;
            foreach (var c in children.ToArray())
                foreach (var g in c.SelfAndDescendants()) yield return g;
        }
    }
}
