/*
 * Picks a chart axis's range and tick spacing from the data limits held in `scale` and writes the
 * results back into `scale`. The three methods share one pipeline. They pad the data range, find a
 * power of ten that fits the span, step the major unit through the 1, 2, 5 sequence until ticks
 * are neither crowded nor sparse, then round the axis ends to that unit. `SetScale(planeScale)`
 * measures tick spacing with a fixed scale. The three-argument overload maps the span onto a
 * primary axis's range. `SetSize` fits the axis into a pixel length and returns the resulting
 * units-per-value ratio.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
	using System;
    using System.Drawing;
    using NORBEVIA.CDS.BaseData;

	public class FormatAxis
	{	
		/// <summary>
		/// Smallest drawn distance between two major ticks that the spacing search accepts;
		/// narrower spacing makes it grow the unit.
		/// </summary>
		private static double minDrawSpace=55;
		/// <summary>
		/// Upper bound on major tick count when the search tries a finer unit; a halving that would
		/// give more ticks than this is rejected.
		/// </summary>
		private static int maxUnitNumber=15;

		public bool isShow;   //축 보이기 유무
		public AxisPattensFormat pattens; //AxisLine 점프 내부 포함
		public AxisScaleFormat scale; //Scale 설정
		public FontFormat font;
		public int decinalPlaces;
		public string title;
		public TickMarkLabelType titleLocationType;
		public FontFormat titleFont;

		public AxisShowType secondaryShowType;
		public bool isSecondaryPrivateRange;
		public double secondaryPrivateSize;


		/// <summary>
		/// Default axis: visible, font size 8, no decimals, no title. The value-typed format fields
		/// are initialised in place through `NormalSetting` rather than created with `new`.
		/// </summary>
		public FormatAxis(){
			isShow=true;
			pattens.NormalSetting();
			scale.NormalSetting();
			font.NormalSetting();
			font.Size=8;
			decinalPlaces=0;
			
			title="";
			titleLocationType=TickMarkLabelType.None;
			titleFont.NormalSetting();
			
			secondaryShowType=AxisShowType.AutoHide;
			isSecondaryPrivateRange=false;
			secondaryPrivateSize=-1;
		}

		/// <summary>
		/// Copies every field of `data` one by one; `Clone` is built on this.
		/// </summary>
		public FormatAxis(FormatAxis data){
			isShow=data.isShow;
			pattens=data.pattens;
			scale=data.scale;
			font=data.font;
			decinalPlaces=data.decinalPlaces;

			title=data.title;
			titleLocationType=data.titleLocationType;
			titleFont=data.titleFont;

			secondaryShowType=data.secondaryShowType;
			isSecondaryPrivateRange=data.isSecondaryPrivateRange;
			secondaryPrivateSize=data.secondaryPrivateSize;
		}

		public FormatAxis Clone(){
			return new FormatAxis(this);
		}

		//////////////////////////////////////////////////////////////////////////////////
		//	축 값 자동계산 
		public void SetScale(double planeScale){
			// A non-positive scale gives no usable spacing, so the scale is left as it was.
			if(planeScale<=0) return;
			
			double maximum=scale.DataMaximum;
			double minimum=scale.DataMinimum;
			
			// Equal limits would give a zero span, so they are pushed 10 apart each way. For
			// example, 5..5 becomes -5..15.
			if(maximum==minimum){
				maximum+=10;
				minimum-=10;
			}
			// If all data is non-negative and the low end is no more than half the span, the axis
			// is anchored at 0. Otherwise both ends get 5% of the raw data span as padding.
			// Example: data 12..87 gives span/2 = 37.5 ≥ 12, so min = 0, and max = 87 + 75·0.05 =
			// 90.75. The maximum test that follows is the mirror case for all-negative data.
			if(minimum >=0 && (maximum-minimum)/2>=minimum)
				minimum=0;
			else
				minimum-=(scale.DataMaximum-scale.DataMinimum)*0.05;
			if(maximum <=0 && (maximum-minimum)/2>=-maximum )
				maximum=0;
			else
				maximum+=(scale.DataMaximum-scale.DataMinimum)*0.05;

			// User-fixed limits override the padded values, so the span below is taken from what
			// will really be shown.
			if(!scale.IsAutoMaximum) maximum=scale.Maximum;
			if(!scale.IsAutoMinimum) minimum=scale.Minimum;

			double enableSpacing=maximum-minimum;
			double unit=1;
			
			//----------------
			// 최소값 계산
			//----------------
			if(enableSpacing!=0){
				// Finds a power of ten with unit < span ≤ 10·unit. If adding unit/10 no longer
				// changes max+min, the unit is below floating-point resolution at that magnitude.
				// In that case it stops shrinking and instead grows by tens until span/10 ≤ unit.
				// Example: span 90.75 goes 1 → 10 and stops.
				for(int i=0; i<200; i++){
					if((maximum+minimum+unit/10)==(maximum+minimum))
					{
						for(int j=0; j<200; j++){
							if(enableSpacing/10>unit) unit*=10;
							else break;
						}	
						break;
					}			

					if(enableSpacing > unit && enableSpacing <= (unit*10))
						break;
			     
					if(enableSpacing <= unit) unit/=10;
					else unit*= 10;
				}
			}

			// The mode records which step of the 1, 2, 5 ladder the unit is on, so the next step
			// up or down picks the right factor.
			SpaceUnitMode spaceStatus=SpaceUnitMode.Unit1;
			
			int spaceNumber=(int)Math.Ceiling( maximum/ unit) - (int)Math.Floor(minimum/ unit) ;
			// Coarsens or refines the unit for up to 100 passes and stops once a pass leaves it
			// unchanged. Example with `planeScale` 4, range 0..90.75 and unit 10: spacing 40 < 55
			// with 10 ticks, so the unit grows to 20 (Unit2). Spacing 80 then passes, and halving
			// to 10 would give 40 < 55, so it stays at 20.
			for(int i=0; i<100; i++){
				double tempUnit=unit;
				double drawSpace;
				drawSpace=unit*planeScale;
				spaceNumber= (int)Math.Ceiling( maximum/ unit) - (int)Math.Floor(minimum/ unit) ;
							
				if(drawSpace<minDrawSpace){
					// With only one or two intervals left the axis cannot be coarsened usefully,
					// so a crowded layout is accepted.
					if(spaceNumber<= 2 && spaceNumber>0){
						break;
					}
					//------------------
					// 눈금단위 키우기
					//------------------
					switch(spaceStatus){
						// Growing steps are ×2, ×2.5, ×2, so units run 1, 2, 5, 10, 20, 50 …
						case SpaceUnitMode.Unit1:
							unit*=2;
							spaceStatus=SpaceUnitMode.Unit2;
							break;
						case SpaceUnitMode.Unit2:
							unit*=2.5;
							spaceStatus=SpaceUnitMode.Unit5;
							break;
						case SpaceUnitMode.Unit5:
							unit*=2;
							spaceStatus=SpaceUnitMode.Unit1;
							break;
					}
				}else{
					//------------------
					// 눈금단위 줄이기
					//------------------
					switch(spaceStatus){
						case SpaceUnitMode.Unit1:
							if(drawSpace/2 >= minDrawSpace) {
								// `maximum/unit*2` equals maximum divided by half the unit, which
								// gives the tick count the finer unit would produce.
								spaceNumber= (int)Math.Ceiling( maximum/ unit*2) - (int)Math.Floor(minimum/ unit*2) ;
								if(spaceNumber<=maxUnitNumber && spaceNumber>0){
									unit/=2;
									spaceStatus=SpaceUnitMode.Unit5;
								}			
							}
							break;
						case SpaceUnitMode.Unit2:
							if(drawSpace/2 >= minDrawSpace) {
								spaceNumber= (int)Math.Ceiling( maximum/ unit*2) - (int)Math.Floor(minimum/ unit*2) ;
								if(spaceNumber<=maxUnitNumber && spaceNumber>0){
									unit/=2;
									spaceStatus=SpaceUnitMode.Unit1;
								}			
							}
							break;
						// Shrinking reverses the ladder: ÷2 takes 10 to 5 or 2 to 1, and ÷2.5
						// takes 5 to 2. The check must use the factor that matches the current
						// mode.
						case SpaceUnitMode.Unit5:
							if(drawSpace/2.5 >= minDrawSpace) {
								spaceNumber= (int)Math.Ceiling( maximum/ unit*2.5) - (int)Math.Floor(minimum/ unit*2.5);
								if(spaceNumber<=maxUnitNumber && spaceNumber>0){
									unit/=2.5;
									spaceStatus=SpaceUnitMode.Unit2;
								}			
							}
							break;
					}
				}
				if(unit==tempUnit){
					break;
				}
			}

			// A user-set major unit replaces the computed one and marks the mode `Custom`, so the
			// minor unit and the end rounding below use it.
			if(scale.IsAutoMajorUnit){
				scale.MajorUnit=unit;
				scale.UnitMode=spaceStatus;
			}else{
				scale.UnitMode=SpaceUnitMode.Custom;
				unit=scale.MajorUnit;
			}
			if(scale.IsAutoMinorUnit){
				// Minor unit by mode: ÷5 for 1- and 5-steps, ÷4 for 2-steps, and half for a custom
				// unit. Example: major 20 (Unit2) gives minor 5.
				switch(scale.UnitMode){
					case SpaceUnitMode.Unit1:
					case SpaceUnitMode.Unit5:
						scale.MinorUnit=scale.MajorUnit/5;
						break;
					case SpaceUnitMode.Unit2:
						scale.MinorUnit=scale.MajorUnit/4;
						break;
					case SpaceUnitMode.Custom:
						scale.MinorUnit=scale.MajorUnit/2;
						break;
				}
			}

			// Auto ends are rounded outward to whole major units. Example: 90.75 with unit 20
			// gives 100, and 0 stays 0.
			if(scale.IsAutoMaximum) scale.Maximum=Math.Ceiling(maximum/ unit)*scale.MajorUnit;
			if(scale.IsAutoMinimum) scale.Minimum=Math.Floor(minimum/ unit)*scale.MajorUnit;
		}

		/// <summary>
		/// Same search, but the secondary axis's value span is stretched to cover the primary
		/// axis's span. Tick spacing is therefore measured after that mapping.
		/// </summary>
		public void SetScale(double planeScale, double primaryMax, double primaryMin){
			if(planeScale<=0) return;
			
			double maximum=scale.DataMaximum;
			double minimum=scale.DataMinimum;
			
			if(maximum==minimum){
				maximum+=10;
				minimum-=10;
			}
			if(minimum >=0 && (maximum-minimum)/2>=minimum)
				minimum=0;
			else
				minimum-=(scale.DataMaximum-scale.DataMinimum)*0.05;
			if(maximum <=0 && (maximum-minimum)/2>=-maximum )
				maximum=0;
			else
				maximum+=(scale.DataMaximum-scale.DataMinimum)*0.05;

			if(!scale.IsAutoMaximum) maximum=scale.Maximum;
			if(!scale.IsAutoMinimum) minimum=scale.Minimum;

			double enableSpacing=maximum-minimum;
			double unit=1;
			
			//----------------
			// 최소값 계산
			//----------------
			if(enableSpacing!=0){
				for(int i=0; i<200; i++){
					if((maximum+minimum+unit/10)==(maximum+minimum))
					{
						for(int j=0; j<200; j++){
							if(enableSpacing/10>unit) unit*=10;
							else break;
						}	
						break;
					}			

					if(enableSpacing > unit && enableSpacing <= (unit*10))
						break;
			     
					if(enableSpacing <= unit) unit/=10;
					else unit*= 10;
				}
			}

			SpaceUnitMode spaceStatus=SpaceUnitMode.Unit1;

			int spaceNumber=(int)Math.Ceiling( maximum/ unit) - (int)Math.Floor(minimum/ unit) ;
			for(int i=0; i<100; i++){
				double max, min;
				double tempUnit=unit;
				double drawSpace;
				// The rounded ends are recomputed each pass because they depend on the current
				// unit, and the mapping ratio depends on them.
				if(scale.IsAutoMaximum) max=Math.Ceiling( maximum/ unit)*unit;
				else max=scale.Maximum;
				if(scale.IsAutoMinimum) min=Math.Floor(minimum/ unit)*unit;
				else min=scale.Minimum;
				
				// Pixels per secondary unit: primary span over secondary span, times `planeScale`.
				double scaleRatio=(primaryMax-primaryMin)/(max-min)*planeScale;
				drawSpace=unit*scaleRatio;
				spaceNumber= (int)Math.Ceiling( maximum/ unit) - (int)Math.Floor(minimum/ unit) ;
				
				if(drawSpace<minDrawSpace){
					if(spaceNumber<= 2 && spaceNumber>0){
						break;
					}
					//------------------
					// 눈금단위 키우기
					//------------------
					switch(spaceStatus){
						case SpaceUnitMode.Unit1:
							unit*=2;
							spaceStatus=SpaceUnitMode.Unit2;
							break;
						case SpaceUnitMode.Unit2:
							unit*=2.5;
							spaceStatus=SpaceUnitMode.Unit5;
							break;
						case SpaceUnitMode.Unit5:
							unit*=2;
							spaceStatus=SpaceUnitMode.Unit1;
							break;
					}
				}else{
					//------------------
					// 눈금단위 줄이기
					//------------------
					switch(spaceStatus){
						case SpaceUnitMode.Unit1:
							if(drawSpace/2 >= minDrawSpace) {
								spaceNumber= (int)Math.Ceiling( maximum/ unit*2) - (int)Math.Floor(minimum/ unit*2) ;
								if(spaceNumber<=maxUnitNumber && spaceNumber>0){
									unit/=2;
									spaceStatus=SpaceUnitMode.Unit5;
								}			
							}
							break;
						case SpaceUnitMode.Unit2:
							if(drawSpace/2 >= minDrawSpace) {
								spaceNumber= (int)Math.Ceiling( maximum/ unit*2) - (int)Math.Floor(minimum/ unit*2) ;
								if(spaceNumber<=maxUnitNumber && spaceNumber>0){
									unit/=2;
									spaceStatus=SpaceUnitMode.Unit1;
								}			
							}
							break;
						case SpaceUnitMode.Unit5:
							if(drawSpace/2.5 >= minDrawSpace) {
								spaceNumber= (int)Math.Ceiling( maximum/ unit*2.5) - (int)Math.Floor(minimum/ unit*2.5);
								if(spaceNumber<=maxUnitNumber && spaceNumber>0){
									unit/=2.5;
									spaceStatus=SpaceUnitMode.Unit2;
								}			
							}
							break;
					}
				}
				if(unit==tempUnit){
					break;
				}
			}
							
			if(scale.IsAutoMajorUnit){
				scale.MajorUnit=unit;
				scale.UnitMode=spaceStatus;
			}else{
				scale.UnitMode=SpaceUnitMode.Custom;
				unit=scale.MajorUnit;
			}
			if(scale.IsAutoMinorUnit){
				switch(scale.UnitMode){
					case SpaceUnitMode.Unit1:
					case SpaceUnitMode.Unit5:
						scale.MinorUnit=scale.MajorUnit/5;
						break;
					case SpaceUnitMode.Unit2:
						scale.MinorUnit=scale.MajorUnit/4;
						break;
					case SpaceUnitMode.Custom:
						scale.MinorUnit=scale.MajorUnit/2;
						break;
				}
			}
			if(scale.IsAutoMaximum) scale.Maximum=Math.Ceiling( maximum/ unit)*scale.MajorUnit;
			if(scale.IsAutoMinimum) scale.Minimum=Math.Floor(minimum/ unit)*scale.MajorUnit;
			// `CrossesAt` is refreshed from `CrossesAt_Revise` after the limits change.
			scale.CrossesAt=scale.CrossesAt_Revise;
		}

		//length: 축 Plane 길이.
		public double SetSize(int length){
			if(length<=0) return 0;
			
			double maximum=scale.DataMaximum;
			double minimum=scale.DataMinimum;
			
			if(maximum==minimum){
				maximum+=10;
				minimum-=10;
			}
			
			if(minimum >=0 && (maximum-minimum)/2>=minimum)
				minimum=0;
			else
				minimum-=(scale.DataMaximum-scale.DataMinimum)*0.05;
			if(maximum <=0 && (maximum-minimum)/2>=-maximum )
				maximum=0;
			else
				maximum+=(scale.DataMaximum-scale.DataMinimum)*0.05;

			if(!scale.IsAutoMaximum) maximum=scale.Maximum;
			if(!scale.IsAutoMinimum) minimum=scale.Minimum;

			double enableSpacing=maximum-minimum;
			double unit=1;
			
			//----------------
			// 최소값 계산
			//----------------
			if(enableSpacing!=0){
				// This power-of-ten search is limited to 100 passes here.
				for(int i=0; i<100; i++){
					if((maximum+minimum+unit/10)==(maximum+minimum))
					{
						for(int j=0; j<200; j++){
							if(enableSpacing/10>unit) unit*=10;
							else break;
						}	
						break;
					}			

					if(enableSpacing > unit && enableSpacing <= (unit*10))
						break;
			     
					if(enableSpacing <= unit) unit/=10;
					else unit*= 10;
				}
			}

			SpaceUnitMode spaceStatus=SpaceUnitMode.Unit1;
			int spaceNumber=(int)Math.Ceiling( maximum/ unit) - (int)Math.Floor(minimum/ unit) ;
			double max, min, drawSpace;
			// Placeholder values, overwritten on the first pass of the loop below.
			max=min=10;
			double srRatio=1;
			
			for(int i=0; i<100; i++){
				double tempUnit=unit;
				if(scale.IsAutoMaximum) max=Math.Ceiling( maximum/ unit)*unit;
				else max=scale.Maximum;
				if(scale.IsAutoMinimum) min=Math.Floor(minimum/ unit)*unit;
				else min=scale.Minimum;
				
				// The pixel ratio is taken over the rounded axis span, not the raw data span, so
				// it shifts as rounding moves the ends.
				srRatio=length/(max-min);
				drawSpace=unit*srRatio;
				spaceNumber= (int)Math.Ceiling( maximum/ unit) - (int)Math.Floor(minimum/ unit) ;
				
				if(drawSpace<minDrawSpace){
					if(spaceNumber<= 2 && spaceNumber>0){
						break;
					}
					//------------------
					// 눈금단위 키우기
					//------------------
					switch(spaceStatus){
						case SpaceUnitMode.Unit1:
							unit*=2;
							spaceStatus=SpaceUnitMode.Unit2;
							break;
						case SpaceUnitMode.Unit2:
							unit*=2.5;
							spaceStatus=SpaceUnitMode.Unit5;
							break;
						case SpaceUnitMode.Unit5:
							unit*=2;
							spaceStatus=SpaceUnitMode.Unit1;
							break;
					}
				}else{
					//------------------
					// 눈금단위 줄이기
					//------------------
					switch(spaceStatus){
						case SpaceUnitMode.Unit1:
							// Refinement here is judged by `length` split over the finer tick
							// count rather than by `drawSpace`. Example: length 400 with 10 ticks
							// gives 40 < 55, so unit 20 is kept.
							spaceNumber= (int)Math.Ceiling( maximum/ unit*2) - (int)Math.Floor(minimum/ unit*2) ;
							if(((double)length/spaceNumber >= minDrawSpace)&&(spaceNumber<=maxUnitNumber && spaceNumber>0)) {
									unit/=2;
									spaceStatus=SpaceUnitMode.Unit5;
							}
							break;
						case SpaceUnitMode.Unit2:
							spaceNumber= (int)Math.Ceiling( maximum/ unit*2) - (int)Math.Floor(minimum/ unit*2) ;
							if(((double)length/spaceNumber >= minDrawSpace)&&(spaceNumber<=maxUnitNumber && spaceNumber>0)) {
									unit/=2;
									spaceStatus=SpaceUnitMode.Unit1;
							}
							break;
						case SpaceUnitMode.Unit5:
							spaceNumber= (int)Math.Ceiling( maximum/ unit*2.5) - (int)Math.Floor(minimum/ unit*2.5);
							if(((double)length/spaceNumber >= minDrawSpace)&&(spaceNumber<=maxUnitNumber && spaceNumber>0)) {
									unit/=2.5;
									spaceStatus=SpaceUnitMode.Unit2;
							}
							break;
					}
				}
				if(unit==tempUnit){
					break;
				}
			}
			
			if(scale.IsAutoMajorUnit){
				scale.MajorUnit=unit;
				scale.UnitMode=spaceStatus;
			}else{
				scale.UnitMode=SpaceUnitMode.Custom;
				unit=scale.MajorUnit;
			}
			if(scale.IsAutoMinorUnit){
				switch(scale.UnitMode){
					case SpaceUnitMode.Unit1:
					case SpaceUnitMode.Unit5:
						scale.MinorUnit=scale.MajorUnit/5;
						break;
					case SpaceUnitMode.Unit2:
						scale.MinorUnit=scale.MajorUnit/4;
						break;
					case SpaceUnitMode.Custom:
						scale.MinorUnit=scale.MajorUnit/2;
						break;
				}
			}
			if(scale.IsAutoMaximum) scale.Maximum=Math.Ceiling( maximum/ unit)*scale.MajorUnit;
			if(scale.IsAutoMinimum) scale.Minimum=Math.Floor(minimum/ unit)*scale.MajorUnit;

			// A collapsed or inverted range returns 1 instead of dividing by zero or by a negative
			// span. Example: length 400 over 0..100 returns 4.
			if(scale.Maximum-scale.Minimum<=0) return 1;
			return length/(scale.Maximum-scale.Minimum);
		}
	}
}
