using System;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A point or direction in the 3-D chart space.
	/// </summary>
	public class Vector3D
	{
		public float x;
		public float y;
		public float z;

		public Vector3D()
		{
		}

		public Vector3D(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3D(Vector3D v) : this(v.x, v.y, v.z)
		{
		}

		/// <summary>
		/// A new unit vector along x.
		/// </summary>
		public static Vector3D XDir
		{
			get { return new Vector3D(1, 0, 0); }
		}

		/// <summary>
		/// A new unit vector along y.
		/// </summary>
		public static Vector3D YDir
		{
			get { return new Vector3D(0, 1, 0); }
		}

		/// <summary>
		/// A new unit vector along z.
		/// </summary>
		public static Vector3D ZDir
		{
			get { return new Vector3D(0, 0, 1); }
		}

		/// <summary>
		/// a + b, as a new vector.
		/// </summary>
		public static Vector3D add(Vector3D a, Vector3D b)
		{
			return new Vector3D(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		/// <summary>
		/// a - b, as a new vector.
		/// </summary>
		public static Vector3D sub(Vector3D a, Vector3D b)
		{
			return new Vector3D(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// s * v, as a new vector.
		/// </summary>
		public static Vector3D scale(float s, Vector3D v)
		{
			return new Vector3D(s * v.x, s * v.y, s * v.z);
		}

		/// <summary>
		/// Length of the vector.
		/// </summary>
		public float length()
		{
			return (float)Math.Sqrt(x * x + y * y + z * z);
		}

		/// <summary>
		/// Scales this vector to length 1 (a zero vector stays zero); returns this.
		/// </summary>
		public Vector3D normalize()
		{
			float l = length();
			if (l > 0)
			{
				x /= l;
				y /= l;
				z /= l;
			}
			return this;
		}

		/// <summary>
		/// Negates this vector; returns this.
		/// </summary>
		public Vector3D reverse()
		{
			x = -x;
			y = -y;
			z = -z;
			return this;
		}
	}
}
