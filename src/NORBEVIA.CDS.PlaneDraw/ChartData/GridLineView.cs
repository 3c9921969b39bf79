/*
 * Holds the line patterns for major and minor grid lines on both axes, with a separate set for the
 * secondary axes. Each is stored behind a plain get/set property.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
	public struct GridLineView
	{
		private PatternLine xMajor;
		private PatternLine xMinor;
		private PatternLine yMajor;
		private PatternLine yMinor;	
		private PatternLine xMajorSecondary;
		private PatternLine xMinorSecondary;
		private PatternLine yMajorSecondary;
		private PatternLine yMinorSecondary;

		public PatternLine XMajor{
			get {return xMajor;}
			set {xMajor = value;}
		}
		public PatternLine XMinor{
			get {return xMinor;}
			set {xMinor = value;}
		}
		public PatternLine YMajor{
			get {return yMajor;}
			set {yMajor = value;}
		}
		public PatternLine YMinor{
			get {return yMinor;}
			set {yMinor = value;}
		}

		public PatternLine XMajorSecondary{
			get {return xMajorSecondary;}
			set {xMajorSecondary = value;}
		}
		public PatternLine XMinorSecondary{
			get {return xMinorSecondary;}
			set {xMinorSecondary = value;}
		}
		public PatternLine YMajorSecondary{
			get {return yMajorSecondary;}
			set {yMajorSecondary = value;}
		}
		public PatternLine YMinorSecondary{
			get {return yMinorSecondary;}
			set {yMinorSecondary = value;}
		}

		/// <summary>
		/// Defaults: only the primary major grid lines stay visible. Every minor line and all
		/// secondary lines get `PatternViewType.None` after their base setup.
		/// </summary>
		public void NormalSetting(){
			xMajor.NormalSetting();
			yMajor.NormalSetting();
			xMinor.NormalSetting();
			yMinor.NormalSetting();
			xMinor.ViewType=PatternViewType.None;
			yMinor.ViewType=PatternViewType.None;
			
			xMajorSecondary.NormalSetting();
			yMajorSecondary.NormalSetting();
			xMinorSecondary.NormalSetting();
			yMinorSecondary.NormalSetting();
			xMajorSecondary.ViewType=PatternViewType.None;
			yMajorSecondary.ViewType=PatternViewType.None;
			xMinorSecondary.ViewType=PatternViewType.None;
			yMinorSecondary.ViewType=PatternViewType.None;			
		}
	}
}
