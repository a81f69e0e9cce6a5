/*
 * Tests that drive CurvySetTool and LevelEditor in an empty scene and check the results through
 * control point positions, attached components, child objects and counts of logged text.
 * MakeSpline builds splines from point lists, and Positions reads them back in control point order
 * so that whole arrays can be compared. Each test sets the tool's fields inside Make before the
 * object is activated, then calls one tool method and asserts on the result.
 */
using System.Collections.Generic;
using System.Linq;
using FluffyUnderware.Curvy;
using UnityEngine;
using Xunit;

public class RoadToolTests : SceneTest
{
    static CurvySpline MakeSpline(Transform parent, params Vector3[] points)
    {
        CurvySpline spline = CurvySpline.Create();
        spline.transform.SetParent(parent);
        // Each point becomes one added control point, in argument order, and Positions relies on
        // that order.
        foreach (Vector3 point in points) spline.Add().transform.position = point;
        return spline;
    }

    static Vector3[] Positions(CurvySpline spline) => spline.ControlPoints.Select(p => p.transform.position).ToArray();

    [Fact]
    public void CopiesARoadToTheLeftReversedAndToTheRight()
    {
        Transform roads = new GameObject("Roads").transform;
        CurvySpline road = MakeSpline(roads, new Vector3(0, 1, 0), new Vector3(10, 1, 0), new Vector3(20, 1, 0));
        CurvySetTool tool = Make<CurvySetTool>("Tool", t =>
        {
            t.copiedCurvy = road;
            t.offsetDistance = 2;
        });

        // With offsetDistance 2 the copy is expected at z = 2, its points in reverse order (20,
        // 10, 0), and under the same Roads parent as the source.
        tool.GetOneSide();
        Assert.Same(roads, tool.newCurvy.transform.parent);
        Assert.Equal(new[] { new Vector3(20, 1, 2), new Vector3(10, 1, 2), new Vector3(0, 1, 2) }, Positions(tool.newCurvy));

        tool.isAutoUpdate = false;
        tool.copiedListCurvy.Add(road);
        // The batch copy takes its sources from copiedListCurvy, and the right side is expected at
        // z = -2 with the point order kept.
        tool.GetAllRightSide();
        Assert.Equal(new[] { new Vector3(0, 1, -2), new Vector3(10, 1, -2), new Vector3(20, 1, -2) }, Positions(tool.newCurvy));
    }

    [Fact]
    public void CopyingWithNoSplineLogsAndMakesNothing()
    {
        CurvySetTool tool = Make<CurvySetTool>("Tool");
        tool.GetOneSide();
        // With no copiedCurvy set, the test expects exactly one "Error: " entry in the log and no
        // spline anywhere in the scene.
        Assert.Equal(1, Count("Error: "));
        Assert.Empty(Object.FindObjectsOfType<CurvySpline>());
    }

    static Collider MakeGround(float height, int layer)
    {
        Collider ground = new GameObject("Ground").AddComponent<Collider>();
        ground.gameObject.layer = layer;
        ground.transform.position = new Vector3(0, height, 0);
        return ground;
    }

    [Fact]
    public void PutsRoadPointsOnTheGroundOfItsLayers()
    {
        // Only layer 8 is in the mask 1 << 8, so the ground at height 5 on layer 9 must be
        // ignored. Both points, starting at y 3 and 20, are expected to land at 0 + offsetToGround
        // 0.5, with x and z unchanged.
        MakeGround(0, 8);
        MakeGround(5, 9);
        CurvySpline road = MakeSpline(null, new Vector3(0, 3, 0), new Vector3(10, 20, 4));
        CurvySetTool tool = Make<CurvySetTool>("Tool", t =>
        {
            t.curvyLists = road;
            t.layers = 1 << 8;
            t.upAdd = 30;
            t.distanceDetach = 100;
            t.offsetToGround = 0.5f;
        });
        tool.SetCuryposition();
        Assert.Equal(new[] { new Vector3(0, 0.5f, 0), new Vector3(10, 0.5f, 4) }, Positions(road));
    }

    [Fact]
    public void PointWithNoGroundBelowStays()
    {
        MakeGround(0, 8);
        // The test expects both points, one 40 below the ground and one 200 above it, to stay
        // exactly where they were with these upAdd and distanceDetach values.
        CurvySpline road = MakeSpline(null, new Vector3(0, -40, 0), new Vector3(0, 200, 0));
        CurvySetTool tool = Make<CurvySetTool>("Tool", t =>
        {
            t.curvyLists = road;
            t.layers = 1 << 8;
            t.upAdd = 30;
            t.distanceDetach = 100;
        });
        tool.SetCuryposition();
        Assert.Equal(new[] { new Vector3(0, -40, 0), new Vector3(0, 200, 0) }, Positions(road));
    }

    [Fact]
    public void LinksRoadEndsToNearbyStartsAndReportsTheRest()
    {
        // rangeDistance 5 links the first road's end at x 10 to the second road's start at x 12,
        // which is 2 away. The second road's end at x 30 has no start within range, so it gets no
        // TrafficCrossPointInfo.
        CurvySetTool tool = Make<CurvySetTool>("Tool", t => t.rangeDistance = 5);
        CurvySpline first = MakeSpline(tool.transform, new Vector3(0, 0, 0), new Vector3(10, 0, 0));
        CurvySpline second = MakeSpline(tool.transform, new Vector3(12, 0, 0), new Vector3(30, 0, 0));

        tool.GetNextPoint();
        TrafficCrossPointInfo info = first.ControlPoints[1].GetComponent<TrafficCrossPointInfo>();
        Assert.Equal(new List<CurvySplineSegment> { second.ControlPoints[0] }, info.nextPoints);
        Assert.Null(second.ControlPoints[1].GetComponent<TrafficCrossPointInfo>());

        // Only that unlinked end should be reported, so the message appears once.
        tool.CheckPointError();
        Assert.Equal(1, Count("no traffic cross point"));
    }

    [Fact]
    public void LevelEditorSavesClearsAndLoadsNodes()
    {
        LevelEditor editor = Make<LevelEditor>("Mission7", e => e.gameObject.AddComponent<MissionHandle>());
        GameObject node = new GameObject("Node");
        node.transform.SetParent(editor.transform);
        node.transform.position = new Vector3(1.5f, 2, -3);
        new GameObject("Goal").transform.SetParent(editor.transform);

        // The test saves the level first, because the saved data is all it has to rebuild from
        // after ClearLevel.
        editor.SaveData();
        editor.ClearLevel();
        Assert.Equal(0, editor.transform.childCount);
        // A destroyed Unity object compares as false, which shows that clearing destroyed the node
        // rather than just detaching it.
        Assert.False(node);

        // Loading is expected to recreate both children in their saved order, with the node's name
        // and exact position.
        editor.LoadLevel();
        Assert.Equal(2, editor.transform.childCount);
        Assert.Equal("Node", editor.transform.GetChild(0).name);
        Assert.Equal(new Vector3(1.5f, 2, -3), editor.transform.GetChild(0).position);
        Assert.Equal("Goal", editor.transform.GetChild(1).name);
    }
}
