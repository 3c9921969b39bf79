/*
 * Keeps Point2D values in an ArrayList and gives them a typed Add and indexer. It also derives two
 * results from the stored order: the area of the closed polygon the points trace, and the outer
 * boundary of the point set found by wrapping around it.
 */
using System;
using System.Collections;

namespace NORBEVIA.CDS.BaseData
{
    public class Point2DList : ArrayList
    {
        // Point2DList(PointList)의 생성자
        public Point2DList()
            : base()
        {
        }

        public new void Add(Point2D pt)
        {
            base.Add(pt);
        }

        // 인덱서(Point2DList는 Point2D List임을 정의 )
        public new Point2D this[int index]
        {
            get
            {
                return (Point2D)base[index];
            }

            set
            {
                base[index] = value;
            }
        }

        /// <summary>
        /// Point2DList의 복제본을 반환한다.
        /// </summary>
        public new Point2DList Clone()
        {
            Point2DList list = new Point2DList();
            list.AddRange(this);
            return list;
        }

        /// <summary>
        /// PointList의 첫번째 Point를 원점으로 한는 닫힘 개체의 면적을 구한다.
        /// </summary>
        /// <returns>
        /// 면적
        /// </returns>
        public double GetAreaOfClosedPolygon()
        {
            // The area comes from a fan of triangles from point 0, summing cross products of
            // (p[i]-p[0]) and (p[i+1]-p[0]). For the unit square (0,0),(1,0),(1,1),(0,1), this
            // gives 1+1=2, halved to 1. Fewer than three points yield 0.
            if (this.Count < 3) return 0d;

            double dArea = 0.0;
            for (int i = 1; i < this.Count - 1; i++)
                dArea += (this[i].x - this[0].x) * (this[i + 1].y - this[0].y) - (this[i + 1].x - this[0].x) * (this[i].y - this[0].y);

            return Math.Abs(dArea / 2);
        }

        /// <summary>
        /// PointList의 Point를 원점으로 한는 닫힘 개체의 점을 추출한다.
        /// </summary>
        /// <returns>
        /// 외곽 점 목록
        /// </returns>
        public Point2DList GetPolygonIncludePointList()
        {
            Point2DList pts = new Point2DList();
            // An empty list gives an empty result. With a single point, every candidate is
            // skipped, so the start point is chosen again and the walk stops with one point.
            if (this.Count < 1) return pts;

            //y가 최소인 점을 구한다.
            Point2D ptTemp = this[0];
            int nIndex_Before = 0, nIndex_Now = 0;
            for (int i = 0; i < this.Count; i++)
            {
                // The strict comparison keeps the earliest index among points that tie for the
                // lowest y, so that point is the start.
                if (ptTemp.y > this[i].y)
                {
                    ptTemp = this[i];
                    nIndex_Before = i;
                }
            }

            //유효한 최초의 점을 저장
            Point2D ptBR = ptTemp; pts.Add(ptBR);
            double dRad, dBaseRad_Temp, dRad_Temp;
            Vector2D VecTemp = new Vector2D(1, 0);
            dBaseRad_Temp = 0; 

            //최초점으로 돌아올때까지 계속 반복
            for (int i = 0; i < 100; i++) 
            {
                //현재 선분과 가장 작은 각도를 이루는 점을 찾는다. 
                dRad_Temp = Math.PI;
                for (int j = 0; j < this.Count; j++)
                {
                    // nIndex_Before always holds the index of the current point, so this skips the
                    // point whose vector from itself would be zero.
                    if (nIndex_Before == j)
                        continue;

                    VecTemp.SetValue(this[j].x - pts[i].x, this[j].y - pts[i].y);
                    // Each angle is measured from the heading of the previous edge and wrapped by
                    // adding 2π when negative. Starting at dRad_Temp = π means only turns up to π
                    // can win, and the smallest turn is chosen.
                    dRad = VecTemp.GetRad2PI - dBaseRad_Temp;
                    dRad = dRad < 0 ? dRad + 2 * Math.PI : dRad;

                    if (dRad <= dRad_Temp)
                    {
                        // When two candidates lie in the same direction within 1e-06 radians, the
                        // farther one is kept, so collinear middle points are passed over.
                        if (Math.Abs(dRad - dRad_Temp) < 1e-06)
                        {
                            if (VecTemp.AbsoluteValue >
                                Math.Sqrt(Math.Pow(ptBR.x - pts[i].x, 2) +
                                Math.Pow(ptBR.y - pts[i].y, 2)))
                            {
                                ptBR = this[j];
                                nIndex_Now = j;
                            }
                        }
                        else
                        {
                            dRad_Temp = dRad;
                            ptBR = this[j];
                            nIndex_Now = j;
                        }
                    }
                }

                // The walk stops when it comes back to the first point or would repeat the second
                // one; the chosen point is then not appended.
                if (ptBR.Equals(pts[0]))
                {
                    break;
                }
                else if (pts.Count >= 2)
                {
                    if (ptBR.Equals(pts[1]))
                    {
                        break;
                    }
                }

                // The new edge heading becomes the base for the next step. For example, with
                // corners (0,0),(2,0),(2,2),(0,2) and inner point (1,1), the walk visits the four
                // corners and drops (1,1).
                VecTemp.SetValue(ptBR.x - pts[i].x, ptBR.y - pts[i].y);
                dBaseRad_Temp = VecTemp.GetRad2PI;
                nIndex_Before = nIndex_Now;
                pts.Add(ptBR);
            }
            return pts;
        }
    }
}
