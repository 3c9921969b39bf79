/*
 * Keeps an ordered list of 2D points as a polyline, together with an open or closed flag and a
 * path type. Vertices are added one at a time or in batches, and a batch can drop a first point
 * that would repeat the current end point. Reads through GetPoint wrap around when the path is
 * closed. Move, Rotate, Scale and Mirror rewrite each vertex in place by pairing GetPoint with
 * SetPoint.
 */
using System;
using System.Collections;

namespace NORBEVIA.CDS.BaseData
{
	[Serializable]
	public class Pathline  
	{
		private ArrayList vertexList;
		private bool close;
		private PathType pathType;
		public Pathline()
		{
			vertexList = new ArrayList();
			close		= false;
			pathType	= PathType.Line;
		}
		/// <summary>
		/// The memberwise copy would share the vertex list, so the copy gets its own ArrayList;
		/// adding or removing vertices on one path then leaves the other unchanged.
		/// </summary>
		public Pathline Clone()
		{
			Pathline path	= (Pathline)MemberwiseClone();
			path.vertexList	= (ArrayList)vertexList.Clone();
			return path;
		}
		public int VertexCount
		{
			get{ return vertexList.Count ;}
		}
		/// <summary>
		/// Returns -1 for an empty path.
		/// </summary>
		public int LastIndex
		{
			get{ return vertexList.Count - 1 ;}
		}
		public bool IsClosed
		{
			get{ return close; }
		}
		public PathType Type
		{
			get{ return pathType; }
			set{ pathType = value;}
		}
		public void AddVertex(Point2D point)
		{
			vertexList.Add(point);
		}
		/// <summary>
		/// An index equal to VertexCount is accepted and appends at the end.
		/// </summary>
		public void InsertVertex(int index, Point2D point)
		{
			if( index > VertexCount )
				throw new Exception("Error : Index가 범위를 초과했습니다.");
			vertexList.Insert(index, point);
		}
		public void RemoveVertex(int index)
		{
			if( index >= VertexCount )
				throw new Exception("Error : Index가 범위를 초과했습니다.");
			vertexList.RemoveAt(index);
		}
		public void RemoveAll()
		{
			vertexList.Clear();
		}
		public void Close()
		{
			close= true;
		}
		public void Open()
		{
			close = false;
		}
		public void SetPoint(int index, Point2D point)
		{
			if( index >= VertexCount )
				throw new Exception("Error : Index가 범위를 초과했습니다.");
			vertexList[index]= point;
		}
		/// <summary>
		/// On a closed, nonempty path the index wraps: with 4 vertices, -1 becomes (-1+4)%4 = 3 and
		/// 5 becomes 1, while -5 becomes -1 and still throws. On an open path, any index outside
		/// 0..count-1 throws.
		/// </summary>
		private int GetLoopIndex(int index)
		{
			int cnt = VertexCount;
			if( close && cnt > 0 )
				index = (index+cnt)%cnt;
			if( index < 0 || index >= cnt )
				throw new Exception("Error : Index가 범위를 초과했습니다.");
			return index;
		}
		public Point2D GetPoint(int index)
		{
			index = GetLoopIndex(index);
			return (Point2D)vertexList[index];
		}
		public void AddPathLine(Point2DList ptList, bool isDelFirstPos)
		{
            Point2D[] buf = new Point2D [ptList.Count];
            for (int i = 0; i < ptList.Count; i++)
                buf[i] = ptList[i];

			AddPathLine(buf,isDelFirstPos);
		}
		/// <summary>
		/// When the path already has vertices, the batch's first point is skipped if isDelFirstPos
		/// is true or that point equals the current last vertex, so joined segments do not repeat
		/// the shared point; on an empty path every point is added.
		/// </summary>
		public void AddPathLine(Point2D[] pathLine, bool isDelFirstPos )
		{
			for( int i = 0; i < pathLine.Length; i++ )
			{
				if( i == 0 
                    && VertexCount > 0 
                    && (isDelFirstPos == true || GetPoint(LastIndex).Equals(pathLine[0])) )
					continue;

				vertexList.Add(pathLine[i]);
			}
		}
		/// <summary>
		/// The loop only visits indexes 0..VertexCount-1, so GetPoint's wrap-around never takes
		/// effect here.
		/// </summary>
		public void Move(Vector2D move)
		{
			for( int i=0; i<VertexCount;i++ )
				SetPoint(i, GetPoint(i)+move);
		}
		public void Rotate(Point2D pivot, Vector2D ang)
		{
			for( int i=0; i<VertexCount;i++ )
				SetPoint(i, GetPoint(i).Rotate(pivot,ang));
		}
		public void Scale(double scale)
		{
			for( int i=0; i<VertexCount;i++ )
				SetPoint(i, GetPoint(i)*scale);
		}
		public void Mirror(Line2D mrLine)
		{
			for( int i=0; i<VertexCount;i++ )
				SetPoint(i, GetPoint(i).GetMirror(mrLine));
		}
	}
}
