/*
 * Stores the style, visibility, selection and rotation state of one drawable object and turns
 * model-space geometry into GDI+ GraphicsPath objects. Each shape kind has a GetPath overload that
 * applies only the object's rotation, and a GetPathToGraphic overload that also maps to device
 * pixels through GetDrawingPoint2D. That mapping picks the base or work space, applies axis
 * direction, scale, margins and pan offsets, and keeps apart terms that would lose precision next
 * to the largest magnitude on an axis. Draw culls against the clip bounds, calls the virtual
 * DrawEntity (whose fill, line and text hooks are empty here) and adds selection marks. State
 * changes such as Fill, Line or RotateTo end with SetPossessionSpace, so the cached bounds used
 * for culling, hit testing and the center point stay current.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw
{
	/// <summary>
	/// Geometry is kept in model coordinates; rotation is applied when paths are built, as a turn
	/// by rotationAngleVector about rotationCenterPoint, rather than by changing stored points.
	/// </summary>
	public class BaseDraw
	{
		protected Color lineColor;
		protected Color fillColor;
		protected Color fontColor;
		/// <summary>
		/// Raw line type, which may be LType.ByLayer; GetLType resolves that to Continuous for
		/// drawing.
		/// </summary>
		protected LType lineType;
		/// <summary>
		/// Line width in model units: Draw grows the possession rectangle by it, and IsVisible by
		/// twice it, before comparing with screen areas.
		/// </summary>
		protected float lineWidth;
		/// <summary>
		/// Pivot for the object's rotation; the GetPath overloads and GetDrawingPoint2D rotate
		/// points about it.
		/// </summary>
		protected Point2D rotationCenterPoint;
		/// <summary>
		/// Rotation held as a direction vector, where (1,0) means no rotation; GetRotationAngle
		/// reports its angle in degrees.
		/// </summary>
		protected Vector2D rotationAngleVector;
		protected bool fillCheck;
		/// <summary>
		/// When set together with fillCheck, DrawEntity calls the DrawFill overload that takes
		/// AlphaBlendingValue.
		/// </summary>
		protected bool AlphaBlendingCheck;
		protected int AlphaBlendingValue;
		protected bool lineCheck;
		protected bool textCheck;
		protected bool selectionCheck;
		protected bool doubleClickSelectionCheck;
		/// <summary>
		/// Current selection state; Draw adds the bound line or rotation marks only while it is
		/// true.
		/// </summary>
		protected bool selectedCheck;
		protected Color selectedLineColor;
		protected Color selectedFillColor;
		/// <summary>
		/// Any object that callers attach through SetSelectObject; this class only stores and
		/// returns it.
		/// </summary>
		protected object selectObject;
		/// <summary>
		/// Model-space bounds cached by SetPossessionSpace; culling, hit tests and GetCenterPoint2D
		/// all read it, so it must be refreshed after any change that moves or resizes the shape.
		/// </summary>
		protected Rect2D possessionSpace;
		
		/// <summary>
		/// Defaults: black line and text, white fill, continuous zero-width line, no rotation, fill
		/// off, line and text on, both selection modes allowed, orange and yellow selection colors,
		/// empty bounds.
		/// </summary>
		public BaseDraw()
		{
			lineColor = Color.Black;
			fillColor = Color.White;
			fontColor = Color.Black;
			lineType = LType.Continuous;
			lineWidth = 0;
			rotationCenterPoint = new Point2D(0,0);
			rotationAngleVector = new Vector2D(1,0);
			fillCheck = false;
			AlphaBlendingCheck = false;
			AlphaBlendingValue = 0;
			lineCheck = true;
			textCheck = true;
			selectionCheck = true;
			doubleClickSelectionCheck = true;
			selectedCheck = false;
			selectedLineColor = Color.Orange;
			selectedFillColor = Color.Yellow;
			selectObject = null;
			possessionSpace = new Rect2D(0,0,0,0);
		}
		/// <summary>
		/// Same defaults as the parameterless constructor except for the five given style values.
		/// </summary>
		public BaseDraw(Color line_Color,Color fill_Color,Color font_Color,LType line_Type,float line_Width)
		{
			lineColor = line_Color;
			fillColor = fill_Color;
			fontColor = font_Color;
			lineType = line_Type;
			lineWidth = line_Width;
			rotationCenterPoint = new Point2D(0,0);
			rotationAngleVector = new Vector2D(1,0);
			fillCheck = false;
			AlphaBlendingCheck = false;
			AlphaBlendingValue = 0;
			lineCheck = true;
			textCheck = true;
			selectionCheck = true;
			doubleClickSelectionCheck = true;
			selectedCheck = false;
			selectedLineColor = Color.Orange;
			selectedFillColor = Color.Yellow;
			selectObject = null;
			possessionSpace = new Rect2D(0,0,0,0);
		}
		/// <summary>
		/// Builds a plain BaseDraw, not an instance of the runtime type, and copies every field
		/// into it with SetBaseDraw.
		/// </summary>
		public virtual Object Clone( )
		{
			BaseDraw clonetemp = new BaseDraw();
			clonetemp.SetBaseDraw(this);
			return clonetemp;
		}

		/// <summary>
		/// Copies all state by plain assignment, including selection, rotation and cached bounds;
		/// SetDrawFormat(BaseDraw) copies only the style subset.
		/// </summary>
		protected void SetBaseDraw( BaseDraw baseType )
		{
			lineColor = baseType.lineColor;
			fillColor = baseType.fillColor;
			fontColor = baseType.fontColor;
			lineType = baseType.lineType;
			lineWidth = baseType.lineWidth;
			rotationCenterPoint = baseType.rotationCenterPoint;
			rotationAngleVector = baseType.rotationAngleVector;
			fillCheck = baseType.fillCheck;
			AlphaBlendingCheck = baseType.AlphaBlendingCheck;
			AlphaBlendingValue = baseType.AlphaBlendingValue;
			lineCheck = baseType.lineCheck;
			textCheck = baseType.textCheck;
			selectionCheck = baseType.selectionCheck;
			doubleClickSelectionCheck = baseType.doubleClickSelectionCheck;
			selectedCheck = baseType.selectedCheck;
			selectedLineColor = baseType.selectedLineColor;
			selectedFillColor = baseType.selectedFillColor;
			selectObject = baseType.selectObject;
			possessionSpace = baseType.possessionSpace;
		}
		/// <summary>
		/// Returns typeof(BaseDraw) whatever the runtime type, unlike GetType.
		/// </summary>
		public Type GetBaseType()
		{
			return typeof(BaseDraw);
		}
		/// <summary>
		/// Applies the dash pattern for the effective line type at the given scale; when
		/// LineType.GetPattern returns null, the pen's DashPattern is left as it was.
		/// </summary>
		protected void SetPenStyle(Pen pen,double scale)
		{
			float[]		spaceList;

			spaceList = LineType.GetPattern(GetLType,scale);
			if(spaceList == null) 
				return;

			pen.DashPattern = spaceList;
		}
		/// <summary>
		/// Effective line type for drawing: ByLayer becomes Continuous, and every other value
		/// passes through.
		/// </summary>
		public LType GetLType
		{
			get
			{
				LType type = lineType ;

				if(type == LType.ByLayer)
				{
					type = LType.Continuous;
				}
				return type;
			}
		}

		/// <summary>
		/// Plain accessors with no validation and no SetPossessionSpace call, unlike Fill or Line.
		/// </summary>
		public virtual Color FillColor
		{
			get
			{
				return fillColor;
			}
			set
			{
				fillColor = value;
			}
		}

		public virtual Color LineColor
		{
			get
			{
				return lineColor;
			}
			set
			{
				lineColor = value;
			}
		}
		public virtual Color FontColor
		{
			get
			{
				return fontColor;
			}
			set
			{
				fontColor = value;
			}
		}

		public virtual Color SelectedLineColor
		{
			get
			{
				return selectedLineColor;
			}
			set
			{
				selectedLineColor = value;
			}
		}

		public virtual Color SelectedFillColor
		{
			get
			{
				return selectedFillColor;
			}
			set
			{
				selectedFillColor = value;
			}
		}

		public virtual LType Line_Type
		{
			get
			{
				return lineType;
			}
			set
			{
				lineType = value;
			}
		}

		/// <summary>
		/// Setting the width does not refresh possessionSpace; culling and IsVisible read lineWidth
		/// directly each time.
		/// </summary>
		public virtual float Line_Width
		{
			get
			{
				return lineWidth;
			}
			set
			{
				lineWidth = value;
			}
		}

		/// <summary>
		/// Read-only views of the flags; the flags are set by the Selection and
		/// DoubleClickSelection methods, Select, Fill/NoFill, Line/NoLine, Text/NoText and
		/// AlphaBlending, and are copied by SetBaseDraw.
		/// </summary>
		public bool IsSelectionPossible
		{
			get
			{
				return selectionCheck;
			}
		}

		public bool IsDoubleClickSelectionPossible
		{
			get
			{
				return doubleClickSelectionCheck;
			}
		}

		public bool IsSelected
		{
			get
			{
				return selectedCheck;
			}
		}

		public bool IsFill
		{
			get
			{
				return fillCheck;
			}
		}

		public bool IsLine
		{
			get
			{
				return lineCheck;
			}
		}

		public bool IsText
		{
			get
			{
				return textCheck;
			}
		}
		public bool IsAlphaBlending
		{
			get
			{
				return AlphaBlendingCheck;
			}	    
		}

		protected PointF GetPointF( Point2D point )
		{
			return new PointF( (float)point.x, (float)point.y );
		}

		/// <summary>
		/// The int casts truncate toward zero, so 3.7 becomes 3 and -3.7 becomes -3; GetRect rounds
		/// instead.
		/// </summary>
		protected Point GetPoint( Point2D point )
		{
			return new Point( (int)point.x, (int)point.y );
		}

		/// <summary>
		/// Calls Normalize on the passed rectangle first, then uses Left and Bottom as the
		/// RectangleF origin and Width and Height as its size.
		/// </summary>
		protected RectangleF GetRectF( Rect2D rect )
		{
			rect.Normalize();
			float left = (float)rect.Left;
			float bottom = (float)rect.Bottom;
			float width = (float)rect.Width;
			float height = (float)rect.Height;
			return new RectangleF( left, bottom, width, height );
		}
		/// <summary>
		/// Integer form of GetRectF: each edge and size is rounded to the nearest whole number
		/// rather than truncated.
		/// </summary>
		protected Rectangle GetRect( Rect2D rect )
		{
			rect.Normalize();
			int left = (int)System.Math.Round(rect.Left,0);
			int bottom = (int)System.Math.Round(rect.Bottom,0);
			int width = (int)System.Math.Round(rect.Width,0);
			int height = (int)System.Math.Round(rect.Height,0);
			return new Rectangle( left, bottom, width, height );
		}

		/// <summary>
		/// Samples number points on the ellipse inscribed in rect, from startAngle to startAngle +
		/// sweepAngle in degrees. Both ends are included because the step divides by number - 1:
		/// with start 0, sweep 90 and number 20, the step is 90/19, about 4.74 degrees, and the
		/// last point lands exactly on 90. Callers pass the points to AddCurve to approximate
		/// polyline arcs.
		/// </summary>
		protected PointF[] GetPointFListToArc( RectangleF rect, float startAngle, float sweepAngle, int number )
		{
			PointF[] pointlist = new PointF[number];
			double angle;
			for(int i = 0;i < number;i++)
			{
				angle = startAngle + (double)i * sweepAngle / (number - 1.0);
				pointlist[i].X = (float)((rect.Left + rect.Right) / 2.0d + rect.Width / 2.0d * System.Math.Cos(angle / 180 * System.Math.PI));
				pointlist[i].Y = (float)((rect.Top + rect.Bottom) / 2.0d + rect.Height / 2.0d * System.Math.Sin(angle / 180 * System.Math.PI));
			}
			return pointlist;
		}

		/// <summary>
		/// Builds a model-space path from a Pathline, with each vertex rotated about
		/// rotationCenterPoint. Zero or one vertex gives an empty path, and exactly two give a
		/// single line whatever IsClosed or Type say. Three or more become a polygon or closed
		/// curve when closed, and an open line chain or curve otherwise; a PathType other than Line
		/// or Curve adds nothing.
		/// </summary>
		protected GraphicsPath GetPath( Pathline pathLine )
		{
			GraphicsPath path = new GraphicsPath();
		
			PointF[] pointlist = new PointF[pathLine.VertexCount];
			for(int i = 0;i < pathLine.VertexCount;i++)
			{
				pointlist[i] = GetPointF(pathLine.GetPoint(i).Rotate(rotationCenterPoint,rotationAngleVector));
			}

			if(pointlist.Length <= 2)
			{
                if(pointlist.Length == 2)
				{
					path.AddLines(pointlist);
				}
				return path;
			}
			if(pathLine.IsClosed)
			{
				switch(pathLine.Type)
				{
					case PathType.Line:
						path.AddPolygon(pointlist);
						break;
					case PathType.Curve:
						path.AddClosedCurve(pointlist);
						break;
				}
			}
			else
			{
				switch(pathLine.Type)
				{
					case PathType.Line:
						path.AddLines(pointlist);
						break;
					case PathType.Curve:
						path.AddCurve(pointlist);
						break;
				}
			}
			return path;
		}
		/// <summary>
		/// Screen form of GetPath(Pathline): GetDrawingPointF already applies both the rotation and
		/// the space mapping, so there is no separate Rotate call. Returns null, after disposing
		/// the path, when the result is under half a pixel on both axes, so callers must check for
		/// null.
		/// </summary>
		protected GraphicsPath GetPathToGraphic( Pathline pathLine,DrawSpace space )
		{
			GraphicsPath path = new GraphicsPath();
		
			PointF[] pointlist = new PointF[pathLine.VertexCount];
			for(int i = 0;i < pathLine.VertexCount;i++)
			{
				pointlist[i] = GetDrawingPointF(pathLine.GetPoint(i),space);
			}

			if(pointlist.Length <= 2)
			{
				if(pointlist.Length == 2)
				{
					path.AddLines(pointlist);
				}
				return path;
			}
			if(pathLine.IsClosed)
			{
				switch(pathLine.Type)
				{
					case PathType.Line:
						path.AddPolygon(pointlist);
						break;
					case PathType.Curve:
						path.AddClosedCurve(pointlist);
						break;
				}
			}
			else
			{
				switch(pathLine.Type)
				{
					case PathType.Line:
						path.AddLines(pointlist);
						break;
					case PathType.Curve:
						path.AddCurve(pointlist);
						break;
				}
			}
			// Both width and height must be under 0.5 for the path to be dropped, so a vertical
			// line one pixel wide is kept.
			if(path.GetBounds().Height < 0.5 && path.GetBounds().Width < 0.5) { path.Dispose(); return null; }
			return path;
		}

		/// <summary>
		/// Builds a polyline path segment by segment, where index i joins vertex i-1 to vertex i.
		/// When the polyline is closed, the loop runs up to VertexCount so the extra index covers
		/// the closing segment. Straight segments become lines; arc segments become a 20-point
		/// curve on a square of half-side Radius around the rotated center, with the start angle
		/// shifted by the object's rotation angle.
		/// </summary>
		protected GraphicsPath GetPath( Polyline polyLine )
		{
			GraphicsPath path = new GraphicsPath();
			int pointCount = polyLine.VertexCount;
			if(polyLine.IsClosed)
				pointCount++;
			for(int i = 1;i < pointCount;i++)
			{
				if(polyLine.IsLine(i))
				{
					PointF pointf = GetPointF(polyLine.GetPoint(i-1).Rotate(rotationCenterPoint,rotationAngleVector));
					PointF pointl = GetPointF(polyLine.GetPoint(i).Rotate(rotationCenterPoint,rotationAngleVector));
					path.AddLine(pointf,pointl);
				}
				else
				{
					Arc2D arc = polyLine.GetArc(i);
				
					// A zero-size rectangle at the rotated center, grown by the radius with
					// GetOffset, gives the arc's bounding square.
					Rect2D offset = new Rect2D(arc.Center.Rotate(rotationCenterPoint,rotationAngleVector),arc.Center.Rotate(rotationCenterPoint,rotationAngleVector));
					double radius = arc.Radius;
					double angle = rotationAngleVector.GetRadSignPI;
					path.AddCurve(GetPointFListToArc(GetRectF(offset.GetOffset(radius)),(float)M.DEG(arc.StartAng + angle),(float)M.DEG(arc.SweepAng),20));
				}
			}
			return path;
		}

		/// <summary>
		/// Screen polyline: arc radii are scaled separately by scaleX and scaleY, so under unequal
		/// scales an arc is sampled from an ellipse rather than a circle. The same half-pixel null
		/// rule applies as in the other GetPathToGraphic overloads.
		/// </summary>
		protected GraphicsPath GetPathToGraphic( Polyline polyLine, DrawSpace space )
		{
			GraphicsPath path = new GraphicsPath();
			int pointCount = polyLine.VertexCount;
			if(polyLine.IsClosed)
				pointCount++;
			for(int i = 1;i < pointCount;i++)
			{
				if(polyLine.IsLine(i))
				{
					PointF pointf = GetDrawingPointF(polyLine.GetPoint(i-1),space);
					PointF pointl = GetDrawingPointF(polyLine.GetPoint(i),space);
					path.AddLine(pointf,pointl);
				}
				else
				{
					Arc2D arc = polyLine.GetArc(i);
					Point2D center = GetDrawingPoint2D(arc.Center,space);
					Rect2D offset = new Rect2D(center,center);
					double radiusX = polyLine.GetArc(i).Radius * space.scaleX;
					double radiusY = polyLine.GetArc(i).Radius * space.scaleY;
					path.AddCurve(GetPointFListToArc(GetRectF(offset.GetOffset(radiusX,radiusY)),(float)M.DEG(arc.StartAng + rotationAngleVector.GetRadSignPI),(float)M.DEG(arc.SweepAng),20));
				}
			}
			if(path.GetBounds().Height < 0.5 && path.GetBounds().Width < 0.5) { path.Dispose(); return null; }
			return path;
		}

		/// <summary>
		/// Builds the rectangle as a four-point polygon with corners Left/Top, Right/Top,
		/// Right/Bottom and Left/Bottom, each rotated about rotationCenterPoint, so a rotated
		/// rectangle keeps its exact shape instead of being boxed again.
		/// </summary>
		protected GraphicsPath GetPath( Rect2D rect )
		{
			GraphicsPath path = new GraphicsPath();
			Point2D pointt = new Point2D(0,0);
			
			PointF[] pointlist = new PointF[4];
			// One Point2D is reused for all four corners; each corner is converted to a PointF
			// value before SetValue overwrites it.
			pointt.SetValue(rect.Left,rect.Top);
			pointlist[0] = GetPointF(pointt.Rotate(rotationCenterPoint,rotationAngleVector));

			pointt.SetValue(rect.Right,rect.Top);
			pointlist[1] = GetPointF(pointt.Rotate(rotationCenterPoint,rotationAngleVector));

			pointt.SetValue(rect.Right,rect.Bottom);
			pointlist[2] = GetPointF(pointt.Rotate(rotationCenterPoint,rotationAngleVector));

			pointt.SetValue(rect.Left,rect.Bottom);
			pointlist[3] = GetPointF(pointt.Rotate(rotationCenterPoint,rotationAngleVector));
			
			path.AddPolygon(pointlist);
			
			return path;
		}
		/// <summary>
		/// Screen rectangle; unlike most other GetPathToGraphic overloads, it has no half-pixel
		/// check and never returns null.
		/// </summary>
		protected GraphicsPath GetPathToGraphic( Rect2D rect, DrawSpace space )
		{
			GraphicsPath path = new GraphicsPath();
			Point2D pointt = new Point2D(0,0);
			
			PointF[] pointlist = new PointF[4];
			pointt.SetValue(rect.Left,rect.Top);
			pointlist[0] = GetDrawingPointF(pointt,space);

			pointt.SetValue(rect.Right,rect.Top);
			pointlist[1] = GetDrawingPointF(pointt,space);

			pointt.SetValue(rect.Right,rect.Bottom);
			pointlist[2] = GetDrawingPointF(pointt,space);

			pointt.SetValue(rect.Left,rect.Bottom);
			pointlist[3] = GetDrawingPointF(pointt,space);
			
			path.AddPolygon(pointlist);
			
			return path;
		}

		/// <summary>
		/// Marker outline centered on the rotated point, sized MarkerSize in model units. For
		/// MarkerSize 6 at (10,10) the box spans x 7..13 and y 7..13. Square and Circle use that
		/// box; Diamond joins the edge midpoints (10,7), (13,10), (10,13), (7,10); Triangle uses
		/// the top midpoint and the two bottom corners. NoMarker and unlisted styles return an
		/// empty path. Only the marker's position is rotated, not its shape.
		/// </summary>
		protected GraphicsPath GetPath( Point2D marker_Point,BaseMarkerFormat format )
		{
			GraphicsPath path = new GraphicsPath();
			PointF drawPointf = GetPointF(marker_Point.Rotate(rotationCenterPoint,rotationAngleVector));
			float markerSize = format.MarkerSize/2;

			drawPointf.X = drawPointf.X - markerSize;
			drawPointf.Y = drawPointf.Y - markerSize;
			SizeF drawMarkerSize = new SizeF(markerSize*2,markerSize*2);
			RectangleF drawRect = new RectangleF(drawPointf,drawMarkerSize);

			switch(format.MarkerStyle)
			{
				case MarkerStyle.Square:
					path.AddRectangle(drawRect);
					break;
				case MarkerStyle.Diamond:
					PointF[] pfpList = new PointF[4];
					pfpList[0] = new PointF((drawRect.Left + drawRect.Right) / 2,drawRect.Top);
					pfpList[1] = new PointF(drawRect.Right,(drawRect.Top +drawRect.Bottom) / 2);
					pfpList[2] = new PointF((drawRect.Left + drawRect.Right) / 2,drawRect.Bottom);
					pfpList[3] = new PointF(drawRect.Left,(drawRect.Top +drawRect.Bottom) / 2);
					path.Dispose(); path = new GraphicsPath();path.AddPolygon(pfpList);
					break;
				case MarkerStyle.Triangle:
					PointF[] pfpList1 = new PointF[3];
					pfpList1[0] = new PointF((drawRect.Left + drawRect.Right) / 2,drawRect.Top);
					pfpList1[1] = new PointF(drawRect.Right,drawRect.Bottom);
					pfpList1[2] = new PointF(drawRect.Left,drawRect.Bottom);
					path.Dispose(); path = new GraphicsPath();path.AddPolygon(pfpList1);
					break;
				case MarkerStyle.Circle:
					path.AddEllipse(drawRect);
					break;
				case MarkerStyle.NoMarker:
					break;
			}
			return path;
		}
		/// <summary>
		/// Screen marker: each half-size is MarkerSize times scaleX or scaleY over 2, so markers
		/// grow with zoom and stretch under unequal scales. Returns null when under half a pixel on
		/// both axes.
		/// </summary>
		protected GraphicsPath GetPathToGraphic( Point2D marker_Point,BaseMarkerFormat format,DrawSpace space )
		{
			GraphicsPath path = new GraphicsPath();
			PointF drawPointf = GetDrawingPointF(marker_Point,space);
			float markerSize_X = format.MarkerSize * (float)space.scaleX/2;
			float markerSize_Y = format.MarkerSize * (float)space.scaleY/2;

			drawPointf.X = drawPointf.X - markerSize_X;
			drawPointf.Y = drawPointf.Y - markerSize_Y;
			SizeF drawMarkerSize = new SizeF(markerSize_X*2,markerSize_Y*2);
			RectangleF drawRect = new RectangleF(drawPointf,drawMarkerSize);

			switch(format.MarkerStyle)
			{
				case MarkerStyle.Square:
					path.AddRectangle(drawRect);
					break;
				case MarkerStyle.Diamond:
					PointF[] pfpList = new PointF[4];
					pfpList[0] = new PointF((drawRect.Left + drawRect.Right) / 2,drawRect.Top);
					pfpList[1] = new PointF(drawRect.Right,(drawRect.Top +drawRect.Bottom) / 2);
					pfpList[2] = new PointF((drawRect.Left + drawRect.Right) / 2,drawRect.Bottom);
					pfpList[3] = new PointF(drawRect.Left,(drawRect.Top +drawRect.Bottom) / 2);
					path.Dispose(); path = new GraphicsPath();path.AddPolygon(pfpList);
					break;
				case MarkerStyle.Triangle:
					PointF[] pfpList1 = new PointF[3];
					pfpList1[0] = new PointF((drawRect.Left + drawRect.Right) / 2,drawRect.Top);
					pfpList1[1] = new PointF(drawRect.Right,drawRect.Bottom);
					pfpList1[2] = new PointF(drawRect.Left,drawRect.Bottom);
					path.Dispose(); path = new GraphicsPath();path.AddPolygon(pfpList1);
					break;
				case MarkerStyle.Circle:
					path.AddEllipse(drawRect);
					break;
				case MarkerStyle.NoMarker:
					break;
			}
			if(path.GetBounds().Height < 0.5 && path.GetBounds().Width < 0.5) { path.Dispose(); return null; }
			return path;
		}
		
		/// <summary>
		/// Builds a model-space arc or, when fillCheck is set, a pie wedge closed through the
		/// center. The bounding square comes from the rotated center grown by the radius, and the
		/// start angle is offset by the rotation angle; both angles go through M.DEG before
		/// reaching GDI+.
		/// </summary>
		protected GraphicsPath GetPath( BaseData.Arc2D Arc )
		{
			GraphicsPath path = new GraphicsPath();
			BaseData.Point2D centerPoint = Arc.Center.Rotate(rotationCenterPoint,rotationAngleVector);
			BaseData.Rect2D offset = new BaseData.Rect2D(centerPoint,centerPoint);
			offset = offset.GetOffset(Arc.Radius);
			RectangleF rect = GetRectF(offset);
			if(fillCheck)
				path.AddPie(rect.X, rect.Y, rect.Width, rect.Height,(float)M.DEG(Arc.StartAng + rotationAngleVector.GetRadSignPI),(float)M.DEG(Arc.SweepAng));
			else
				path.AddArc(rect.X, rect.Y, rect.Width, rect.Height,(float)M.DEG(Arc.StartAng + rotationAngleVector.GetRadSignPI),(float)M.DEG(Arc.SweepAng));

			return path;
		}

		/// <summary>
		/// Screen arc: the angles come from GetDrawingArc2D, which handles axis flips and unequal
		/// scales, but the bounding rectangle is rebuilt here from Arc.Radius times scaleX and
		/// scaleY, so the arc can be elliptical. A zero width or height returns null.
		/// </summary>
		protected GraphicsPath GetPathToGraphic( BaseData.Arc2D Arc, DrawSpace space )
		{
			GraphicsPath path = new GraphicsPath();
			Arc2D arc = GetDrawingArc2D(Arc,space);
			PointF center = GetPointF(arc.Center);
			float radiusX = (float)(Arc.Radius * space.scaleX);
			float radiusY = (float)(Arc.Radius * space.scaleY);
			center.X = center.X-radiusX;
            center.Y = center.Y-radiusY;
			SizeF offset = new SizeF(radiusX*2,radiusY*2);
			RectangleF rect = new RectangleF(center,offset);
			if(rect.Height == 0 || rect.Width == 0) { path.Dispose(); return null; }
			if(fillCheck)
				path.AddPie(rect.X, rect.Y, rect.Width, rect.Height,(float)M.DEG(arc.StartAng),(float)M.DEG(arc.SweepAng));
			else
				path.AddArc(rect.X, rect.Y, rect.Width, rect.Height,(float)M.DEG(arc.StartAng),(float)M.DEG(arc.SweepAng));

			return path;
		}

		/// <summary>
		/// Outline of a text box of the given size. Corners are built in model space at the
		/// insertion point, turned about the insertion point by textAngle (in degrees), then turned
		/// about rotationCenterPoint by the object rotation. The first corner is the insertion
		/// point itself, so only the object rotation applies to it.
		/// </summary>
		protected GraphicsPath GetPath( Point2D insertion_Point, float textAngle, SizeF size )
		{
			GraphicsPath path = new GraphicsPath();
			PointF[] pointlist = new PointF[4];
			
			// Degrees to radians, so 90 becomes about 1.5708; the cos and sin pair then forms the
			// unit direction that Rotate takes.
			textAngle = (float)(textAngle / 180.0 * System.Math.PI);
			Point2D pointt;
			Vector2D angle = new Vector2D(System.Math.Cos(textAngle),System.Math.Sin(textAngle));

			pointt = insertion_Point.Rotate(rotationCenterPoint,rotationAngleVector);
			pointlist[0] = GetPointF(pointt);

			pointt = new Point2D(insertion_Point.x + size.Width,insertion_Point.y);
			pointt = pointt.Rotate(insertion_Point,angle);
			pointt = pointt.Rotate(rotationCenterPoint,rotationAngleVector);
			pointlist[1] = GetPointF(pointt);

			pointt = new Point2D(insertion_Point.x + size.Width,insertion_Point.y + size.Height);
			pointt = pointt.Rotate(insertion_Point,angle);
			pointt = pointt.Rotate(rotationCenterPoint,rotationAngleVector);
			pointlist[2] = GetPointF(pointt);

			pointt = new Point2D(insertion_Point.x,insertion_Point.y + size.Height);
			pointt = pointt.Rotate(insertion_Point,angle);
			pointt = pointt.Rotate(rotationCenterPoint,rotationAngleVector);
			pointlist[3] = GetPointF(pointt);
			path.AddPolygon(pointlist);
			return path;
		}
		/// <summary>
		/// Screen text box: corners are turned by textAngle in model space and then mapped, so the
		/// mapping adds scale and the object rotation. The first corner comes from the integer
		/// GetDrawingPoint and is cast to PointF.
		/// </summary>
		protected GraphicsPath GetPathToGraphic( Point2D insertion_Point, float textAngle, SizeF size, DrawSpace space )
		{
			GraphicsPath path = new GraphicsPath();
			PointF[] pointlist = new PointF[4];
			
			textAngle = (float)(textAngle / 180.0 * System.Math.PI);
			Point2D pointt;
			Vector2D angle = new Vector2D(System.Math.Cos(textAngle),System.Math.Sin(textAngle));

			pointlist[0] = (PointF)GetDrawingPoint(insertion_Point,space);

			pointt = new Point2D(insertion_Point.x + size.Width,insertion_Point.y);
			pointt = pointt.Rotate(insertion_Point,angle);
			pointlist[1] = GetDrawingPointF(pointt,space);

			pointt = new Point2D(insertion_Point.x + size.Width,insertion_Point.y + size.Height);
			pointt = pointt.Rotate(insertion_Point,angle);
			pointlist[2] = GetDrawingPointF(pointt,space);

			pointt = new Point2D(insertion_Point.x,insertion_Point.y + size.Height);
			pointt = pointt.Rotate(insertion_Point,angle);
			pointlist[3] = GetDrawingPointF(pointt,space);
			path.AddPolygon(pointlist);
			if(path.GetBounds().Height < 0.5 && path.GetBounds().Width < 0.5) { path.Dispose(); return null; }
			return path;
		}

		/// <summary>
		/// Builds an arrowhead with its tip at the rotated start point and its back edge ArrowWidth
		/// along the line toward the end point. With ArrowWidth 10, ArrowHeight 6, a tip at (0,0)
		/// and a line direction of (1,0), the back corners are (10,3) and (10,-3). Equal endpoints,
		/// or rotated endpoints within M.EPSILON3 on both axes, return an empty path.
		/// </summary>
		protected GraphicsPath GetPath( Point2D start_Point,Point2D end_Point,BaseArrowFormat format )
		{
			GraphicsPath path = new GraphicsPath();
			if(start_Point == end_Point) return path;
			
			Point2D p0 = start_Point.Rotate(rotationCenterPoint,rotationAngleVector);
			Point2D p1 = end_Point.Rotate(rotationCenterPoint,rotationAngleVector);

			if(System.Math.Abs(p0.x - p1.x) < M.EPSILON3 &&
			   System.Math.Abs(p0.y - p1.y) < M.EPSILON3) return path;

			Line2D	line = new Line2D(p0, p1);
			Point2D p2 = new Point2D(p0.x+format.ArrowWidth, p0.y+format.ArrowHeight/2);
			p2 = p2.Rotate(p0, line.GetDir);
			Point2D p3 = new Point2D(p0.x+format.ArrowWidth, p0.y-format.ArrowHeight/2);
			p3 = p3.Rotate(p0, line.GetDir);
			
			// p4 and p5 bound a square of side ArrowHeight centered on the tip, used by OvalArrow;
			// it stays axis-aligned and does not turn with the line.
			Point2D p4 = new Point2D(p0.x+format.ArrowHeight/2, p0.y+format.ArrowHeight/2);
			Point2D p5 = new Point2D(p0.x-format.ArrowHeight/2, p0.y-format.ArrowHeight/2);
			Rect2D r1 = new Rect2D(p4,p5);

			// p6 to p9 start as a point ArrowHeight/2 ahead of the tip, turned forward, right 90,
			// backward and left 90, giving a diamond centered on the tip with half-diagonal
			// ArrowHeight/2.
			Point2D p6 = new Point2D(p0.x+format.ArrowHeight/2, p0.y);
			Point2D p7 = p6.Rotate(p0,line.GetDir.RotateR90);
			Point2D p8 = p6.Rotate(p0,line.GetDir*-1);
			Point2D p9 = p6.Rotate(p0,line.GetDir.RotateL90);
			p6 = p6.Rotate(p0,line.GetDir);
			
			// Arrow adds a closed triangle, OpenArrow adds only the two sides, and any unlisted
			// style leaves the path empty.
			switch(format.ArrowStyle)
			{
				case ArrowStyle.Arrow:
					path.AddPolygon(new PointF[]{GetPointF(p2),GetPointF(p0),GetPointF(p3)});
					break;
				case ArrowStyle.OpenArrow:
					path.AddLines(new PointF[]{GetPointF(p2),GetPointF(p0),GetPointF(p3)});
					break;
				case ArrowStyle.OvalArrow:
					path.AddEllipse(GetRectF(r1));
					break;
				case ArrowStyle.DiamondArrow:
					path.AddPolygon(new PointF[]{GetPointF(p6),GetPointF(p7),GetPointF(p8),GetPointF(p9)});
					break;
			}
			return path;
		}
		/// <summary>
		/// Screen arrow: all geometry is computed from the unrotated endpoints in model units, then
		/// each point is mapped with GetDrawingPoint2D, which applies the object rotation, scale
		/// and offsets. The oval's rectangle is built from mapped corners, so it follows unequal
		/// scales. Returns null when under half a pixel on both axes.
		/// </summary>
		protected GraphicsPath GetPathToGraphic( Point2D start_Point, Point2D end_Point, BaseArrowFormat format, DrawSpace space )
		{
			GraphicsPath path = new GraphicsPath();
			if(start_Point == end_Point) return path;
			
			Point2D p0 = start_Point;
			Point2D p1 = end_Point;

			if(System.Math.Abs(p0.x - p1.x) < M.EPSILON3 &&
			   System.Math.Abs(p0.y - p1.y) < M.EPSILON3) return path;

			Line2D	line = new Line2D(p0, p1);
			Point2D p2 = new Point2D(p0.x+format.ArrowWidth, p0.y+format.ArrowHeight/2);
			p2 = p2.Rotate(p0, line.GetDir);
			Point2D p3 = new Point2D(p0.x+format.ArrowWidth, p0.y-format.ArrowHeight/2);
			p3 = p3.Rotate(p0, line.GetDir);
			
			Point2D p4 = new Point2D(p0.x+format.ArrowHeight/2, p0.y+format.ArrowHeight/2);
			Point2D p5 = new Point2D(p0.x-format.ArrowHeight/2, p0.y-format.ArrowHeight/2);

			Point2D p6 = new Point2D(p0.x+format.ArrowHeight/2, p0.y);
			Point2D p7 = p6.Rotate(p0,line.GetDir.RotateR90);
			Point2D p8 = p6.Rotate(p0,line.GetDir*-1);
			Point2D p9 = p6.Rotate(p0,line.GetDir.RotateL90);
			p6 = p6.Rotate(p0,line.GetDir);

			p0 = GetDrawingPoint2D(p0,space);
			p2 = GetDrawingPoint2D(p2,space);
			p3 = GetDrawingPoint2D(p3,space);
			p4 = GetDrawingPoint2D(p4,space);
			p5 = GetDrawingPoint2D(p5,space);
			Rect2D r1 = new Rect2D(p4,p5);
			
			p6 = GetDrawingPoint2D(p6,space);
			p7 = GetDrawingPoint2D(p7,space);
			p8 = GetDrawingPoint2D(p8,space);
			p9 = GetDrawingPoint2D(p9,space);

			switch(format.ArrowStyle)
			{
				case ArrowStyle.Arrow:
					path.AddPolygon(new PointF[]{GetPointF(p2),GetPointF(p0),GetPointF(p3)});
					break;
				case ArrowStyle.OpenArrow:
					path.AddLines(new PointF[]{GetPointF(p2),GetPointF(p0),GetPointF(p3)});
					break;
				case ArrowStyle.OvalArrow:
					path.AddEllipse(GetRectF(r1));
					break;
				case ArrowStyle.DiamondArrow:
					path.AddPolygon(new PointF[]{GetPointF(p6),GetPointF(p7),GetPointF(p8),GetPointF(p9)});
					break;
			}
			if(path.GetBounds().Height < 0.5 && path.GetBounds().Width < 0.5) { path.Dispose(); return null; }
			return path;
		}
		
		/// <summary>
		/// Builds a ring from two concentric circles; under the GraphicsPath default alternate fill
		/// mode, the inner circle is left unfilled. The center is used as given, with no object
		/// rotation applied.
		/// </summary>
		protected GraphicsPath GetPath( Point2D CenterPoint, double Out_Radius,double In_Radius )
		{
			GraphicsPath path = new GraphicsPath();
			
			float x = (float)(CenterPoint.x - Out_Radius);
			float y = (float)(CenterPoint.y - Out_Radius);
			float width = (float)(2 * Out_Radius);
			float height = (float)(2 * Out_Radius);
			path.AddEllipse(x,y,width,height);

			x = (float)(CenterPoint.x - In_Radius);
			y = (float)(CenterPoint.y - In_Radius);
			width = (float)(2 * In_Radius);
			height = (float)(2 * In_Radius);
			path.AddEllipse(x,y,width,height);

			return path;
		}
		/// <summary>
		/// Screen ring: the center is mapped and rotated through GetDrawingPoint2D, and each radius
		/// is scaled per axis, giving ellipses under unequal scales. There is no half-pixel null
		/// check here.
		/// </summary>
		protected GraphicsPath GetPathToGraphic( Point2D CenterPoint, double Out_Radius,double In_Radius, DrawSpace space )
		{
			GraphicsPath path = new GraphicsPath();
			Point2D drawCenterPoint = GetDrawingPoint2D(CenterPoint,space);
			float x = (float)(drawCenterPoint.x - Out_Radius * space.scaleX);
			float y = (float)(drawCenterPoint.y - Out_Radius * space.scaleY);
			float width = (float)(2 * Out_Radius * space.scaleX);
			float height = (float)(2 * Out_Radius * space.scaleY);
			path.AddEllipse(x,y,width,height);

			x = (float)(drawCenterPoint.x - In_Radius * space.scaleX);
			y = (float)(drawCenterPoint.y - In_Radius * space.scaleY);
			width = (float)(2 * In_Radius * space.scaleX);
			height = (float)(2 * In_Radius * space.scaleY);
			path.AddEllipse(x,y,width,height);

			return path;
		}

		/// <summary>
		/// Turns a degree angle into a unit direction vector and rotates point about the given
		/// center with it.
		/// </summary>
		private Point2D Rotate(Point2D point,Point2D rotation_CenterPoint, double rotation_Angle)
		{
			rotation_Angle = rotation_Angle / 180 * System.Math.PI;
			Vector2D turnAngle = new Vector2D(System.Math.Cos(rotation_Angle),System.Math.Sin(rotation_Angle));
		
			return point.Rotate(rotation_CenterPoint,turnAngle);
		}

		/// <summary>
		/// Returns 1 when dValue can be taken out of dMaxValue and recovered with relative error
		/// under 1e-10, and 2 otherwise. With dMaxValue 100 and dValue 3, 100-3 is 97 and 100-97 is
		/// exactly 3, so the result is 1. With dMaxValue 1e20 and dValue 1, 1e20-1 rounds back to
		/// 1e20, the recovered value is 0, and the result is 2. A zero dValue always gives 2,
		/// because the strict less-than compares against 0.
		/// </summary>
		protected int GetDRType( double dMaxValue , double dValue )
		{
			double maxOpp = dMaxValue - System.Math.Abs(dValue);
			double maxTemp = dMaxValue - maxOpp;
			return System.Math.Abs(maxTemp - System.Math.Abs(dValue)) < System.Math.Abs(dValue * 10e-11) ? 1 : 2;
		}

		/// <summary>
		/// Splits a move on each axis into a main and a sub vector. moveVector_Org, p1 and p2 are
		/// classed with GetDRType against the largest magnitude on that axis; type 1 values go into
		/// moveVector as Org + p1 - p2, and type 2 values go into moveVector_Sub together with
		/// p1_Sub - p2_Sub. For example, with x values Org 5, p1 100 and p2 98, all three are type
		/// 1, so moveVector.x is 7. Both outputs are zeroed first.
		/// </summary>
		protected void GetMoveVector_DR( Vector2D moveVector_Org
									, Point2D p1
									, Point2D p1_Sub
									, Point2D p2
									, Point2D p2_Sub 
									, ref Vector2D moveVector 
									, ref Vector2D moveVector_Sub )
		{
			moveVector.y = moveVector.x = 0;
			moveVector_Sub.y = moveVector_Sub.x = 0;

			int drx = 1, dry = 1;
			int drx1 = 1 , dry1 = 1;
			int drx2 = 1 , dry2 = 1;
			
			double maxValue;
			// Each axis is classed separately against its own maximum.
			maxValue = System.Math.Max(System.Math.Abs(moveVector_Org.x), System.Math.Max(System.Math.Abs(p1.x),System.Math.Abs(p2.x)));
			drx = GetDRType(maxValue,moveVector_Org.x);
			drx1 = GetDRType(maxValue,p1.x);
			drx2 = GetDRType(maxValue,p2.x);

			maxValue = System.Math.Max(System.Math.Abs(moveVector_Org.y), System.Math.Max(System.Math.Abs(p1.y),System.Math.Abs(p2.y)));
			dry = GetDRType(maxValue,moveVector_Org.y);
			dry1 = GetDRType(maxValue,p1.y);
			dry2 = GetDRType(maxValue,p2.y);

			moveVector.x = (drx == 1 ? moveVector_Org.x : 0) + (drx1 == 1 ? p1.x : 0) - (drx2 == 1 ? p2.x : 0);
			moveVector.y = (dry == 1 ? moveVector_Org.y : 0) + (dry1 == 1 ? p1.y : 0) - (dry2 == 1 ? p2.y : 0);

			moveVector_Sub.x = (drx == 2 ? moveVector_Org.x : 0)
								  + (drx1 == 2 ? p1.x : 0)
								  - (drx2 == 2 ? p2.x : 0)
								  + p1_Sub.x - p2_Sub.x;

			moveVector_Sub.y = (dry == 2 ? moveVector_Org.y : 0)
							   + (dry1 == 2 ? p1.y : 0)
							   - (dry2 == 2 ? p2.y : 0)
							   + p1_Sub.y - p2_Sub.y;
		}

		/// <summary>
		/// Maps a model point to device pixels. The point is rotated first. Then on each axis, the
		/// distance from the view edge plus the model margin is scaled, and the pan offsets
		/// moveVector and moveVector_Sub are added; x uses Left or Right and y uses Bottom or Top,
		/// by direction. For x to the right with scaleX 2, Left 10, x 15, margins.Left 5,
		/// moveVector.x 3 and no sub offset, this gives (15-10+5)*2+3 = 23, and marginsPixel.Left
		/// is added last.
		/// </summary>
		protected Point2D GetDrawingPoint2D( Point2D point , DrawSpace space )
		{
			Rect2D currentSpace;
			// BaseSpace mode measures from baseSpace, and any other mode from workSpace.
			if(space.viewSpaceMode == ViewSpaceMode.BaseSpace)
				currentSpace = space.baseSpace;
			else
				currentSpace = space.workSpace;

			Point2D drawPoint = point.Rotate(rotationCenterPoint,rotationAngleVector);
			// Largest magnitude among all terms on each axis; GetDRType tests each term against it
			// to see whether the term would lose precision in a direct sum.
			double maxXValue = System.Math.Max(System.Math.Max(System.Math.Abs(drawPoint.x * space.scaleX),System.Math.Abs(space.margins.Left * space.scaleX)),System.Math.Max(System.Math.Abs(currentSpace.Left * space.scaleX),System.Math.Abs(currentSpace.Right * space.scaleX)));
			maxXValue = System.Math.Max(maxXValue,System.Math.Max(System.Math.Abs(space.moveVector.x),System.Math.Abs(space.marginsPixel.Left)));
			double maxYValue = System.Math.Max(System.Math.Max(System.Math.Abs(drawPoint.y * space.scaleY),System.Math.Abs(space.margins.Top * space.scaleY)),System.Math.Max(System.Math.Abs(currentSpace.Top * space.scaleY),System.Math.Abs(currentSpace.Bottom * space.scaleY)));
			maxYValue = System.Math.Max(maxYValue,System.Math.Max(System.Math.Abs(space.moveVector.y),System.Math.Abs(space.marginsPixel.Top)));
			
			double opp1x,opp2x,opp1y,opp2y;
			opp2x = opp2y = opp1y = opp1x = 0;

			// When the scaled coordinate passes GetDRType, the whole expression is evaluated
			// directly and rounded. Otherwise each term is sorted into opp1x or opp2x by type, and
			// the two partial sums are added once at the end. A coordinate of exactly 0 always
			// takes this second path, which computes the same expression term by term.
			int drxType = GetDRType(maxXValue,drawPoint.x * space.scaleX);
			if(space.xDirection == XDirection.Right)
			{
				if(drxType == 1)
					opp1x = System.Math.Round((drawPoint.x - currentSpace.Left + space.margins.Left) * space.scaleX + space.moveVector.x + space.moveVector_Sub.x,0);
				else
				{
					double value = drawPoint.x * space.scaleX;
					if(GetDRType(maxXValue,value) == 1)
						opp1x += value;
					else
						opp2x += value;
					value = currentSpace.Left * space.scaleX;
					if(GetDRType(maxXValue,value) == 1)
						opp1x -= value;
					else
						opp2x -= value;
				}
			}
			else
			{
				// With x pointing left, the distance is measured from the right edge, so a larger
				// model x gives a smaller pixel x.
				if(drxType == 1)
					opp1x = System.Math.Round((currentSpace.Right - drawPoint.x + space.margins.Left) * space.scaleX + space.moveVector.x + space.moveVector_Sub.x,0);
				else
				{
					double value = drawPoint.x * space.scaleX;
					if(GetDRType(maxXValue,value) == 1)
						opp1x -= value;
					else
						opp2x -= value;
					value = currentSpace.Right * space.scaleX;
					if(GetDRType(maxXValue,value) == 1)
						opp1x += value;
					else
						opp2x += value;
				}
			}
			if(drxType == 2)
			{
				double value = space.margins.Left * space.scaleX;
				if(GetDRType(maxXValue,value) == 1)
					opp1x += value;
				else
					opp2x += value;
				value = space.moveVector.x;
				if(GetDRType(maxXValue,value) == 1)
					opp1x += value;
				else
					opp2x += value;
				value = space.moveVector_Sub.x;
				if(GetDRType(maxXValue,value) == 1)
					opp1x += value;
				else
					opp2x += value;
				// Rounded once, after both partial sums are combined.
				opp1x = System.Math.Round(opp1x + opp2x,0);
			}

			int dryType = GetDRType(maxYValue,drawPoint.y * space.scaleY);
			// Down measures from Bottom, so a larger model y gives a larger pixel y; Up measures
			// from Top and reverses that.
			if(space.yDirection == YDirection.Down)
			{
				if(dryType == 1)
					opp1y = System.Math.Round((drawPoint.y - currentSpace.Bottom + space.margins.Top) * space.scaleY + space.moveVector.y + space.moveVector_Sub.y,0);
				else
				{
					double value = drawPoint.y * space.scaleY;
					if(GetDRType(maxYValue,value) == 1)
						opp1y += value;
					else
						opp2y += value;
					value = currentSpace.Bottom * space.scaleY;
					if(GetDRType(maxYValue,value) == 1)
						opp1y -= value;
					else
						opp2y -= value;
				}
			}
			else
			{
				if(dryType == 1)
					opp1y = System.Math.Round((currentSpace.Top - drawPoint.y + space.margins.Top) * space.scaleY + space.moveVector.y + space.moveVector_Sub.y,0);
				else
				{
					double value = drawPoint.y * space.scaleY;
					if(GetDRType(maxYValue,value) == 1)
						opp1y -= value;
					else
						opp2y -= value;
					value = currentSpace.Top * space.scaleY;
					if(GetDRType(maxYValue,value) == 1)
						opp1y += value;
					else
						opp2y += value;
				}
			}
			if(dryType == 2)
			{
				double value = space.margins.Top * space.scaleY;
				if(GetDRType(maxYValue,value) == 1)
					opp1y += value;
				else
					opp2y += value;
				value = space.moveVector.y;
				if(GetDRType(maxYValue,value) == 1)
					opp1y += value;
				else
					opp2y += value;
				value = space.moveVector_Sub.y;
				if(GetDRType(maxYValue,value) == 1)
					opp1y += value;
				else
					opp2y += value;
				opp1y = System.Math.Round(opp1y + opp2y,0);
			}

			// Pixel margins are added after rounding and are never scaled.
			opp1x += space.marginsPixel.Left;
			opp1y += space.marginsPixel.Top;
			return new Point2D(opp1x,opp1y);
		}
		/// <summary>
		/// Places a point given as an unscaled offset from a control point. The control point is
		/// mapped normally, while localPoint is only rotated and then added or subtracted on each
		/// axis by direction: a local x of 5 moves 5 pixels right when x points right, and 5 pixels
		/// left otherwise. The offset therefore keeps its pixel size at every scale.
		/// </summary>
		protected Point2D GetDrawingPoint2D_NoScale( Point2D controlPoint, Point2D localPoint , DrawSpace space )
		{
			Point2D drawPoint = GetDrawingPoint2D(controlPoint,space);
			Point2D subPoint = localPoint.Rotate(rotationCenterPoint,rotationAngleVector);

			double x;
			if(space.xDirection == XDirection.Right)
			{
				x = System.Math.Round(drawPoint.x + subPoint.x,0);
			}
			else
			{
				x = System.Math.Round(drawPoint.x - subPoint.x,0);
			}
			double y;
			if(space.yDirection == YDirection.Down)
			{
				y = System.Math.Round(drawPoint.y + subPoint.y,0);
			}
			else
			{
				y = System.Math.Round(drawPoint.y - subPoint.y,0);
			}

			return new Point2D(x,y);
		}
		/// <summary>
		/// Two-part form of GetDrawingPoint2D. Each scaled term on each axis goes to drawingPoint
		/// or drawingPoint_Sub by GetDRType against the axis maximum; both parts are rounded, and
		/// the pixel margins are then added the same way. Finally, a sub part that passes GetDRType
		/// against the main part is folded into it and cleared, so drawingPoint_Sub stays nonzero
		/// only where the split still matters. Both outputs are reset to zero first.
		/// </summary>
		protected void GetDrawingPoint2D_DR(Point2D point , DrawSpace space,ref Point2D drawingPoint,ref Point2D drawingPoint_Sub)
		{
			drawingPoint.y = drawingPoint.x = 0;
			drawingPoint_Sub.y = drawingPoint_Sub.x = 0;
			
			Rect2D currentSpace;
			
			if(space.viewSpaceMode == ViewSpaceMode.BaseSpace)
				currentSpace = space.baseSpace;
			else
				currentSpace = space.workSpace;

			Point2D drawPoint = point.Rotate(rotationCenterPoint,rotationAngleVector);
			
			double maxXValue = System.Math.Max(System.Math.Max(System.Math.Abs(drawPoint.x * space.scaleX),System.Math.Abs(space.margins.Left * space.scaleX)),System.Math.Max(System.Math.Abs(currentSpace.Left * space.scaleX),System.Math.Abs(currentSpace.Right * space.scaleX)));
			maxXValue = System.Math.Max(maxXValue,System.Math.Max(System.Math.Abs(space.moveVector.x),System.Math.Abs(space.marginsPixel.Left)));
			double maxYValue = System.Math.Max(System.Math.Max(System.Math.Abs(drawPoint.y * space.scaleY),System.Math.Abs(space.margins.Top * space.scaleY)),System.Math.Max(System.Math.Abs(currentSpace.Top * space.scaleY),System.Math.Abs(currentSpace.Bottom * space.scaleY)));
			maxYValue = System.Math.Max(maxYValue,System.Math.Max(System.Math.Abs(space.moveVector.y),System.Math.Abs(space.marginsPixel.Top)));

			double DRValue;
			
			if(space.xDirection == XDirection.Right)
			{
				DRValue = drawPoint.x * space.scaleX;
				if(GetDRType(maxXValue,DRValue) == 1)
					drawingPoint.x += DRValue;
				else
					drawingPoint_Sub.x += DRValue;

				DRValue = currentSpace.Left * space.scaleX;
				if(GetDRType(maxXValue,DRValue) == 1)
					drawingPoint.x -= DRValue;
				else
					drawingPoint_Sub.x -= DRValue;		
			}
			else
			{
				DRValue = drawPoint.x * space.scaleX;
				if(GetDRType(maxXValue,DRValue) == 1)
					drawingPoint.x -= DRValue;
				else
					drawingPoint_Sub.x -= DRValue;

				DRValue = currentSpace.Right * space.scaleX;
				if(GetDRType(maxXValue,DRValue) == 1)
					drawingPoint.x += DRValue;
				else
					drawingPoint_Sub.x += DRValue;	
			}
			DRValue = space.margins.Left * space.scaleX;
			if(GetDRType(maxXValue,DRValue) == 1)
				drawingPoint.x += DRValue;
			else
				drawingPoint_Sub.x += DRValue;
			DRValue = space.moveVector.x;
			if(GetDRType(maxXValue,DRValue) == 1)
				drawingPoint.x += DRValue;
			else
				drawingPoint_Sub.x += DRValue;
			DRValue = space.moveVector_Sub.x;
			if(GetDRType(maxXValue,DRValue) == 1)
				drawingPoint.x += DRValue;
			else
				drawingPoint_Sub.x += DRValue;
			drawingPoint.x = System.Math.Round(drawingPoint.x , 0);
			drawingPoint_Sub.x = System.Math.Round(drawingPoint_Sub.x , 0); 
			
			if(space.yDirection == YDirection.Down)
			{
				DRValue = drawPoint.y * space.scaleY;
				if(GetDRType(maxYValue,DRValue) == 1)
					drawingPoint.y += DRValue;
				else
					drawingPoint_Sub.y += DRValue;

				DRValue = currentSpace.Bottom * space.scaleY;
				if(GetDRType(maxYValue,DRValue) == 1)
					drawingPoint.y -= DRValue;
				else
					drawingPoint_Sub.y -= DRValue;		
			}
			else
			{
				DRValue = drawPoint.y * space.scaleY;
				if(GetDRType(maxYValue,DRValue) == 1)
					drawingPoint.y -= DRValue;
				else
					drawingPoint_Sub.y -= DRValue;

				DRValue = currentSpace.Top * space.scaleY;
				if(GetDRType(maxYValue,DRValue) == 1)
					drawingPoint.y += DRValue;
				else
					drawingPoint_Sub.y += DRValue;	
			}
			DRValue = space.margins.Top * space.scaleY;
			if(GetDRType(maxYValue,DRValue) == 1)
				drawingPoint.y += DRValue;
			else
				drawingPoint_Sub.y += DRValue;
			DRValue = space.moveVector.y;
			if(GetDRType(maxYValue,DRValue) == 1)
				drawingPoint.y += DRValue;
			else
				drawingPoint_Sub.y += DRValue;	
			DRValue = space.moveVector_Sub.y;
			if(GetDRType(maxYValue,DRValue) == 1)
				drawingPoint.y += DRValue;
			else
				drawingPoint_Sub.y += DRValue;
			drawingPoint.y = System.Math.Round(drawingPoint.y , 0);
			drawingPoint_Sub.y = System.Math.Round(drawingPoint_Sub.y , 0); 

			DRValue = space.marginsPixel.Left;
			if(GetDRType(maxXValue,DRValue) == 1)
				drawingPoint.x += DRValue;
			else
				drawingPoint_Sub.x += DRValue;

			DRValue = space.marginsPixel.Top;
			if(GetDRType(maxYValue,DRValue) == 1)
				drawingPoint.y += DRValue;
			else
				drawingPoint_Sub.y += DRValue;

			if(GetDRType(drawingPoint.x , drawingPoint_Sub.x) == 1)
			{
				drawingPoint.x += drawingPoint_Sub.x;
				drawingPoint_Sub.x = 0;
			}

			if(GetDRType(drawingPoint.y , drawingPoint_Sub.y) == 1)
			{
				drawingPoint.y += drawingPoint_Sub.y;
				drawingPoint_Sub.y = 0;
			}
		}

		/// <summary>
		/// Float and integer shortcuts over GetDrawingPoint2D, whose result is already rounded, so
		/// the truncating cast in GetPoint does not shift it.
		/// </summary>
		protected PointF GetDrawingPointF( Point2D point , DrawSpace space )
		{
			return GetPointF(GetDrawingPoint2D(point,space));
		}

		protected Point GetDrawingPoint( Point2D point , DrawSpace space )
		{
			return GetPoint(GetDrawingPoint2D(point,space));
		}

		/// <summary>
		/// Converts a model arc to device terms. The center is mapped, the radius is scaled by
		/// space.scale and rounded, and the start and end angles (offset by the rotation angle) go
		/// through GetDrawAngle for unequal scales. The new sweep is their difference; if its sign
		/// disagrees with Arc.SweepAng, a full turn is added or removed, so a difference of -340
		/// degrees for a positive sweep becomes 20. The y-up and x-left flips then mirror the
		/// angles.
		/// </summary>
		protected Arc2D GetDrawingArc2D( Arc2D Arc , DrawSpace space )
		{
			Point2D center = GetDrawingPoint2D(Arc.Center,space);
			double radius = System.Math.Round(Arc.Radius * space.scale,0);
			double startAng = Arc.StartAng + rotationAngleVector.GetRadSignPI;
			double sweepAng = Arc.SweepAng;
			
			double sweepDrawAngle = GetDrawAngle(startAng + sweepAng,space);
			startAng = GetDrawAngle(startAng,space);
			sweepDrawAngle = sweepDrawAngle - startAng;
			if(Arc.SweepAng >= 0 && sweepDrawAngle < 0) sweepDrawAngle = System.Math.PI * 2 + sweepDrawAngle;
			else if(Arc.SweepAng <= 0 && sweepDrawAngle > 0) sweepDrawAngle -= System.Math.PI * 2;

			// Pixel y grows downward, so a y-up view negates both angles.
			if(space.yDirection == YDirection.Up)
			{
				startAng = -startAng;
				sweepDrawAngle = -sweepDrawAngle;
			}
			// Mirroring across the vertical axis maps a start angle a to pi - a, or to -pi - a
			// when negative, so 30 degrees becomes 150 and -30 becomes -150; the sweep direction
			// is reversed as well.
			if(space.xDirection == XDirection.Left)
			{
				if(startAng >= 0)
					startAng = System.Math.PI - startAng;
				else
					startAng = -System.Math.PI - startAng;
				sweepDrawAngle = -sweepDrawAngle;
			}
			return new Arc2D(center,radius,startAng,sweepDrawAngle);
		}
		/// <summary>
		/// Returns the angle of the direction (cos a, sin a) after scaling it by scaleX and scaleY.
		/// With scaleX 2, scaleY 1 and 45 degrees, the vector is about (1.414, 0.707), which is
		/// about 26.6 degrees. Equal scales return the angle unchanged.
		/// </summary>
		protected double GetDrawAngle( double angle , DrawSpace space )
		{
			if(space.scaleX == space.scaleY) return angle;

			double x = System.Math.Cos(angle) * space.scaleX;
			double y = System.Math.Sin(angle) * space.scaleY;
			Vector2D vector = new Vector2D(x,y);

			return vector.GetRadSignPI;
		}
		/// <summary>
		/// Scales a vector per axis; with equal scales the same vector is returned unchanged, not
		/// multiplied by the common factor.
		/// </summary>
		protected Vector2D GetDrawVector2D( Vector2D vector , DrawSpace space )
		{
			if(space.scaleX == space.scaleY) return vector;
			return new Vector2D(vector.x*space.scaleX,vector.y*space.scaleY);
		}

		/// <summary>
		/// Device rectangle for an axis-aligned model rectangle. rotationAngleVector is saved, set
		/// to (1,0) while both corners are mapped, and then put back, so GetDrawingPoint2D applies
		/// no rotation; these four steps must stay together. Taking the min and max of the corners
		/// gives a positive size whatever the axis directions.
		/// </summary>
		protected Rectangle GetDrawingRectSpace( Rect2D rect , DrawSpace space )
		{
			rect.Normalize();
			
			Point2D pointl = new Point2D(rect.Left,rect.Top);
			Point2D pointr = new Point2D(rect.Right,rect.Bottom);
			Vector2D angle = rotationAngleVector;
			rotationAngleVector = new Vector2D(1,0);
			pointl = GetDrawingPoint2D(pointl,space);
			pointr = GetDrawingPoint2D(pointr,space);
			rotationAngleVector = angle;
			
			int left,top;
			int width,height;
			left = (int)System.Math.Round(System.Math.Min(pointl.x,pointr.x),0);
			top = (int)System.Math.Round(System.Math.Min(pointl.y,pointr.y),0);
			width = (int)System.Math.Round(System.Math.Abs(pointl.x - pointr.x),0);
			height = (int)System.Math.Round(System.Math.Abs(pointl.y - pointr.y),0);
			return new Rectangle(left,top,width,height);
		}
		/// <summary>
		/// Float form of GetDrawingRectSpace without the final rounding; Draw uses it for clip
		/// culling.
		/// </summary>
		protected RectangleF GetDrawingRectFSpace( Rect2D rect , DrawSpace space )
		{
			rect.Normalize();
			
			Point2D pointl = new Point2D(rect.Left,rect.Top);
			Point2D pointr = new Point2D(rect.Right,rect.Bottom);
			Vector2D angle = rotationAngleVector;
			rotationAngleVector = new Vector2D(1,0);
			pointl = GetDrawingPoint2D(pointl,space);
			pointr = GetDrawingPoint2D(pointr,space);
			rotationAngleVector = angle;
			
			float left,top;
			float width,height;
			left = (float)System.Math.Min(pointl.x,pointr.x);
			top = (float)System.Math.Min(pointl.y,pointr.y);
			width = (float)System.Math.Abs(pointl.x - pointr.x);
			height = (float)System.Math.Abs(pointl.y - pointr.y);
			return new RectangleF(left,top,width,height);
		}
		/// <summary>
		/// Maps both corners without rotation, like GetDrawingRectSpace, but skips Normalize and
		/// keeps the mapped corners in the given order.
		/// </summary>
		protected Rect2D GetDrawingRect2D( BaseData.Rect2D rect , DrawSpace space )
		{
			Point2D pointl = new Point2D(rect.Left,rect.Top);
			Point2D pointr = new Point2D(rect.Right,rect.Bottom);
			Vector2D angle = rotationAngleVector;
			rotationAngleVector = new Vector2D(1,0);
			pointl = GetDrawingPoint2D(pointl,space);
			pointr = GetDrawingPoint2D(pointr,space);
			rotationAngleVector = angle;

			return new Rect2D(pointl,pointr);
		}
		// PlaneDraw 의 public 함수
		public Point2D GetRotationCenterPoint2D()
		{
			return rotationCenterPoint;
		}
		
		/// <summary>
		/// Rotation angle in degrees, from the vector's GetRadSignPI value times 180 over pi.
		/// </summary>
		public double GetRotationAngle()
		{
			return rotationAngleVector.GetRadSignPI*180/System.Math.PI;
		}
		
		public Vector2D GetRotationAngleVector2D()
		{
			return rotationAngleVector;
		}

		public object GetSelectObject()
		{
			return selectObject;
		}

		public void SetSelectObject(object obj)
		{
			selectObject = obj;
		}
		/// <summary>
		/// Midpoint of the cached possession rectangle, so it is current only after
		/// SetPossessionSpace.
		/// </summary>
		public Point2D GetCenterPoint2D()
		{
			Rect2D rect = GetPossessionSpace();
			return new Point2D((rect.Left + rect.Right)/2,(rect.Top + rect.Bottom)/2);
		}
		/// <summary>
		/// Device-space bounds of the possession region. Region.GetBounds needs a Graphics, so a
		/// temporary Panel supplies one; the Panel, the Graphics and the Region are all disposed
		/// before returning.
		/// </summary>
		public Rect2D GetPossessionDrawSpace( DrawSpace space )
		{
			Region region = GetPossessionRegion(space);
			Panel panel = new Panel();
			Graphics graphics = panel.CreateGraphics();
			RectangleF rect = region.GetBounds(graphics);
			graphics.Dispose();
			panel.Dispose();
			region.Dispose();
			return new Rect2D(rect.Left,rect.Top,rect.Right,rect.Bottom);
		}
		public Rect2D GetPossessionSpace()
		{
			return possessionSpace;
		}
		/// <summary>
		/// Exact hit test against the region from GetPossessionRegion; the region is disposed after
		/// use.
		/// </summary>
		protected bool IsVisibleCheck(System.Drawing.Point point , DrawSpace space)
		{
			Region region = GetPossessionRegion(space);
			bool visible = region.IsVisible(point);
			region.Dispose();
			return visible;
		}
		/// <summary>
		/// Draws the device bounding box of the possession region with a 1-pixel pen in
		/// selectedLineColor.
		/// </summary>
		public void DrawBoundLine(Graphics g,DrawSpace space)
		{
			Pen pen = new Pen(selectedLineColor,1);
			Region region = GetPossessionRegion(space);
			RectangleF rect = region.GetBounds(g);
			region.Dispose();
			g.DrawRectangle(pen,rect.X,rect.Y,rect.Width,rect.Height);
			pen.Dispose();
		}
		/// <summary>
		/// Selection overlay for the rotation pivot. It draws a 12-pixel red line along pixel x, a
		/// 12-pixel blue line along the rotation direction (scaled per axis through GetDrawVector2D
		/// and then normalized), and a 7 by 7 red dot on the pivot. For the three NoScale types
		/// named below, it also marks the control point in green.
		/// </summary>
		public void DrawRotateCenterPoint( Graphics g , DrawSpace space )
		{
			Vector2D rotateVector = new Vector2D(1,0);
			Point drawingCenterPoint = GetDrawingPoint(rotationCenterPoint,space);
			Point2D drawingCenterPoint2D = new Point2D((double)(drawingCenterPoint.X),(double)(drawingCenterPoint.Y));
			Point drawingRotatePoint = GetPoint(drawingCenterPoint2D + rotateVector * 12);

			Vector2D drawingVector = GetDrawVector2D(rotationAngleVector,space);
			Point drawingAnglePoint = GetPoint(drawingCenterPoint2D + drawingVector.Normalize * 12);

			g.DrawLine(Pens.Blue,drawingCenterPoint,drawingAnglePoint);
			g.DrawLine(Pens.Red,drawingCenterPoint,drawingRotatePoint);

			Rectangle centerPointRecangle = new Rectangle(drawingCenterPoint.X - 3,drawingCenterPoint.Y - 3,7,7);
			g.FillEllipse(Brushes.Red,centerPointRecangle);

			// These are exact type comparisons, so subclasses of these types get no green mark.
			if(this.GetType() == typeof(NoScaleTextDraw))
			{
				drawingCenterPoint = GetDrawingPoint(((NoScaleTextDraw)this).GetControlPoint(),space);

				centerPointRecangle = new Rectangle(drawingCenterPoint.X - 3,drawingCenterPoint.Y - 3,7,7);
				g.FillEllipse(Brushes.Green,centerPointRecangle);	
			}

			if(this.GetType() == typeof(NoScaleGroupDraw))
			{
				drawingCenterPoint = GetDrawingPoint(((NoScaleGroupDraw)this).GetControlPoint(),space);

				centerPointRecangle = new Rectangle(drawingCenterPoint.X - 3,drawingCenterPoint.Y - 3,7,7);
				g.FillEllipse(Brushes.Green,centerPointRecangle);	
			}

			if(this.GetType() == typeof(NoScaleMarkerDraw))
			{
				drawingCenterPoint = GetDrawingPoint(((NoScaleMarkerDraw)this).GetControlPoint(),space);

				centerPointRecangle = new Rectangle(drawingCenterPoint.X - 3,drawingCenterPoint.Y - 3,7,7);
				g.FillEllipse(Brushes.Green,centerPointRecangle);	
			}
		}
		/// <summary>
		/// Draws only when the possession rectangle, grown by lineWidth and mapped to the device,
		/// intersects the visible clip bounds; NoScaleGroupDraw skips this test. After DrawEntity,
		/// the selection marks depend on both selectedCheck and space.selectedType: the bound line
		/// for three of the modes, and the pivot marks for two.
		/// </summary>
		public void Draw(Graphics g,DrawSpace space)
		{
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			
			RectangleF visibleRegion = g.VisibleClipBounds;
			if(visibleRegion.IntersectsWith(GetDrawingRectFSpace(GetPossessionSpace().GetOffset(lineWidth),space))
			   || this.GetType() == typeof(NoScaleGroupDraw))
			{
				DrawEntity(g,space);
				// SelectedType.None returns before any selection overlay is drawn.
				if(space.selectedType == SelectedType.None) return;

				if(selectedCheck && ((space.selectedType == SelectedType.BoundLine)
					|| (space.selectedType == SelectedType.ColorChangeAndBoundLine)
					|| (space.selectedType == SelectedType.BoundLineAndRotateCenterPoint)))
					DrawBoundLine(g,space);

				if(selectedCheck && ((space.selectedType == SelectedType.BoundLineAndRotateCenterPoint)
					|| (space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint)))
					DrawRotateCenterPoint(g,space);
			}
		}

		/// <summary>
		/// Fill is drawn first, then lines, then text, so outlines and text sit on top. Alpha
		/// blending applies only to the fill, and only when fill is on.
		/// </summary>
		public virtual void DrawEntity( Graphics g, DrawSpace space )
		{
			if( fillCheck && AlphaBlendingCheck ) DrawFill(g,space,AlphaBlendingValue);
			else if( fillCheck ) DrawFill(g,space);
			if( lineCheck ) DrawLine(g,space);
			if( textCheck ) DrawText(g,space);
		}

		/// <summary>
		/// Moves the pivot first if it differs, which also calls Move, then sets the new angle and
		/// refreshes the cached bounds.
		/// </summary>
		public virtual void RotateTo(Point2D CenterPoint, Vector2D RotationAngle)
		{
			if(rotationCenterPoint != CenterPoint) RotationCenterPointMoveTo(CenterPoint);
			rotationAngleVector = RotationAngle;
			SetPossessionSpace();
		}
		
		/// <summary>
		/// Degree overload: 90 becomes the vector (cos 90°, sin 90°), about (0,1).
		/// </summary>
		public virtual void RotateTo(Point2D CenterPoint,double RotationAngle)
		{
			if(rotationCenterPoint != CenterPoint) RotationCenterPointMoveTo(CenterPoint);
			RotationAngle = RotationAngle / 180 * System.Math.PI;
			rotationAngleVector = new Vector2D(System.Math.Cos(RotationAngle),System.Math.Sin(RotationAngle));
			SetPossessionSpace();
		}

		/// <summary>
		/// Turns fill on and, except for the four NoScale types, moves the pivot to the center of
		/// the cached bounds before recomputing them. Fill(Color) and NoFill move the pivot for
		/// every type.
		/// </summary>
		public virtual void Fill()
		{
			fillCheck = true;
			if(this.GetType() != typeof(NoScaleLineDraw) &&
				this.GetType() != typeof(NoScaleMarkerDraw) &&
				this.GetType() != typeof(NoScaleTextDraw) &&
				this.GetType() != typeof(NoScaleGroupDraw))
			{
				RotationCenterPointMoveTo(GetCenterPoint2D());
			}
			SetPossessionSpace();
		}

		public virtual void Fill(Color fill_Color)
		{
			fillColor = fill_Color;
			fillCheck = true;
			RotationCenterPointMoveTo(GetCenterPoint2D());
			SetPossessionSpace();
		}

		public virtual void NoFill()
		{
			fillCheck = false;
			RotationCenterPointMoveTo(GetCenterPoint2D());
			SetPossessionSpace();
		}

		public virtual void Line()
		{
			lineCheck = true;
			SetPossessionSpace();
		}

		public virtual void NoLine()
		{
			lineCheck = false;
			SetPossessionSpace();
		}
		/// <summary>
		/// Empty in this class.
		/// </summary>
		public virtual void Dimension(){}
		public virtual void NoDimension(){}

		public virtual void Text()
		{
			textCheck = true;
			SetPossessionSpace();
		}

		public virtual void NoText()
		{
			textCheck = false;
			SetPossessionSpace();
		}

		/// <summary>
		/// Changes only the permission; an object that is already selected stays selected.
		/// </summary>
		public virtual void SelectionPossible()
		{
			selectionCheck = true;
		}

		public virtual void SelectionImpossible()
		{
			selectionCheck = false;
		}

		public virtual void DoubleClickSelectionPossible()
		{
			doubleClickSelectionCheck = true;
		}

		public virtual void DoubleClickSelectionImpossible()
		{
			doubleClickSelectionCheck = false;
		}

		/// <summary>
		/// Selection follows the permission flag: when selection is not allowed, the call clears
		/// selectedCheck rather than leaving it as it was.
		/// </summary>
		public virtual void Select()
		{
			if( selectionCheck )
			{
				selectedCheck = true;
			}
			else
			{
				selectedCheck = false;
			}
		}

		/// <summary>
		/// Same rule as Select, but governed by the double-click permission.
		/// </summary>
		public virtual void DoubleClickSelect()
		{
			if( doubleClickSelectionCheck )
			{
				selectedCheck = true;
			}
			else
			{
				selectedCheck = false;
			}
		}

		public virtual void NoSelect()
		{
			selectedCheck = false;
		}

		/// <summary>
		/// None of the SetDrawFormat overloads refresh the cached bounds, even when lineWidth
		/// changes.
		/// </summary>
		public virtual void SetDrawFormat(Color line_Color,Color fill_Color,Color font_Color)
		{
			lineColor = line_Color;
			fillColor = fill_Color;
			fontColor = font_Color;
		
		}
		public virtual void SetDrawFormat(Color line_Color,Color fill_Color,Color font_Color,LType line_Type,float line_Width)
		{
			lineColor = line_Color;
			fillColor = fill_Color;
			fontColor = font_Color;
			lineType = line_Type;
			lineWidth = line_Width;
		}
		public virtual void SetDrawFormat(Color line_Color,Color fill_Color,Color font_Color,Color selected_LineColor,Color selected_FillColor,LType line_Type,float line_Width)
		{
			lineColor = line_Color;
			fillColor = fill_Color;
			fontColor = font_Color;
			selectedLineColor = selected_LineColor;
			selectedFillColor = selected_FillColor;
			lineType = line_Type;
			lineWidth = line_Width;
		}
		/// <summary>
		/// Copies only colors, selection colors, line width and line type; flags, rotation,
		/// selection state and bounds are kept.
		/// </summary>
		public virtual void SetDrawFormat(BaseDraw baseType)
		{
			lineColor = baseType.lineColor;
			fillColor = baseType.fillColor;
			fontColor = baseType.fontColor;
			selectedLineColor = baseType.selectedLineColor;
			selectedFillColor = baseType.selectedFillColor;
			lineWidth = baseType.lineWidth;
			lineType = baseType.lineType;
		}
		/// <summary>
		/// Rejects cheaply first: a point outside the possession rectangle, grown by twice
		/// lineWidth in model units and mapped to pixels, gives false. Otherwise the exact region
		/// test decides, and points on the rectangle edge go on to that test.
		/// </summary>
		public virtual bool IsVisible(Point point,DrawSpace space)
		{
			Rectangle valueRect = GetDrawingRectSpace(GetPossessionSpace().GetOffset(lineWidth*2),space);
			if(valueRect.Top > point.Y
			|| valueRect.Bottom < point.Y
			|| valueRect.Left > point.X
			|| valueRect.Right < point.X) return false;
			return IsVisibleCheck(point,space);
		}

		/// <summary>
		/// Rectangle selection: returns true only when the selection rectangle contains the mapped
		/// possession rectangle and the region bounds from GetPossessionDrawSpace then pass the
		/// edge comparison below.
		/// </summary>
		public virtual bool IsVisible(Rectangle Rect, DrawSpace space)
		{
			Rectangle valueRect = GetDrawingRectSpace(GetPossessionSpace(),space);
			if(!Rect.Contains(valueRect)) return false;
			Rect2D selRect = new Rect2D(Rect.Left,Rect.Top,Rect.Right,Rect.Bottom);
			Rect2D controlRect = GetPossessionDrawSpace(space);
			
			controlRect.Normalize();
			if(selRect.Top >= controlRect.Top && selRect.Bottom <= controlRect.Bottom &&
				selRect.Left <= controlRect.Left && selRect.Right >= controlRect.Right) return true;
			return false;
		}

		/// <summary>
		/// Moves the pivot to point. The bounds center is turned about the old pivot and about the
		/// new point with angle.MirrorVert, and the difference becomes moveVector. The pivot is set
		/// to point - moveVector, and moveVector is then passed to Move. In this class Move adds
		/// moveVector back, so the pivot ends exactly at point; an override of Move receives the
		/// same moveVector.
		/// </summary>
		public virtual void RotationCenterPointMoveTo(Point2D point)
		{
			Point2D posssessionCenter = GetCenterPoint2D();
			Vector2D angle = rotationAngleVector;

			Point2D posm = posssessionCenter.Rotate(rotationCenterPoint,angle.MirrorVert);
			Point2D posd = posssessionCenter.Rotate(point,angle.MirrorVert);
			Vector2D moveVector = new Vector2D(posd.x - posm.x,posd.y - posm.y);
			
			Point2D newCenter = point - moveVector;
			rotationCenterPoint = newCenter;
			rotationAngleVector = angle;

			Move(moveVector);
		}
		public virtual bool IsGroup
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Sets the alpha value and turns blending on; apart from SetBaseDraw copying another
		/// object's flag, nothing in this class turns it off again.
		/// </summary>
		public virtual void AlphaBlending( int nAlpha) 
		{
			AlphaBlendingCheck = true;
			AlphaBlendingValue = nAlpha;
		}

		/// <summary>
		/// The drawing hooks and format setters are empty here; DrawEntity calls these hooks, so a
		/// type that does not override them draws nothing.
		/// </summary>
		public virtual void DrawFill( Graphics g, DrawSpace space) {}

		public virtual void DrawFill( Graphics g, DrawSpace space, int nAlphaBlend) {}

		public virtual void DrawText( Graphics g, DrawSpace space ) {}

		public virtual void SetFontFormat( string name,float size,FontStyle style,StringFormat stringFormat) {}
		public virtual void SetFontFormat( BaseFontFormat format) {}

		public virtual void SetMarkerFormat( float size ,MarkerStyle style ) {}
		public virtual void SetMarkerFormat( BaseMarkerFormat format ) {}
		public virtual void SetStartArrowFormat( float width,float height,ArrowStyle style ) {}
		public virtual void SetStartArrowFormat( BaseArrowFormat format ) {}
		public virtual void SetEndArrowFormat( float width,float height,ArrowStyle style) {}
		public virtual void SetEndArrowFormat( BaseArrowFormat format ) {}

		public virtual void SetDimensionFormat(Color line_Color,Color fill_Color,Color font_Color) {}
		public virtual void SetDimensionFormat(BaseDraw base_Format,BaseFontFormat font_Format,BaseArrowFormat arrow_Format) {}
		public virtual void SetDimensionFormat(BaseDraw base_Format,BaseArrowFormat arrow_Format) {}

		public virtual void DrawLine( Graphics g, DrawSpace space ) {}

		/// <summary>
		/// Only the pivot is shifted in this class.
		/// </summary>
		public virtual void Move( Vector2D move )
		{
			rotationCenterPoint = rotationCenterPoint + move;
		}

		/// <summary>
		/// When the pivot or angle is not the identity, saves both, resets the fields to (0,0) and
		/// (1,0) with SetValue, and calls the virtual RotateToBasePoint with the saved values. In
		/// this class, that inner call finds the identity and returns.
		/// </summary>
		public virtual void RotateToBasePoint( Point2D CenterPoint, Vector2D RotationAngle )
		{
			if(!(rotationCenterPoint.Equals(new Point2D(0,0)) && rotationAngleVector.Equals(new Vector2D(1,0))))
			{
				Point2D oldCenterPoint = rotationCenterPoint;
				Vector2D oldAngleVector = rotationAngleVector;
				rotationCenterPoint.SetValue(0,0);
				rotationAngleVector.SetValue(1,0);
				RotateToBasePoint(oldCenterPoint,oldAngleVector);
			}
		}
				
		/// <summary>
		/// Degree overload; converts the angle to a unit vector and calls the vector version.
		/// </summary>
		public void RotateToBasePoint(Point2D CenterPoint,double RotationAngle)
		{
			RotationAngle = RotationAngle / 180 * System.Math.PI;
			Vector2D PointAngle = new Vector2D(System.Math.Cos(RotationAngle),System.Math.Sin(RotationAngle));

			RotateToBasePoint(CenterPoint,PointAngle);
		}

        public virtual Point2D FinalPoint( )
		{
			return new Point2D(0,0);
		}
		/// <summary>
		/// This version stores an empty rectangle at the origin, so culling, the center point and
		/// the rectangle tests see no area.
		/// </summary>
		public virtual void SetPossessionSpace () 
		{
			possessionSpace = new Rect2D(0,0,0,0);
		}
		/// <summary>
		/// Returns an empty region; callers in this class dispose the returned region, so each call
		/// must return a new one.
		/// </summary>
		public virtual Region GetPossessionRegion(DrawSpace space)
		{
			return new Region(new Rectangle(0,0,0,0));
		}
	}
}
