// Stand-in for the game engine's maths (UnityEngine): vectors, quaternions with the engine's Euler
// order (Z, then X, then Y), Mathf, Random, Bounds and Rect. Only what the scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float pX, float pY)
		{
			x = pX;
			y = pY;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y); }
		}

		public Vector2 normalized
		{
			get { return magnitude > 1E-05f ? this * (1 / magnitude) : new Vector2(0, 0); }
		}

		public static Vector2 operator +(Vector2 pA, Vector2 pB)
		{
			return new Vector2(pA.x + pB.x, pA.y + pB.y);
		}

		public static Vector2 operator -(Vector2 pA, Vector2 pB)
		{
			return new Vector2(pA.x - pB.x, pA.y - pB.y);
		}

		public static Vector2 operator *(Vector2 pA, float pScale)
		{
			return new Vector2(pA.x * pScale, pA.y * pScale);
		}

		public static implicit operator Vector3(Vector2 pVector)
		{
			return new Vector3(pVector.x, pVector.y, 0);
		}

		public static implicit operator Vector2(Vector3 pVector)
		{
			return new Vector2(pVector.x, pVector.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float pX, float pY, float pZ = 0)
		{
			x = pX;
			y = pY;
			z = pZ;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public float magnitude
		{
			get { return (float)Math.Sqrt(Dot(this, this)); }
		}

		public Vector3 normalized
		{
			get { return magnitude > 1E-05f ? this / magnitude : zero; }
		}

		public static float Distance(Vector3 pA, Vector3 pB)
		{
			return (pA - pB).magnitude;
		}

		public static float Dot(Vector3 pA, Vector3 pB)
		{
			return pA.x * pB.x + pA.y * pB.y + pA.z * pB.z;
		}

		public static Vector3 Cross(Vector3 pA, Vector3 pB)
		{
			return new Vector3(pA.y * pB.z - pA.z * pB.y, pA.z * pB.x - pA.x * pB.z, pA.x * pB.y - pA.y * pB.x);
		}

		public static Vector3 operator +(Vector3 pA, Vector3 pB)
		{
			return new Vector3(pA.x + pB.x, pA.y + pB.y, pA.z + pB.z);
		}

		public static Vector3 operator -(Vector3 pA, Vector3 pB)
		{
			return new Vector3(pA.x - pB.x, pA.y - pB.y, pA.z - pB.z);
		}

		public static Vector3 operator -(Vector3 pA)
		{
			return new Vector3(-pA.x, -pA.y, -pA.z);
		}

		public static Vector3 operator *(Vector3 pA, float pScale)
		{
			return new Vector3(pA.x * pScale, pA.y * pScale, pA.z * pScale);
		}

		public static Vector3 operator *(float pScale, Vector3 pA)
		{
			return pA * pScale;
		}

		public static Vector3 operator /(Vector3 pA, float pScale)
		{
			return pA * (1 / pScale);
		}

		/// <summary>
		/// Compares exactly, unlike Unity, whose == also counts vectors as equal when their
		/// difference is shorter than about 1e-5; Equals is exact in both.
		/// </summary>
		public static bool operator ==(Vector3 pA, Vector3 pB)
		{
			return pA.x == pB.x && pA.y == pB.y && pA.z == pB.z;
		}

		public static bool operator !=(Vector3 pA, Vector3 pB)
		{
			return !(pA == pB);
		}

		public override bool Equals(object pOther)
		{
			return pOther is Vector3 && this == (Vector3)pOther;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float pX, float pY, float pZ, float pW)
		{
			x = pX;
			y = pY;
			z = pZ;
			w = pW;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}

		public static Quaternion AngleAxis(float pAngle, Vector3 pAxis)
		{
			double half = pAngle * Math.PI / 360;
			Vector3 axis = pAxis.normalized * (float)Math.Sin(half);
			return new Quaternion(axis.x, axis.y, axis.z, (float)Math.Cos(half));
		}

		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y, as the engine does.
		/// </summary>
		public static Quaternion Euler(float pX, float pY, float pZ)
		{
			return AngleAxis(pY, Vector3.up) * AngleAxis(pX, Vector3.right) * AngleAxis(pZ, Vector3.forward);
		}

		public static Quaternion Inverse(Quaternion pRotation)
		{
			return new Quaternion(-pRotation.x, -pRotation.y, -pRotation.z, pRotation.w);
		}

		/// <summary>
		/// The angles that Euler turns back into this rotation, each in [0, 360).
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				double angleX = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				double angleY = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double angleZ = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(angleX), Degrees(angleY), Degrees(angleZ));
			}
		}

		static float Degrees(double pRadians)
		{
			float degrees = (float)(pRadians * 180 / Math.PI) % 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Quaternion operator *(Quaternion pA, Quaternion pB)
		{
			return new Quaternion(
				pA.w * pB.x + pA.x * pB.w + pA.y * pB.z - pA.z * pB.y,
				pA.w * pB.y + pA.y * pB.w + pA.z * pB.x - pA.x * pB.z,
				pA.w * pB.z + pA.z * pB.w + pA.x * pB.y - pA.y * pB.x,
				pA.w * pB.w - pA.x * pB.x - pA.y * pB.y - pA.z * pB.z);
		}

		public static Vector3 operator *(Quaternion pRotation, Vector3 pPoint)
		{
			Vector3 axis = new Vector3(pRotation.x, pRotation.y, pRotation.z);
			Vector3 turn = 2 * Vector3.Cross(axis, pPoint);
			return pPoint + pRotation.w * turn + Vector3.Cross(axis, turn);
		}
	}

	/// <summary>
	/// Only translation, rotation and scale, as TRS makes them.
	/// </summary>
	public struct Matrix4x4
	{
		Vector3 translation;
		Quaternion rotation;
		Vector3 scale;

		public static Matrix4x4 identity
		{
			get { return TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1)); }
		}

		public static Matrix4x4 TRS(Vector3 pTranslation, Quaternion pRotation, Vector3 pScale)
		{
			return new Matrix4x4 { translation = pTranslation, rotation = pRotation, scale = pScale };
		}

		public Vector3 MultiplyPoint(Vector3 pPoint)
		{
			return translation + rotation * new Vector3(pPoint.x * scale.x, pPoint.y * scale.y, pPoint.z * scale.z);
		}

		internal Vector3 InversePoint(Vector3 pPoint)
		{
			Vector3 point = Quaternion.Inverse(rotation) * (pPoint - translation);
			return new Vector3(point.x / scale.x, point.y / scale.y, point.z / scale.z);
		}
	}

	public static class Mathf
	{
		public static float Floor(float pValue)
		{
			return (float)Math.Floor(pValue);
		}

		public static float Ceil(float pValue)
		{
			return (float)Math.Ceiling(pValue);
		}

		public static int FloorToInt(float pValue)
		{
			return (int)Math.Floor(pValue);
		}

		/// <summary>
		/// Halves round to the even number, as in the engine.
		/// </summary>
		public static int RoundToInt(float pValue)
		{
			return (int)Math.Round(pValue);
		}

		public static float Clamp(float pValue, float pMin, float pMax)
		{
			return Math.Clamp(pValue, pMin, pMax);
		}

		public static int Abs(int pValue)
		{
			return Math.Abs(pValue);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// In [0, 1).
		/// </summary>
		public static float value
		{
			// Unity's Random.value can also return 1, as its range is inclusive; this stub never
			// reaches 1.
			get { return (float)random.NextDouble(); }
		}

		/// <summary>
		/// From pMin up to, not including, pMax.
		/// </summary>
		public static int Range(int pMin, int pMax)
		{
			return random.Next(pMin, pMax);
		}
	}

	public struct Bounds
	{
		public Vector3 min;
		public Vector3 max;

		public void SetMinMax(Vector3 pMin, Vector3 pMax)
		{
			min = pMin;
			max = pMax;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float pX, float pY, float pWidth, float pHeight)
		{
			x = pX;
			y = pY;
			width = pWidth;
			height = pHeight;
		}

		public bool Contains(Vector2 pPoint)
		{
			return pPoint.x >= x && pPoint.x < x + width && pPoint.y >= y && pPoint.y < y + height;
		}
	}
}
