using System;

namespace NORBEVIA.CDS.BaseData
{
	[Serializable]
	public struct Point2D
	{
		#region Member

		/// <summary>
		/// X 좌표
		/// </summary>
		public double x;

		/// <summary>
		/// Y 좌표
		/// </summary>
		public double y;

		#endregion Member

		#region Property

		/// <summary>
		/// 원점에서 점까지의 위치 벡터 (Read-Only)
		/// </summary>
		public Vector2D ToVector
		{
			get { return new Vector2D(this.x, this.y); }
		}

		#endregion Property

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="x">X 좌표</param>
		/// <param name="y">Y 좌표</param>
		public Point2D(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		#endregion Constructor

		#region Method

		/// <summary>
		/// 좌표 값 설정
		/// </summary>
		public void SetValue(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// 특정 점을 중심으로 회전 각 벡터(cos, sin)만큼 회전시킨 점을 얻어옴 (양의 각 = 반시계방향)
		/// </summary>
		/// <param name="center">회전 중심점</param>
		/// <param name="angleVector">회전 각 벡터</param>
		public Point2D Rotate(Point2D center, Vector2D angleVector)
		{
			if (~angleVector == 0)
				return this;

			Vector2D ang = angleVector.Normalize;
			Vector2D vtr = this - center;

			return new Point2D(center.x + vtr.x * ang.x - vtr.y * ang.y, center.y + vtr.x * ang.y + vtr.y * ang.x);
		}

		/// <summary>
		/// 직선에 대칭인 점을 얻어옴 (2 * 수선의 발 - 점, 직선의 방향 벡터가 단위 벡터가 아니어도 됨)
		/// </summary>
		/// <param name="line">대칭 직선</param>
		public Point2D GetMirror(Line2D line)
		{
			Vector2D dir = line.GetDir;

			return this + dir.RotateR90 * (2 * line.GetDisSign(this) / (dir.x * dir.x + dir.y * dir.y));
		}

		public override bool Equals(object obj)
		{
			return obj is Point2D && this == (Point2D)obj;
		}

		public override int GetHashCode()
		{
			// -0.0 == 0.0 이므로 + 0.0 으로 부호를 없앤 후 Hash 값을 구함
			return (this.x + 0.0).GetHashCode() ^ (this.y + 0.0).GetHashCode();
		}

		#endregion Method

		#region 연산자

		public static Vector2D operator -(Point2D point1, Point2D point2)
		{
			return new Vector2D(point1.x - point2.x, point1.y - point2.y);
		}

		public static Point2D operator +(Point2D point, Vector2D move)
		{
			return new Point2D(point.x + move.x, point.y + move.y);
		}

		public static Point2D operator -(Point2D point, Vector2D move)
		{
			return new Point2D(point.x - move.x, point.y - move.y);
		}

		public static Point2D operator *(Point2D point, double scale)
		{
			return new Point2D(point.x * scale, point.y * scale);
		}

		public static bool operator ==(Point2D point1, Point2D point2)
		{
			return point1.x == point2.x && point1.y == point2.y;
		}

		public static bool operator !=(Point2D point1, Point2D point2)
		{
			return !(point1 == point2);
		}

		#endregion 연산자
	}
}
