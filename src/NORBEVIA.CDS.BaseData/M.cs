using System;

namespace NORBEVIA.CDS.BaseData
{
	public static class M
	{
		#region Constant

		/// <summary>
		/// 좌표 허용 오차
		/// </summary>
		public const double EPSILON3 = 1e-3;

		#endregion Constant

		#region Method

		/// <summary>
		/// Rad. -> Deg.
		/// </summary>
		public static double DEG(double rad)
		{
			return rad * 180 / Math.PI;
		}

		/// <summary>
		/// Deg. -> Rad.
		/// </summary>
		public static double RAD(double deg)
		{
			return deg * Math.PI / 180;
		}

		#endregion Method
	}
}
