using UnityEngine;
using FluffyUnderware.Curvy;
using System.Collections.Generic;

public class TrafficCrossPointInfo : MonoBehaviour {

    /// <summary>
    /// The spline starts this road end leads to.
    /// </summary>
    public List<CurvySplineSegment> nextPoints = new List<CurvySplineSegment>();
}
