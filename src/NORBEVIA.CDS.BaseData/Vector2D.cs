using System;

namespace NORBEVIA.CDS.BaseData
{
	[Serializable]
	public struct Vector2D
	{
		#region Member

		/// <summary>
		/// X 성분
		/// </summary>
		public double x;

		/// <summary>
		/// Y 성분
		/// </summary>
		public double y;

		#endregion Member

		#region Property

		/// <summary>
		/// 벡터의 길이 (Read-Only)
		/// </summary>
		public double AbsoluteValue
		{
			get { return Math.Sqrt(this.x * this.x + this.y * this.y); }
		}

		/// <summary>
		/// 단위 벡터 (Read-Only, 길이가 0이면 (0, 0))
		/// </summary>
		public Vector2D Normalize
		{
			get
			{
				double length = this.AbsoluteValue;
				if (length == 0)
					return this;

				return new Vector2D(this.x / length, this.y / length);
			}
		}

		/// <summary>
		/// x축과 이루는 각 [0, 2π) (Rad.)
		/// </summary>
		public double GetRad2PI
		{
			get
			{
				double rad = Math.Atan2(this.y, this.x);
				if (rad < 0)
					rad += 2 * Math.PI;
				// 아주 작은 음의 각은 2π 로 반올림되므로 0 으로 맞춤
				if (rad >= 2 * Math.PI)
					rad = 0;

				return rad;
			}
		}

		/// <summary>
		/// x축과 이루는 각 (-π, π] (Rad.)
		/// </summary>
		public double GetRadSignPI
		{
			get { return Math.Atan2(this.y, this.x); }
		}

		/// <summary>
		/// 시계방향으로 90도 회전한 벡터
		/// </summary>
		public Vector2D RotateR90
		{
			get { return new Vector2D(this.y, -this.x); }
		}

		/// <summary>
		/// 반시계방향으로 90도 회전한 벡터
		/// </summary>
		public Vector2D RotateL90
		{
			get { return new Vector2D(-this.y, this.x); }
		}

		/// <summary>
		/// Y 성분의 부호를 바꾼 벡터 (회전 각 벡터의 역회전)
		/// </summary>
		public Vector2D MirrorVert
		{
			get { return new Vector2D(this.x, -this.y); }
		}

		/// <summary>
		/// 같은 좌표의 점
		/// </summary>
		public Point2D ToPoint2D
		{
			get { return new Point2D(this.x, this.y); }
		}

		#endregion Property

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="x">X 성분</param>
		/// <param name="y">Y 성분</param>
		public Vector2D(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		#endregion Constructor

		#region Method

		/// <summary>
		/// 성분 값 설정
		/// </summary>
		public void SetValue(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// 각에 해당하는 단위 벡터 (cos, sin)
		/// </summary>
		/// <param name="rad">각 (Rad.)</param>
		public static Vector2D GetVector(double rad)
		{
			return new Vector2D(Math.Cos(rad), Math.Sin(rad));
		}

		/// <summary>
		/// 직선의 방향에 대칭인 벡터
		/// </summary>
		/// <param name="line">대칭 직선</param>
		public Vector2D GetMirror(Line2D line)
		{
			Vector2D dir = line.GetDir.Normalize;
			double dot2 = 2 * (this.x * dir.x + this.y * dir.y);

			return new Vector2D(dir.x * dot2 - this.x, dir.y * dot2 - this.y);
		}

		/// <summary>
		/// 이 벡터에서 other 벡터까지 진행한 각의 각 벡터 (GetRad2PI 가 부호 없는 진행각)
		/// </summary>
		/// <param name="other">끝 벡터</param>
		/// <param name="ccw">true : 반시계방향, false : 시계방향</param>
		public Vector2D GetIncludeAng(Vector2D other, bool ccw)
		{
			double cross = this ^ other;

			return new Vector2D(this.x * other.x + this.y * other.y, ccw ? cross : -cross);
		}

		#endregion Method

		#region 연산자

		public static Vector2D operator *(Vector2D vtr, double scale)
		{
			return new Vector2D(vtr.x * scale, vtr.y * scale);
		}

		public static Vector2D operator -(Vector2D vtr)
		{
			return new Vector2D(-vtr.x, -vtr.y);
		}

		/// <summary>
		/// 외적 (a.x * b.y - a.y * b.x)
		/// </summary>
		public static double operator ^(Vector2D vtr1, Vector2D vtr2)
		{
			return vtr1.x * vtr2.y - vtr1.y * vtr2.x;
		}

		/// <summary>
		/// 벡터의 길이
		/// </summary>
		public static double operator ~(Vector2D vtr)
		{
			return vtr.AbsoluteValue;
		}

		#endregion 연산자
	}
}
