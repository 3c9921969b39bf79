using System;

namespace NORBEVIA.CDS.BaseData
{
    public class GeometryUtil
    {
        public GeometryUtil()
        {
        }

        /// <summary>
        /// Walks the outline of pList by gift wrapping and returns its points in order, starting at
        /// the lowest point. Null or empty input gives an empty list. At most 100 steps are taken,
        /// so the result holds at most 101 points.
        /// </summary>
        public static Point2DList GetOutPointList(Point2DList pList)
        {
            Point2DList outPointList = new Point2DList();

            if (pList == null || pList.Count < 1)
                return outPointList;

            Point2D cPoint = pList[0];  // 현재 포인트 라인
            int idxCurPoint = 0;        // 현재 포인트 index

            int idxNextPoint = 0;        // 외곽 포인트 index
            int i = 0;

            // The strict > keeps the earliest index when several points share the lowest y.
            for (i = 0; i < pList.Count; i++)
            {
                // 가장 아래쪽 점(최소 y 점)을 첫 외곽 점으로 한다.
                if (cPoint.y > pList[i].y)
                {
                    cPoint = pList[i];
                    idxCurPoint = i;
                }
            }

            Point2D nPoint = cPoint;            // 첫 외곽 점
            outPointList.Add(nPoint);           

            Vector2D nextVector = new Vector2D(1, 0); // 현재 외곽 점과 이동할 다음 점 사이의 벡터
            
            double curRefRad = 0;           // curRefVector 가 x 축을 가로 지른 각
            double nextRefRad;              // nextRefVector 가 x 축을 가로 지른 각
            double nextRad;                 // nextVector 와 curRefVecor 의 각 차이
            
            // The cap of 100 passes stops a walk that never lands back on its first point.
            for (i = 0; i < 100; i++)
            {
                // referVector 와 nextVector 의 각 차이 nextRad 가 0에 가까우야 한다.
                // 첫 점에서 각 셀에 가장 각도가 0에 가까운 것을 찾아서 그 점을 외곽 점이라고 인정하고 다음 referVector 를 설정
                // 또한 참조 점과 포인트 사이의 거리가 가장 멀어야 한다.

                nextRad = Math.PI;   // 180도에서 시작
                // Picks, among all other points, the one that turns least counterclockwise from
                // the previous edge. Only up to a half turn is searched, because nextRad starts at
                // π.
                for (int j = 0; j < pList.Count; j++)
                {
                    // Skipping the current point's own index avoids a zero-length vector, which
                    // has no direction.
                    if (idxCurPoint == j)    //현재 값을 포함하지 않는다.
                        continue;

                    // referVector 와 x 축을 가로지른 각
                    nextVector.SetValue(pList[j].x - outPointList[i].x, pList[j].y - outPointList[i].y);

                    // referVector 와 nextVector 의 각 차이
                    nextRefRad = nextVector.GetRad2PI - curRefRad;
                    // Folds a negative difference into [0, 2π). The factor 360 * 2π / 360 is just
                    // 2π.
                    if (nextRefRad < 0)
                        nextRefRad += 360 * 2 * Math.PI / 360;

                    if (nextRefRad <= nextRad)
                    {
                        // For points within 1e-6 rad of the same angle, the farthest wins, so
                        // points lying between two outline points are skipped. nPoint holds the
                        // best candidate so far, or the current point (distance 0) before any is
                        // found.
                        if ( Math.Abs(nextRefRad - nextRad) < 0.000001)  // 같은 각도가 두개인 경우 가장 멀리 있는 점이 outPoint
                        {
                            // 이동중인 한 방향에 점이 여러 개 인 경우
                            if (nextVector.AbsoluteValue > Math.Sqrt(Math.Pow(nPoint.x - outPointList[i].x, 2) + Math.Pow(nPoint.y - outPointList[i].y, 2)))
                            {
                                nPoint = pList[j];
                                idxNextPoint = j;
                            }
                        }
                        else
                        {
                            nextRad = nextRefRad;   // nextVector 와 referVector 와의 각
                            nPoint = pList[j];
                            idxNextPoint = j;
                        }
                    }
                }

                // 다음 점이 첫 점인 경우 포인트 추가 종료
                if (nPoint.Equals(outPointList[0]))
                    break;

                // Also stopping on the second point ends a walk that is about to retrace its first
                // edge.
                if (outPointList.Count >= 2 && nPoint.Equals(outPointList[1]))
                    break;

                // 다음 외곽 점에 따른 셋팅
                nextVector.SetValue(nPoint.x - outPointList[i].x, nPoint.y - outPointList[i].y);
                // The edge just taken becomes the reference direction for the next pass.
                curRefRad = nextVector.GetRad2PI;
                idxCurPoint = idxNextPoint;
                outPointList.Add(nPoint);       // 다음 외곽점 추가
            }

            return outPointList;
        }

        /// <summary>
        /// Area by summing cross products of triangles fanned out from vertex 0. Abs makes the
        /// vertex order irrelevant, and fewer than 3 points give 0. Example:
        /// (0,0),(1,0),(1,1),(0,1) sums 1 + 1 = 2, so the area is 1.
        /// </summary>
        public static double GetArea(Point2DList ptList)
        {
            if (ptList == null || ptList.Count < 3)
                return 0;

            double area = 0;

            for (int i = 1; i < ptList.Count - 1; i++)
                area = area + ((ptList[i].x - ptList[0].x) * (ptList[i + 1].y - ptList[0].y) - (ptList[i + 1].x - ptList[0].x) * (ptList[i].y - ptList[0].y));

            return Math.Abs(area / 2);
        }
    }
}
