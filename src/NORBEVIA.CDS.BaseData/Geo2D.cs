using System;

namespace NORBEVIA.CDS.BaseData
{
	public static class Geo2D
	{
		#region 호

		/// <summary>
		/// 시작점, 끝점, Bulge(부호 있는 호의 높이, 반시계방향이 양)로 호의 중심점을 구함
		/// </summary>
		public static Point2D GetCenter(Point2D p1, Point2D p2, double bulge)
		{
			Vector2D chord = p2 - p1;
			double half = ~chord / 2;

			return p1 + chord * 0.5 + chord.Normalize.RotateL90 * ((half * half - bulge * bulge) / (2 * bulge));
		}

		/// <summary>
		/// 세 점을 지나는 원의 중심점을 구함 (세 점이 한 직선 위에 있으면 false, 중심점 = p1)
		/// </summary>
		public static bool GetCenterCircle(Point2D p1, Point2D p2, Point2D p3, out Point2D center)
		{
			Vector2D vtr2 = p2 - p1;
			Vector2D vtr3 = p3 - p1;
			double d = 2 * (vtr2 ^ vtr3);

			center = p1;
			if (d == 0)
				return false;

			double len2 = vtr2.x * vtr2.x + vtr2.y * vtr2.y;
			double len3 = vtr3.x * vtr3.x + vtr3.y * vtr3.y;
			center.SetValue(p1.x + (vtr3.y * len2 - vtr2.y * len3) / d, p1.y + (vtr2.x * len3 - vtr3.x * len2) / d);

			return true;
		}

		/// <summary>
		/// 현의 양 끝점과 반지름(반시계방향이 양)으로 Bulge를 구함
		/// </summary>
		/// <param name="inside">true : 작은 호(진행각 ≤ π), false : 큰 호</param>
		public static double GetBulge(Point2D p1, Point2D p2, double radius, bool inside)
		{
			double half = ~(p2 - p1) / 2;
			double r = Math.Abs(radius);
			// 반지름이 현의 반보다 작으면 반원으로 봄
			double dis = Math.Sqrt(Math.Max(r * r - half * half, 0));

			return Math.Sign(radius) * (inside ? r - dis : r + dis);
		}

		#endregion 호

		#region 각

		/// <summary>
		/// 각을 정규화 함
		/// </summary>
		/// <param name="positive">true : [0, 2π), false : (-π, π]</param>
		public static double InAngle(double rad, bool positive)
		{
			double ang = rad % (2 * Math.PI);
			if (ang < 0)
				ang += 2 * Math.PI;
			if (ang >= 2 * Math.PI)
				ang = 0;
			if (!positive && ang > Math.PI)
				ang -= 2 * Math.PI;

			return ang;
		}

		#endregion 각
	}
}
