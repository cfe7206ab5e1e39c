// Stand-in for UnityEngine.Transform (plain hierarchy; world position = parent position + parent scale * local, rotation kept as state).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }
		public Vector3 position
		{
			get { return parentT == null ? lp : parentT.position + Vector3.Scale(parentT.lossyScale, lp); }
			set
			{
				if (parentT == null) { lp = value; return; }
				Vector3 s = parentT.lossyScale, d = value - parentT.position;
				lp = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
		public Quaternion rotation
		{
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public void Translate(Vector3 v) { position += v; }
		/// <summary>
		/// The Space argument is ignored and moves are always in world axes. In Unity, Space.Self,
		/// which is also the default of the one-argument form, turns the move by the object's
		/// rotation.
		/// </summary>
		public void Translate(Vector3 v, Space space) { position += v; }
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
		public void Translate(float x, float y, float z, Space space) { position += new Vector3(x, y, z); }

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == this || p == parentT) return;
			Vector3 wp = position, wscale = lossyScale;
			Quaternion wr = rotation;
			Engine.ChangeActive(go, () =>
			{
				if (parentT != null) parentT.children.Remove(this);
				parentT = p;
				if (p != null) p.children.Add(this);
			});
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 s = parentT == null ? Vector3.one : parentT.lossyScale;
				ls = new Vector3(Div(wscale.x, s.x), Div(wscale.y, s.y), Div(wscale.z, s.z));
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// A path that is not there is made of blank objects, as a scene would have held them.
		public Transform Find(string path) { return FindPath(path, true); }
		/// <summary>
		/// A missing path yields made-up objects here, as it does in Find, where Unity would return
		/// null.
		/// </summary>
		public Transform FindChild(string path) { return FindPath(path, true); }
		internal Transform FindPath(string path, bool make)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (!c.dead && c.go.name == part) { next = c; break; }
				if (next == null)
				{
					if (!make) return null;
					var g = new GameObject(part) { blank = true };
					g.tr.SetParent(t, false);
					next = g.tr;
				}
				t = next;
			}
			return t;
		}
	}
}
