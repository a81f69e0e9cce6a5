// Stand-in for the Curvy splines asset package (FluffyUnderware.Curvy): a spline is a GameObject
// whose child GameObjects hold its control points, in order.
using System.Collections.Generic;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySpline : MonoBehaviour
    {
        public static CurvySpline Create() => new GameObject("Curvy Spline").AddComponent<CurvySpline>();

        public List<CurvySplineSegment> ControlPoints
        {
            get
            {
                List<CurvySplineSegment> points = new List<CurvySplineSegment>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    CurvySplineSegment point = transform.GetChild(i).GetComponent<CurvySplineSegment>();
                    if (point != null) points.Add(point);
                }
                return points;
            }
        }

        public int ControlPointCount => ControlPoints.Count;

        public CurvySplineSegment Add()
        {
            GameObject go = new GameObject("CP" + ControlPointCount.ToString("D4"));
            go.transform.SetParent(transform);
            return go.AddComponent<CurvySplineSegment>();
        }

        // 0 at the first control point, 1 at the last, evenly between.
        public float SegmentToTF(CurvySplineSegment point)
        {
            List<CurvySplineSegment> points = ControlPoints;
            return points.Count < 2 ? 0 : (float)points.IndexOf(point) / (points.Count - 1);
        }

        // The unit direction from the point before to the point after, one-sided at the ends.
        public Vector3 GetTangent(float tf)
        {
            List<CurvySplineSegment> points = ControlPoints;
            if (points.Count < 2) return Vector3.zero;
            int index = Mathf.RoundToInt(tf * (points.Count - 1));
            Vector3 before = points[System.Math.Max(index - 1, 0)].transform.position;
            Vector3 after = points[System.Math.Min(index + 1, points.Count - 1)].transform.position;
            return (after - before).normalized;
        }

        // Nothing is cached from the control points, so there is nothing to rebuild.
        public void Refresh() { }
    }

    public class CurvySplineSegment : MonoBehaviour
    {
        List<CurvySplineSegment> Siblings => transform.parent.GetComponent<CurvySpline>().ControlPoints;
        public bool IsFirstControlPoint => Siblings[0] == this;
        public bool IsLastControlPoint => Siblings[^1] == this;
    }
}
