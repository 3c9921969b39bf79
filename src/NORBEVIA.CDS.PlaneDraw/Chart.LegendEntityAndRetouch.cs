/*
 * Builds the drawing entities for a chart's legend, and rebuilds the per-series and assist
 * entities from their data, all in primary-axis coordinates. SetEntityLegend sizes a legend box
 * from the series names. It places the box at a corner or edge centre of the plotted range and
 * fills entityLegend with a background plus a sample line, marker and label per series. The
 * RetouchEntitySeries and RetouchEntityAssist overloads clear and refill the GroupDraw at an index
 * of entitySeries, entityFillSeries or entityAssist. They convert values bound to secondary axes
 * through GetXPrimaryValue and GetYPrimaryValue. They act only while the data lists and entity
 * lists have equal counts; the bool overloads call drawPlane.ReSetting once after their loop, and
 * the index and name overloads do not call it.
 */
using System;
using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw.ChartData;
using NORBEVIA.CDS.PlaneDraw.ChartData.Util;



namespace NORBEVIA.CDS.PlaneDraw
{
	public partial class Chart
	{	
        #region SetEntityLegend
        /// <summary>
        /// Rebuilds entityLegend from scratch on every call, dropping any earlier legend entities
        /// first.
        /// </summary>
        private void SetEntityLegend()
		{
			entityLegend.Clear();
			if( option.legend.IsShow == false )
			{
				// With the legend hidden, only the control point is set, to where the primary axes
				// cross, so no box or entries exist.
				entityLegend.SetControlPoint( new Point2D( xAxisPrimary.scale.CrossesAt_Revise, yAxisPrimary.scale.CrossesAt_Revise ) );
				drawPlane.ReSetting();
			}
			else
			{
				// A secondary axis widens the legend's reference range only when it is shown, has
				// its own private range and a nonzero size; otherwise only the primary scale
				// counts.
				bool isSecondXUse = xAxisSecondary.isShow && xAxisSecondary.isSecondaryPrivateRange == true && xAxisSecondary.secondaryPrivateSize != 0;
				bool isSecondYUse = yAxisSecondary.isShow && yAxisSecondary.isSecondaryPrivateRange == true && yAxisSecondary.secondaryPrivateSize != 0;

				double xMin, xMax;
				if( isSecondXUse == true )
				{
					// Both ends of the secondary scale are mapped to primary units and compared
					// with the primary ends, so the result holds whichever way the mapping runs;
					// e.g. primary 0..10 with secondary mapped to -2..8 gives xMin -2 and xMax 10.
					xMin = Math.Min( xAxisPrimary.scale.Minimum,
						Math.Min( GetXPrimaryValue( xAxisSecondary.scale.Minimum ), GetXPrimaryValue( xAxisSecondary.scale.Maximum ) ) );
					xMax = Math.Max( xAxisPrimary.scale.Maximum,
						Math.Max( GetXPrimaryValue( xAxisSecondary.scale.Minimum ), GetXPrimaryValue( xAxisSecondary.scale.Maximum ) ) );
				}
				else
				{
					xMin = xAxisPrimary.scale.Minimum;
					xMax = xAxisPrimary.scale.Maximum;
				}
				
				double yMin, yMax;
				if( isSecondYUse == true )
				{
					yMin = Math.Min( yAxisPrimary.scale.Minimum,
						Math.Min( GetYPrimaryValue( yAxisSecondary.scale.Minimum ), GetYPrimaryValue( yAxisSecondary.scale.Maximum ) ) );
					yMax = Math.Max( yAxisPrimary.scale.Maximum,
						Math.Max( GetYPrimaryValue( yAxisSecondary.scale.Minimum ), GetYPrimaryValue( yAxisSecondary.scale.Maximum ) ) );
				}
				else
				{
					yMin = yAxisPrimary.scale.Minimum;
					yMax = yAxisPrimary.scale.Maximum;
				}
				
                // Height starts at 4 to leave a 2-unit margin above the first label and below the
                // last; width grows to the widest label.
                float legendWidth = 0, legendHeight = 4;
				if( series.Count <= 0 )
				{
                    // With no series at all, the box is still sized for one placeholder label, so
                    // the empty frame keeps a usable size.
                    System.Drawing.SizeF titleSize = StringUtil.GetSize( "Series0", option.legend.Font );
                    legendHeight += titleSize.Height;
                    legendWidth = titleSize.Width;
				}
				else
				{
					for( int i = 0; i < series.Count; i++ )
					{
						if( series[i].GetType() == typeof( DataSeries ) )
						{
							DataSeries oneSeries = (DataSeries)series[i];
							// Series drawn with neither line nor marker are left out of the
							// legend; this filter must match the drawing loop below so the box
							// height fits the entries.
							if( oneSeries.formatDataSeries.Line.ViewType == PatternViewType.None &&
								oneSeries.formatDataSeries.Marker.ViewType == PatternViewType.None )
								continue;
							string legendName;
							// Unnamed series are labelled by their index in series, so the
							// numbering also counts skipped and non-DataSeries items.
							if( oneSeries.name == "" )
								legendName = string.Format( "Series{0}", i );
							else
								legendName = oneSeries.name;
							System.Drawing.SizeF titleSize = StringUtil.GetSize( legendName, option.legend.Font );
							legendHeight += titleSize.Height;
							if( titleSize.Width > legendWidth )
								legendWidth = titleSize.Width;
						}
					}
				}
                
				// drawZone supplies the box Width and Height used below; the extra 35 beyond the
				// text width holds the sample column: a 26-unit line centred 17 from the near
				// edge, then the label starting 33 in, leaving 2 on the far side.
				Rect2D drawZone = new Rect2D( 0, legendHeight, legendWidth + 35, 0 );
				
				double yRangeMin, yRangeMax, xPosition, yPosition, xRangeMin, xRangeMax;
				// yRangeMin becomes the visual top of the range and yRangeMax the visual bottom.
				// yPosition is the box's y for top placements, and yMin is overwritten with the
				// box's y for bottom placements, each inset by the legend spacing. Example, not
				// reversed, y 0..100, spacing 5, height 24: yPosition 71, yMin 5.
				if( yAxisPrimary.scale.IsReverse == true )
				{
					yRangeMin = yMin;
					yRangeMax = yMax;
					yPosition = yRangeMin + option.legend.Space.Height;
					yMin = yRangeMax - option.legend.Space.Height - drawZone.Height;
				}
				else
				{
					yRangeMin = yMax;
					yRangeMax = yMin;
					yPosition = yRangeMin - option.legend.Space.Height - drawZone.Height;
					yMin = yRangeMax + option.legend.Space.Height;
				}
				// The centre uses only the primary x scale, not the widened range, so centred
				// placements ignore the secondary x extent.
				xPosition = ( xAxisPrimary.scale.Maximum + xAxisPrimary.scale.Minimum ) / 2;
                //Alignment: Center
				double xPositionCenter = xPosition - drawZone.Width / 2;
				double xPositionLeft;
				// As with y, xRangeMin becomes the visual left edge and xRangeMax the visual
				// right. xPositionLeft is the box's x for left placements, and xMin is overwritten
				// with its x for right placements. Example, not reversed, x 0..200, spacing 5,
				// width 60: xPositionLeft 5, xMin 135.
				if( xAxisPrimary.scale.IsReverse == true )
				{
					xRangeMin = xMax;
					xRangeMax = xMin;
                    xPositionLeft = xRangeMin - option.legend.Space.Width - drawZone.Width;                    
					xMin = xRangeMax + option.legend.Space.Width;    
				}
				else
				{
					xRangeMin = xMin;
					xRangeMax = xMax;
                    xPositionLeft = xRangeMin + option.legend.Space.Width;
					xMin = xRangeMax - option.legend.Space.Width - drawZone.Width;					
				}

				Point2D controlPoint = new Point2D( 0, 0 );
				Point2D drawPoint = new Point2D( 0, 0 );
				// controlPoint is the chosen corner or edge centre of the range, and drawPoint is
				// the corner of the box handed to RectangleDraw; any location not listed falls to
				// BottomRight.
				switch( option.legend.LocationType )
				{
					case TitleLocationType.TopLeft:
					{
						controlPoint.x = xRangeMin; 
						controlPoint.y = yRangeMin; 
						drawPoint.x = xPositionLeft;
						drawPoint.y = yPosition;
						break;
					}
					case TitleLocationType.TopRight:
					{
						controlPoint.x = xRangeMax; 
						controlPoint.y = yRangeMin; 
						drawPoint.x = xMin;
						drawPoint.y = yPosition;
						break;
					}
					case TitleLocationType.TopCenter:
					{
						controlPoint.x = xPosition; 
						controlPoint.y = yRangeMin; 
						drawPoint.x = xPositionCenter;
						drawPoint.y = yPosition;
						break;
					}
					case TitleLocationType.BottomCenter:
					{
						controlPoint.x = xPosition; 
						controlPoint.y = yRangeMax; 
						drawPoint.x = xPositionCenter;
						drawPoint.y = yMin;
						break;
					}
					case TitleLocationType.BottomLeft:
					{
						controlPoint.x = xRangeMin; 
						controlPoint.y = yRangeMax; 
						drawPoint.x = xPositionLeft;
						drawPoint.y = yMin;
						break;
					}
					case TitleLocationType.BottomRight:
					default:
					{
						controlPoint.x = xRangeMax; 
						controlPoint.y = yRangeMax; 
						drawPoint.x = xMin;
						drawPoint.y = yMin;
						break;
					}
				}
				
				// titleRangeY starts 2 inside the box's visual top edge and moves down one label
				// height per entry. titleRangeX is the marker centre, 17 from the visual left
				// edge. titleRangeX2 is the label centre, 33 plus half the widest text in, so
				// shorter labels are centred in the text column.
				double titleRangeX, titleRangeX2, titleRangeY;
				if( yAxisPrimary.scale.IsReverse == true )
					titleRangeY = drawPoint.y + 2;
				else
					titleRangeY = drawPoint.y + drawZone.Height - 2;
				
				if( xAxisPrimary.scale.IsReverse == true )
				{
					titleRangeX = drawPoint.x + drawZone.Width - 17;
					titleRangeX2 = drawPoint.x + drawZone.Width - 33 - legendWidth/2 ;
				}
				else
				{
					titleRangeX = drawPoint.x + 17;
					titleRangeX2 = drawPoint.x + 33 + legendWidth/2 ;
				}

				entityLegend.SetControlPoint( controlPoint );
				RectangleDraw backRectangle = new RectangleDraw( drawPoint, drawZone.Width, drawZone.Height );
				RectangleSetting( ref backRectangle, option.legend );
				backRectangle.Fill();
				entityLegend.Add( backRectangle );

				if( series.Count > 0 )
				{
					// The font format is resolved once and shared by all labels.
					BaseFontFormat fontFormat = option.legend.Font.GetBaseFontFormat();
					for( int i = 0; i < series.Count; i++ )
					{
						// Uses the same type and visibility filter and the same index-based
						// default name as the sizing loop, so each entry lands in a slot that was
						// counted into legendHeight.
						if( series[i].GetType() == typeof( DataSeries ) )
						{
							DataSeries oneSeries = (DataSeries)series[i];
							if( oneSeries.formatDataSeries.Line.ViewType == PatternViewType.None &&
								oneSeries.formatDataSeries.Marker.ViewType == PatternViewType.None )
								continue;
							string legendName;
							if( oneSeries.name == "" )
								legendName = string.Format( "Series{0}", i );
							else
								legendName = oneSeries.name;
							System.Drawing.SizeF titleSize = StringUtil.GetSize( legendName, option.legend.Font );

							double yTitleRange;
							// Each label's centre lies half its own height past the running edge,
							// then the edge advances by the full height. Example, not reversed,
							// drawPoint.y 0, two 10-unit labels: start 22, centres 17 and 7,
							// ending at 2.
							if( yAxisPrimary.scale.IsReverse == true )
							{
								yTitleRange = titleRangeY + titleSize.Height / 2;
								titleRangeY += titleSize.Height;
							}
							else
							{
								yTitleRange = titleRangeY - titleSize.Height / 2;
								titleRangeY -= titleSize.Height;
							}

							TextDraw legendText = new TextDraw( legendName, new Point2D( titleRangeX2, yTitleRange ), 0, fontFormat );

							// The sample line spans 13 either side of the marker centre, i.e. from
							// 4 to 30 in from the box edge.
							LineDraw legendLine = new LineDraw( titleRangeX - 13, yTitleRange, titleRangeX + 13, yTitleRange );
							LineSetting( ref legendLine, oneSeries.formatDataSeries.Line );
							
							MarkerDraw legendMarker = new MarkerDraw( new Point2D( titleRangeX, yTitleRange ) );
							MarkerSetting( ref legendMarker, oneSeries.formatDataSeries.Marker );
							// Legend markers are sized from the legend font, not from the series
							// marker settings.
							legendMarker.Size = option.legend.Font.Size * 0.8f;
							legendMarker.Fill();

							entityLegend.Add( legendText );
							// Line and marker are built for every entry, but each is added only
							// when its pattern is visible.
							if( oneSeries.formatDataSeries.Line.ViewType != PatternViewType.None )
								entityLegend.Add( legendLine );
							if( oneSeries.formatDataSeries.Marker.ViewType != PatternViewType.None )
								entityLegend.Add( legendMarker );
						}
					}
				}

				// The plane is reset once, after all legend entities are in place.
				drawPlane.ReSetting();
			}
		}
		#endregion

		#region RetouchEntitySeries

		/// <summary>
		/// Rebuilds every DataSeries entity, or, with onlySecondaryAxisUse, only those bound to a
		/// secondary X or Y axis; the plane is reset once at the end.
		/// </summary>
		private void RetouchEntitySeries( bool onlySecondaryAxisUse )
		{
			if( series == null || series.Count <= 0 )
				return;
			// Index i addresses both series and entitySeries, so nothing is done while the two
			// lists are out of step.
			if( series.Count != entitySeries.Count )
				return;

			for( int i = 0; i < series.Count; i++ )
			{
				if( series[i].GetType() == typeof( DataSeries ) )
				{
					DataSeries oneSeries = (DataSeries)series[i];
					if( onlySecondaryAxisUse == false ||
						oneSeries.useXAxis == UseAxis.Secondary ||
						oneSeries.useYAxis == UseAxis.Secondary )
						RetouchEntitySeries( i );
				}
			}
			drawPlane.ReSetting();
		}
		
		/// <summary>
		/// Rebuilds the first series whose name matches exactly, and no match leaves everything as
		/// is; unlike the bool overload, it does not reset drawPlane.
		/// </summary>
		private void RetouchEntitySeries( string name )
		{
			if( series == null || series.Count <= 0 )
				return;
			if( series.Count != entitySeries.Count )
				return;

			int index = -1;
			for( int i = 0; i < series.Count; i++ )
			{
				DataSeries oneSeries = (DataSeries)series[i];
				if( name == oneSeries.name )
				{
					index = i;
					break;
				}
			}
			if( index >= 0 )
			{
				RetouchEntitySeries( index );
			}
		}

		/// <summary>
		/// Rebuilds the entity groups of one series in place; callers reset drawPlane themselves.
		/// </summary>
		private void RetouchEntitySeries( int seriesIndex )
		{
			if( series == null || series.Count <= 0 )
				return;
			// The fill list is checked as well, since this overload writes into entityFillSeries
			// at the same index.
			if( series.Count != entitySeries.Count ||
				series.Count != entityFillSeries.Count )
				return;
			if( seriesIndex < 0 || seriesIndex >= entitySeries.Count ||
				seriesIndex >= entityFillSeries.Count )
				return;

			if( series[seriesIndex].GetType() == typeof( DataSeries ) )
			{
				DataSeries oneSeries = (DataSeries)series[seriesIndex];
				// Only scatter line and curve types are rebuilt; for any other chartType both
				// groups keep their current content.
				switch( oneSeries.chartType )
				{
					case ChartType.XY_Scatter_Lines:
					case ChartType.XY_Scatter_Curves:
					{
						GroupDraw currentEachSeries = (GroupDraw)entitySeries[seriesIndex];
						// Both groups are cleared first, so a series with line and marker hidden
						// or with empty values ends up drawing nothing.
						currentEachSeries.Clear();
						GroupDraw currentEachSeriesFilled = (GroupDraw)entityFillSeries[seriesIndex];
						currentEachSeriesFilled.Clear();

						// [Line Draw]
						if( oneSeries.formatDataSeries.Line.ViewType != PatternViewType.None &&
							oneSeries.xValues.Count > 0 && oneSeries.yValues.Count > 0 )
						{
							double xValue, yValue;
							
							Pathline linePath = new Pathline();
							// Only complete pairs are plotted; with 5 x values and 3 y values,
							// three vertices are made.
							int minValueCnt = Math.Min( oneSeries.xValues.Count, oneSeries.yValues.Count );
							for( int j = 0; j < minValueCnt; j++ )
							{
								// Values bound to a secondary axis are converted into primary
								// coordinates, which all entities share.
								if( oneSeries.useXAxis == UseAxis.Primary )
									xValue = (double)oneSeries.xValues[j];
								else
									xValue = GetXPrimaryValue( (double)oneSeries.xValues[j] );
								if( oneSeries.useYAxis == UseAxis.Primary )
									yValue = (double)oneSeries.yValues[j];
								else
									yValue = GetYPrimaryValue( (double)oneSeries.yValues[j] );
								linePath.AddVertex( new Point2D( xValue, yValue ) );
							}
							// The curve type uses the same vertices; only the path type changes.
							if( oneSeries.chartType == ChartType.XY_Scatter_Curves )
								linePath.Type = PathType.Curve;
							PathLineDraw scatterLine = new PathLineDraw( linePath );
							LineSetting( ref scatterLine, oneSeries.formatDataSeries.Line );
							currentEachSeries.Add( scatterLine );

							if( oneSeries.formatDataSeries.FillCheck )
							{
								// The fill shape is a clone of the scatter path with its outline
								// removed, and it is kept in entityFillSeries apart from the line
								// and markers.
								PathLineDraw filledLine = (PathLineDraw)scatterLine.Clone();
								filledLine.NoLine();
								filledLine.Fill( oneSeries.formatDataSeries.FillColor );
								currentEachSeriesFilled.Add( filledLine );
							}
						}

						// [Marker Draw]
						if( oneSeries.formatDataSeries.Marker.ViewType != PatternViewType.None &&
							oneSeries.xValues.Count > 0 && oneSeries.yValues.Count > 0 )
						{
							double xValue, yValue;
							int minValueCnt = Math.Min( oneSeries.xValues.Count, oneSeries.yValues.Count );
							for( int j = 0; j < minValueCnt; j++ )
							{
								if( oneSeries.useXAxis == UseAxis.Primary )
									xValue = (double)oneSeries.xValues[j];
								else
									xValue = GetXPrimaryValue( (double)oneSeries.xValues[j] );
								if( oneSeries.useYAxis == UseAxis.Primary )
									yValue = (double)oneSeries.yValues[j];
								else
									yValue = GetYPrimaryValue( (double)oneSeries.yValues[j] );

								// One marker per complete x/y pair goes into the same group as the
								// line.
								NoScaleMarkerDraw scatterMarker = new NoScaleMarkerDraw( new Point2D( xValue, yValue ) );
								MarkerSetting( ref scatterMarker, oneSeries.formatDataSeries.Marker );
								scatterMarker.Fill();
								currentEachSeries.Add( scatterMarker );
							}
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Applies the same batch pattern as RetouchEntitySeries(bool) to ChartAssistData items in
		/// assist and entityAssist.
		/// </summary>
		private void RetouchEntityAssist( bool onlySecondaryAxisUse )
		{
			if( assist == null || assist.Count <= 0 )
				return;
			if( assist.Count != entityAssist.Count )
				return;

			for( int i = 0; i < assist.Count; i++ )
			{
				if( assist[i].GetType() == typeof( ChartAssistData ) )
				{
					ChartAssistData oneData = (ChartAssistData)assist[i];
					if( onlySecondaryAxisUse == false ||
						oneData.useXAxis == UseAxis.Secondary ||
						oneData.useYAxis == UseAxis.Secondary )
						RetouchEntityAssist( i );
				}
			}

			drawPlane.ReSetting();
		}
		/// <summary>
		/// Clears and refills the group at assistIndex by assist type, so a type not handled below
		/// leaves it empty; callers reset drawPlane themselves.
		/// </summary>
		private void RetouchEntityAssist( int assistIndex )
		{
			if( assist == null || assist.Count <= 0 )
				return;
			if( assist.Count != entityAssist.Count )
				return;
			if( assistIndex < 0 || assistIndex >= entityAssist.Count )
				return;

			if( assist[assistIndex].GetType() == typeof( ChartAssistData ) )
			{
				ChartAssistData oneAssist = (ChartAssistData)assist[assistIndex];
				GroupDraw currentAssist = (GroupDraw)entityAssist[assistIndex];
				currentAssist.Clear();

				switch( oneAssist.assistType )
				{
					// Polyline mirrors the scatter line: one vertex per complete pair with
					// secondary values converted, and no fill or markers.
					case ChartAssistType.Polyline:
					{
						if( oneAssist.line.ViewType != PatternViewType.None &&
							oneAssist.xValues.Count > 0 && oneAssist.yValues.Count > 0 )
						{	
							double xValue, yValue;
							
							Pathline linePath = new Pathline();
							int minValueCnt = Math.Min( oneAssist.xValues.Count, oneAssist.yValues.Count );
							for( int j = 0; j < minValueCnt; j++ )
							{
								if( oneAssist.useXAxis == UseAxis.Primary )
									xValue = (double)oneAssist.xValues[j];
								else
									xValue = GetXPrimaryValue( (double)oneAssist.xValues[j] );
								if( oneAssist.useYAxis == UseAxis.Primary )
									yValue = (double)oneAssist.yValues[j];
								else
									yValue = GetYPrimaryValue( (double)oneAssist.yValues[j] );
								linePath.AddVertex( new Point2D( xValue, yValue ) );
							}

							PathLineDraw assistLine = new PathLineDraw( linePath );
							LineSetting( ref assistLine, oneAssist.line );
							currentAssist.Add( assistLine );
						}
						break;
					}
					case ChartAssistType.XValueLine:
					{
						if( oneAssist.line.ViewType != PatternViewType.None &&
							oneAssist.xValues.Count > 0 )
						{
							// Only the first x value is used; the line runs vertically across the
							// y range.
							double value = (double)oneAssist.xValues[0];

							LineDraw assistLine;
							
							// The raw value and the primary y range are used when the assist is on
							// the primary x axis or the secondary x axis is hidden. Otherwise the
							// value is converted, and the line spans the secondary y range when
							// that axis is shown.
							if( oneAssist.useXAxis == UseAxis.Primary ||
								xAxisSecondary.isShow == false )
							{
								assistLine = new LineDraw( value,
									yAxisPrimary.scale.Maximum,
									value,
									yAxisPrimary.scale.Minimum );
							}
							else
							{
								double max = yAxisSecondary.isShow == true ? 
									GetYPrimaryValue( yAxisSecondary.scale.Maximum ) :
									yAxisPrimary.scale.Maximum;
								double min = yAxisSecondary.isShow == true ?
									GetYPrimaryValue( yAxisSecondary.scale.Minimum ) :
									yAxisPrimary.scale.Minimum;
								assistLine = new LineDraw( GetXPrimaryValue( value ),
									max,
									GetXPrimaryValue( value ),
									min );
							}

							LineSetting( ref assistLine, oneAssist.line );
							currentAssist.Add( assistLine );
						}
						break;
					}
					case ChartAssistType.YValueLine:
					{
						if( oneAssist.line.ViewType != PatternViewType.None &&
							oneAssist.yValues.Count > 0 )
						{
							// Mirrors XValueLine: a horizontal line at the first y value across
							// the x range, converting through the secondary axes under the same
							// conditions.
							double value = (double)oneAssist.yValues[0];
							LineDraw assistLine;
							if( oneAssist.useYAxis == UseAxis.Primary ||
								yAxisSecondary.isShow == false )
							{
								assistLine = new LineDraw( xAxisPrimary.scale.Maximum,
									value,
									xAxisPrimary.scale.Minimum,
									value );
							}
							else
							{
								double max = xAxisSecondary.isShow == true ?
									GetXPrimaryValue( xAxisSecondary.scale.Maximum ) :
									xAxisPrimary.scale.Maximum;
								double min = xAxisSecondary.isShow == true ? 
									GetXPrimaryValue( xAxisSecondary.scale.Minimum ) :
									xAxisPrimary.scale.Minimum;
								assistLine = new LineDraw( max,
									GetYPrimaryValue( value ),
									min,
									GetYPrimaryValue( value ) );
							}

							LineSetting( ref assistLine, oneAssist.line );
							currentAssist.Add( assistLine );
						}
						break;
					}
					case ChartAssistType.Text:
					case ChartAssistType.Text_Xmax:
					case ChartAssistType.Text_Xmin:
					case ChartAssistType.Text_Ymax:
					case ChartAssistType.Text_Ymin:
					{
						// Text needs a name, a positive font size, and an x and a y value unless
						// the type pins that coordinate to an axis end; e.g. Text_Xmax needs no x
						// value but still needs a y value.
						if( oneAssist.name == "" )
							break;
						if( oneAssist.font.Size <= 0 )
							break;
						if( oneAssist.assistType != ChartAssistType.Text_Xmax &&
							oneAssist.assistType != ChartAssistType.Text_Xmin &&
							oneAssist.xValues.Count <= 0 )
							break;
						if( oneAssist.assistType != ChartAssistType.Text_Ymax &&
							oneAssist.assistType != ChartAssistType.Text_Ymin &&
							oneAssist.yValues.Count <= 0 )
							break;

						System.Drawing.SizeF titleSize = StringUtil.GetSize( oneAssist.name, oneAssist.font );
						Point2D tdist = new Point2D( 0, 0 );
						Point2D tdata = new Point2D( 0, 0 );
						// The anchor tdata is in primary coordinates: Xmax/Xmin types take the end
						// of the x scale the assist is bound to, and other types take the first x
						// value.
						if( oneAssist.useXAxis == UseAxis.Primary ||
							xAxisSecondary.isShow == false )
						{
							if( oneAssist.assistType == ChartAssistType.Text_Xmax )
								tdata.x = xAxisPrimary.scale.Maximum;
							else if( oneAssist.assistType == ChartAssistType.Text_Xmin )
								tdata.x = xAxisPrimary.scale.Minimum;
							else
								tdata.x = (double)oneAssist.xValues[0];
						}
						else
						{
							if( oneAssist.assistType == ChartAssistType.Text_Xmax )
								tdata.x = GetXPrimaryValue( xAxisSecondary.scale.Maximum );
							else if( oneAssist.assistType == ChartAssistType.Text_Xmin )
								tdata.x = GetXPrimaryValue( xAxisSecondary.scale.Minimum );
							else
								tdata.x = GetXPrimaryValue( (double)oneAssist.xValues[0] );
						}

						if( oneAssist.useYAxis == UseAxis.Primary ||
							yAxisSecondary.isShow == false )
						{
							if( oneAssist.assistType == ChartAssistType.Text_Ymax )
								tdata.y = yAxisPrimary.scale.Maximum;
							else if( oneAssist.assistType == ChartAssistType.Text_Ymin )
								tdata.y = yAxisPrimary.scale.Minimum;
							else
								tdata.y = (double)oneAssist.yValues[0];
						}
						else
						{
							if( oneAssist.assistType == ChartAssistType.Text_Ymax )
								tdata.y = GetYPrimaryValue( yAxisSecondary.scale.Maximum );
							else if( oneAssist.assistType == ChartAssistType.Text_Ymin )
								tdata.y = GetYPrimaryValue( yAxisSecondary.scale.Minimum );
							else
								tdata.y = GetYPrimaryValue( (double)oneAssist.yValues[0] );
						}
						

						// tdist shifts the text from its anchor by half its measured size.
						// Left/Right set the x sign, and Bottom gives a negative, Top a positive y
						// shift; e.g. 40 by 12 text at BottomLeft gives (-20, -6). TopCenter and
						// any other location fall to the default of (0, +half height).
						switch( oneAssist.locationType )
						{
							case TitleLocationType.BottomCenter:
							{
								tdist.x = 0; 
								tdist.y = -titleSize.Height / 2;
								break;
							}
							case TitleLocationType.BottomLeft:
							{
								tdist.x = -titleSize.Width / 2; 
								tdist.y = -titleSize.Height / 2;
								break;
							}
							case TitleLocationType.BottomRight:
							{
								tdist.x = titleSize.Width / 2; 
								tdist.y = -titleSize.Height / 2;
								break;
							}
							case TitleLocationType.TopLeft:
							{
								tdist.x = -titleSize.Width / 2; 
								tdist.y = titleSize.Height / 2;
								break;
							}
							case TitleLocationType.TopRight:
							{
								tdist.x = titleSize.Width / 2; 
								tdist.y = titleSize.Height / 2;
								break;
							}
							default:
							{
								tdist.x = 0; 
								tdist.y = titleSize.Height / 2;
								break;
							}
						}

						BaseFontFormat fontFormat = oneAssist.font.GetBaseFontFormat();
						// The offset and the data anchor are passed separately, and the font
						// colour is set explicitly after construction.
						NoScaleTextDraw assistText = new NoScaleTextDraw( oneAssist.name, tdist, tdata, 0, fontFormat );
						assistText.FontColor = oneAssist.font.Color;
						currentAssist.Add( assistText );
						break;
					}
				}
			}
		}
		#endregion

    }
}
