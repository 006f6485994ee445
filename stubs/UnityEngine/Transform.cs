// Stand-in for the Unity engine: Transform (hierarchy, local and world position, rotation and scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 mPosition;
		Quaternion mRotation = Quaternion.identity;
		Vector3 mScale = Vector3.one;
		internal static int clock;
		internal int stamp;

		internal Transform() { }

		public Vector3 localPosition { get { return mPosition; } set { mPosition = value; stamp = ++clock; } }
		public Quaternion localRotation { get { return mRotation; } set { mRotation = value; stamp = ++clock; } }
		public Vector3 localScale { get { return mScale; } set { mScale = value; stamp = ++clock; } }
		public Vector3 localEulerAngles { get { return mRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Multiplies the local scales axis by axis and ignores rotation, unlike Unity, which takes
		/// lossyScale from the world matrix, so a rotated child under a non-uniformly scaled parent
		/// gets a different value there.
		/// </summary>
		public Vector3 lossyScale { get { return parentT == null ? mScale : Vector3.Scale(parentT.lossyScale, mScale); } }

		public Vector3 position
		{
			get { return parentT == null ? mPosition : parentT.TransformPoint(mPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? mRotation : parentT.rotation * mRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = mPosition + mRotation * Vector3.Scale(mScale, p);
			return parentT == null ? q : parentT.TransformPoint(q);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentT != null) p = parentT.InverseTransformPoint(p);
			return Divide(Quaternion.Inverse(mRotation) * (p - mPosition), mScale);
		}

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				if ((object)value == parentT) return;
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				stamp = ++clock;
				position = pos;
				rotation = rot;
				localScale = value == null ? scale : Divide(scale, value.lossyScale);
				gameObject.RefreshTree();
			}
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentT != null) t = t.parentT;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = mRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

		public void Rotate(Vector3 axis, float angle) { localRotation = mRotation * Quaternion.AngleAxis(angle, axis); }
	}
}
