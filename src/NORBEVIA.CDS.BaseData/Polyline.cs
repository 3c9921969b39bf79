/*
 * Keeps an ordered list of vertices, each a point with a bulge and an integer attribute, plus a
 * closed flag, and answers geometry queries over the segments they form. The bulge on vertex i
 * shapes the segment from vertex i-1 to vertex i. Vertex 0's bulge therefore matters only once
 * Close adds the segment from the last vertex back to vertex 0. Readers go through GetLoopIndex,
 * which wraps indices on a closed shape, while setters write whole Vertex values back into the
 * list. GetBoundRect and GetLength walk segments 1..VertexCount and take the wrap-around segment
 * only when closed.
 */
using System;
using System.Collections;

namespace NORBEVIA.CDS.BaseData
{	
	public class Polyline
    {
        private ArrayList vertexList;
        private bool close;

		public Polyline()
		{
            vertexList = new ArrayList();
            close = false;
        }
        /// <summary>
        /// The copied ArrayList gives the clone its own list. The setters write a new boxed Vertex
        /// into a slot rather than changing a shared box, so edits through either object stay
        /// apart.
        /// </summary>
        public Polyline Clone()
        {
            Polyline tmpObj = (Polyline)MemberwiseClone();
            tmpObj.vertexList = (ArrayList)vertexList.Clone();
            return tmpObj;
        }

        //__________________________________________________________ PUBLIC VARIABLE
        public int VertexCount
        {
            get { return vertexList.Count; }
        }
        public int LastIndex
        {
            get { return vertexList.Count - 1; }
        }
        public bool IsClosed
        {
            get { return this.close; }       
        }

        //__________________________________________________________ REBUILD

        public void AddVertex(Point2D point)
        {
            AddVertex(point, 0.0, 0);
        }
		/// <summary>
		/// The first vertex has no previous point to form an arc with, so it gets bulge 0 whatever
		/// radius is given. Later vertices turn radius and side into the bulge of the segment from
		/// the current last point.
		/// </summary>
		public void AddVertex(Point2D point, double radius, bool inside)
		{
            if (VertexCount == 0)
            {
                AddVertex(point, 0.0, 0);
                return;
            }            
			double bulge = Geo2D.GetBulge(GetPoint(LastIndex), point, radius, inside);
            AddVertex(point, bulge, 0);
		}
		public void AddVertex(Point2D point, double bulge)
		{
			if(VertexCount == 0) { AddVertex(point, 0.0, 0); return; }
			AddVertex(point, bulge, 0);			
		}
		public void AddVertex(Point2D point, double bulge, int attrib)
		{
            Vertex newVertex = new Vertex(point, bulge, attrib);
            vertexList.Add(newVertex);
		}
		public void InsertVertex(int index, Point2D point)				
		{
			// An index equal to VertexCount is allowed and appends; the new vertex has bulge 0, so
			// the segment ending at it is straight.
			if(index > VertexCount) throw new Exception("Error : Index가 범위를 초과했습니다.");
			Vertex newVertex = new Vertex(point, 0.0, 0);
            vertexList.Insert(index, newVertex);
		}
		public void RemoveVertex(int index)
		{
			if(index >= VertexCount) throw new Exception("Error : Index가 범위를 초과했습니다.");
			vertexList.RemoveAt(index);
		}
        public void RemoveAll()
        {
            vertexList.Clear();
        }
		public void Close()
		{
			Close(0.0);
		}
		public void Open()
		{			
            close = false;			
		}
		public void Close(double radius, bool inside)
		{            
            if (VertexCount < 2)
                throw new Exception("Error : Vertex수가 너무 적습니다.");
            double bulge = Geo2D.GetBulge(this.GetPoint(LastIndex), this.GetPoint(0), radius, inside);
            Close(bulge);
		}
        /// <summary>
        /// Needs at least two vertices. The bulge goes on vertex 0 because that vertex holds the
        /// shape of the closing segment from the last point.
        /// </summary>
        public void Close(double bulge)
        {
            if (VertexCount < 2)
                throw new Exception("Error : Vertex수가 너무 적습니다.");
            SetBulge(0, bulge);
            close = true;
        }

		public void SetPoint(int index, Point2D point)
		{
			if(index >= VertexCount)
				throw new Exception("Error : Index가 범위를 초과했습니다.");
            // Vertex is a struct held boxed in an ArrayList, so the copy is changed and written
            // back into its slot; changing the copy alone would leave the list as it was. Negative
            // indices are left to ArrayList's own range check.
            Vertex tmpVertex;
            tmpVertex = (Vertex)vertexList[index];
            tmpVertex.point = point;
            vertexList[index] = tmpVertex;
		}
		/// <summary>
		/// The arc runs from the previous vertex. On an open polyline index 0 throws in
		/// GetLoopIndex, while on a closed one it wraps to the last vertex.
		/// </summary>
		public void SetRadius(int index, double radius, bool inside)
		{
            double bulge = Geo2D.GetBulge(this.GetPoint(index - 1), this.GetPoint(index), radius, inside);            
			SetBulge(index, bulge);
		}
		public void SetBulge(int index, double bulge)
		{
			if(index >= VertexCount)
				throw new Exception("Error : Index가 범위를 초과했습니다.");
            Vertex tmpVertex;
            tmpVertex = (Vertex)vertexList[index];
            tmpVertex.bulge = bulge;
            vertexList[index] = tmpVertex;
		}
		public void SetAttrib(int index, int attrib)
		{
			if(index >= VertexCount)
				throw new Exception("Error : Index가 범위를 초과했습니다.");
            Vertex tmpVertex;
            tmpVertex = (Vertex)vertexList[index];
            tmpVertex.attrib = attrib;
            vertexList[index] = tmpVertex;
		}

		/// <summary>
		/// On a closed polyline the index is wrapped by adding the count once: with 4 vertices, -1
		/// becomes 3 and 4 becomes 0, but -5 stays -1 and throws. An open polyline takes only
		/// 0..count-1, and an empty list throws for any index.
		/// </summary>
		private int GetLoopIndex(int index)
		{
			int count = VertexCount;
			if(close && count > 0) index = (index + count)%count;
			if(index < 0 || index >= count)
				throw new Exception("Error : Index가 범위를 초과했습니다.");
			return index;
		}

		public Point2D GetPoint(int index)
		{
			index = GetLoopIndex(index);
            return ((Vertex)vertexList[index]).point;
		}
		public double GetBulge(int index)
		{
			index = GetLoopIndex(index);            
            return ((Vertex)vertexList[index]).bulge;
		}
		/// <summary>
		/// The radius carries the sign of the sweep, so an arc with negative sweep gives a negative
		/// radius; a straight segment throws through GetArc.
		/// </summary>
		public double GetRadius(int index)
		{
			Arc2D arc = GetArc(index);         
            return arc.Radius * System.Math.Sign(arc.SweepAng);
		}
		public int GetAttrib(int index)
		{
			index = GetLoopIndex(index);            
            return ((Vertex)vertexList[index]).attrib;
		}
		public bool IsLine(int index)
		{  
			return GetBulge(index) == 0.0;
		}
		public bool IsArc(int index)
		{
			return !(GetBulge(index) == 0.0);
		}
		public Arc2D GetArc(int index)
		{
			if(!IsArc(index))
				throw new Exception("Error : 직선구간입니다.");			
			return new Arc2D(GetPoint(index-1), GetPoint(index), GetBulge(index));
		}
		public Rect2D GetBoundRect
		{
			get
			{
                if (VertexCount == 0)
                    return new Rect2D();
				Rect2D rect = new Rect2D(GetPoint(0), GetPoint(0));
				// Vertex 0 is already in the rectangle, so each segment only adds its end point if
				// straight, or its arc's bounds if curved. i == VertexCount is reached only when
				// closed, and GetPoint wraps it to vertex 0 to take in the closing segment.
				for(int i=1; i<=VertexCount; i++)
				{
                    if (close == false && i == VertexCount)
						break;
					if(IsLine(i)) rect |= GetPoint(i);
					else rect |= GetArc(i).GetBoundRect;
				}
				return rect;
			}
		}
        /// <summary>
        /// Does nothing if either polyline is closed. The incoming first vertex is dropped when
        /// this polyline already has vertices and either isDelFirstPos is set or the vertex repeats
        /// the last point. The rest are appended with their own bulges, so incoming vertex 1's
        /// bulge then shapes the segment from this polyline's last point.
        /// </summary>
        public void AddPLine(Polyline pline, bool isDelFirstPos)
        {            
            if (this.IsClosed || pline.IsClosed)
                return;
            int selectVertex;
            for (selectVertex = 0; selectVertex < pline.VertexCount; selectVertex++)
            {
                if (selectVertex == 0 && this.VertexCount > 0)
                {
                    if (isDelFirstPos || this.GetPoint(this.LastIndex).Equals(pline.GetPoint(0)))
                        continue;
                }
                this.vertexList.Add(pline.vertexList[selectVertex]);
            }
        }
        public double GetLength()
        {
            double totLength = 0;
            int i;
            for (i = 1; i <= VertexCount; i++)
            {
                if (close == false && i == VertexCount)
                    break;
                if (this.IsLine(i))
                {                    
                  // A straight segment's length comes from the vector's ~ operator. An arc adds
                  // |radius × sweep|, e.g. radius 2 and sweep -π/2 give π.
                  totLength = totLength + ~(this.GetPoint(i) - this.GetPoint(i - 1));
                }
                else
                {
                    Arc2D arc = GetArc(i);
                    totLength = totLength + System.Math.Abs(arc.Radius * arc.SweepAng);                    
                }
                
            }
            return totLength;
        }

        //_________________________________로칼 변환
        public void Move(Vector2D move)
        {
            for (int i = 0; i < VertexCount; i++)
                this.SetPoint(i, this.GetPoint(i) + move);            
        }
        public void Rotate(Point2D pivot, Vector2D ang)
        {
            for (int i = 0; i < VertexCount; i++)
                this.SetPoint(i, this.GetPoint(i).Rotate(pivot, ang));            
        }
        public void Scale(double scale)
        {
            for (int i = 0; i < VertexCount; i++)
            {
				this.SetPoint(i, this.GetPoint(i) * scale);
                this.SetBulge(i, this.GetBulge(i) * scale);
            }
        }
        public void Mirror(Line2D mrLine)
        {
            for (int i = 0; i < VertexCount; i++)
            {
                this.SetPoint(i, this.GetPoint(i).GetMirror(mrLine));
                // Reflection reverses each arc's turning direction, hence the sign flip on every
                // bulge.
                this.SetBulge(i, -this.GetBulge(i));
            }
        }

        private struct Vertex
        {
            public Point2D point;
            public double bulge;
            public int attrib;
            public Vertex(Point2D point, double bulge, int attrib)
            {
                this.point = point;
                this.bulge = bulge;
                this.attrib = attrib;
            }
        }
	}
}
