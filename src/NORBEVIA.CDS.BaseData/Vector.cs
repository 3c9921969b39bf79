/*
 * A serializable three-component vector whose public x, y and z fields are set by its constructor.
 */
using System;

namespace NORBEVIA.CDS.BaseData
{
	[Serializable]
	public struct Vector
	{
		#region Member

		public double x;
		public double y;
		public double z;

		#endregion Member

		#region Constructor

		public Vector(double x, double y, double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		#endregion Constructor
	}
}
