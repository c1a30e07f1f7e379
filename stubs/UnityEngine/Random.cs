// Stand-in for UnityEngine.Random (plain engine stand-in; seedable, backed by System.Random).
using System;

namespace UnityEngine
{
	public sealed partial class Random
	{
		static int s_Seed = Environment.TickCount;
		static System.Random s_Rng = new System.Random(s_Seed);

		public static int seed
		{
			get { return s_Seed; }
			set
			{
				s_Seed = value;
				s_Rng = new System.Random(value);
			}
		}

		/// <summary>
		/// Both value and the float Range draw from NextDouble, which stays below 1, so 1 and max
		/// never come back here, while Unity includes both ends.
		/// </summary>
		public static float value
		{
			get { return (float)s_Rng.NextDouble(); }
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)s_Rng.NextDouble();
		}

		public static int Range(int min, int max)
		{
			if (min == max)
				return min;
			if (min < max)
				return s_Rng.Next(min, max);
			return min - s_Rng.Next(0, min - max);
		}

		public static Vector3 onUnitSphere
		{
			get
			{
				float z = Range(-1f, 1f);
				float t = Range(0f, Mathf.PI * 2f);
				float r = Mathf.Sqrt(Math.Max(0f, 1f - z * z));
				return new Vector3(r * Mathf.Cos(t), r * Mathf.Sin(t), z);
			}
		}

		public static Vector3 insideUnitSphere
		{
			get { return onUnitSphere * (float)Math.Pow(s_Rng.NextDouble(), 1.0 / 3.0); }
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				float t = Range(0f, Mathf.PI * 2f);
				float r = (float)Math.Sqrt(s_Rng.NextDouble());
				return new Vector2(r * Mathf.Cos(t), r * Mathf.Sin(t));
			}
		}

		public static Quaternion rotation
		{
			get
			{
				double u1 = s_Rng.NextDouble(), u2 = s_Rng.NextDouble(), u3 = s_Rng.NextDouble();
				double a = Math.Sqrt(1.0 - u1), b = Math.Sqrt(u1);
				return new Quaternion((float)(a * Math.Sin(2 * Math.PI * u2)), (float)(a * Math.Cos(2 * Math.PI * u2)),
					(float)(b * Math.Sin(2 * Math.PI * u3)), (float)(b * Math.Cos(2 * Math.PI * u3)));
			}
		}
	}
}
