// Part of the plain stand-in of the Unity engine: Transform hierarchy (translation, rotation, scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each Transform keeps a parent and an ordered child list and stores only local position,
    /// rotation and scale; world values are worked out on each read by walking up through the
    /// parents, world setters convert back into the parent's frame, and SetParent also resyncs the
    /// GameObject tree through Engine.
    /// </summary>
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform par;
        internal readonly List<Transform> kids = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return par; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == this) return;
            Vector3 wp = position, ls = lossyScale; Quaternion wr = rotation;
            if (par != null) par.kids.Remove(this);
            par = p;
            if (p != null) p.kids.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                Vector3 s = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(s.x == 0 ? ls.x : ls.x / s.x, s.y == 0 ? ls.y : ls.y / s.y, s.z == 0 ? ls.z : ls.z / s.z);
            }
            Engine.SyncTree(go);
        }
        public Transform root { get { Transform t = this; while (t.par != null) t = t.par; return t; } }
        public int childCount { get { return kids.Count; } }
        public int GetChildCount() { return kids.Count; }
        public Transform GetChild(int index) { return kids[index]; }
        public int GetSiblingIndex() { return par == null ? 0 : par.kids.IndexOf(this); }
        public void DetachChildren() { foreach (Transform k in kids.ToArray()) k.parent = null; }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.par) if (t == p) return true; return false; }
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string n in name.Split('/'))
            {
                Transform f = null;
                foreach (Transform k in t.kids) if (k.go.name == n) { f = k; break; }
                if (f == null) return null;
                t = f;
            }
            return t;
        }
        public Transform FindChild(string name) { return Find(name); }
        public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }

        public Vector3 position
        {
            get { return par == null ? localPosition : par.TransformPoint(localPosition); }
            set { localPosition = par == null ? value : par.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return par == null ? localRotation : par.rotation * localRotation; }
            set { localRotation = par == null ? value : Quaternion.Inverse(par.rotation) * value; }
        }
        /// <summary>
        /// This is the plain componentwise product of the scales, ignoring rotation, while Unity's
        /// lossyScale takes a rotated, unevenly scaled parent into account.
        /// </summary>
        public Vector3 lossyScale { get { return par == null ? localScale : Vector3.Scale(par.lossyScale, localScale); } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return par == null ? v : par.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(localRotation) * ((par == null ? p : par.InverseTransformPoint(p)) - localPosition);
            return new Vector3(localScale.x == 0 ? 0 : v.x / localScale.x, localScale.y == 0 ? 0 : v.y / localScale.y, localScale.z == 0 ? 0 : v.z / localScale.z);
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

        public void Translate(Vector3 t) { Translate(t, Space.Self); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
        public void Translate(Vector3 t, Space space) { position += space == Space.Self ? TransformDirection(t) : t; }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(Vector3 eulers, Space space)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (space == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
        }
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
        // old API: angle in radians
        public void RotateAroundLocal(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point); rotation = q * rotation;
        }
        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Vector3 p) { LookAt(p, Vector3.up); }
        public void LookAt(Vector3 p, Vector3 up) { rotation = Quaternion.LookRotation(p - position, up); }
    }
}
