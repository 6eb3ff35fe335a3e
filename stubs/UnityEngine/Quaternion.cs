// Stand-in for the Unity engine's UnityEngine.Quaternion struct, which this machine lacks.
// It holds only what src/ calls; a Unity build references the engine's own UnityEngine.dll instead.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		private static double Dot(Quaternion a, Quaternion b)
		{
			return (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w;
		}

		/// <summary>
		/// The angle in degrees between two rotations: 2·acos(min(|a·b|, 1)).
		/// </summary>
		public static float Angle(Quaternion a, Quaternion b)
		{
			double dot = Math.Min(Math.Abs(Dot(a, b)), 1.0);
			return (float)(2.0 * Math.Acos(dot) * 180.0 / Math.PI);
		}

		/// <summary>
		/// Spherical interpolation from a to b on the shorter arc, t clamped to [0, 1], unit result.
		/// </summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Max(0f, Math.Min(1f, t));
			double dot = Dot(a, b);
			double sign = 1.0;
			if (dot < 0)
			{
				sign = -1.0;
				dot = -dot;
			}
			double wa = 1.0 - t;
			double wb = t;
			// Near-equal rotations: sin(theta) is close to 0, so a plain blend is used.
			if (dot < 0.9995)
			{
				double theta = Math.Acos(dot);
				double sin = Math.Sin(theta);
				wa = Math.Sin((1.0 - t) * theta) / sin;
				wb = Math.Sin(t * theta) / sin;
			}
			wb *= sign;
			double rx = wa * a.x + wb * b.x;
			double ry = wa * a.y + wb * b.y;
			double rz = wa * a.z + wb * b.z;
			double rw = wa * a.w + wb * b.w;
			double len = Math.Sqrt(rx * rx + ry * ry + rz * rz + rw * rw);
			Quaternion q = new Quaternion();
			q.x = (float)(rx / len);
			q.y = (float)(ry / len);
			q.z = (float)(rz / len);
			q.w = (float)(rw / len);
			return q;
		}
	}
}
