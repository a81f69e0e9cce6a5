/*
 * Editor helpers for road splines built with Curvy. GetOneSide builds a new spline beside a source
 * spline by shifting each control point sideways by offsetDistance in the horizontal plane.
 * GetAllLeftSide and GetAllRightSide repeat that for every spline in copiedListCurvy. The new
 * spline is kept in newCurvy, and ExchangePosition reverses it when isAutoUpdate is set. Other
 * context-menu actions drop a spline's points onto ground layers by raycast, link spline ends to
 * nearby spline starts through TrafficCrossPointInfo, and log spline ends that have no such link.
 */
using UnityEngine;
using FluffyUnderware.Curvy;
using System.Collections.Generic;

public class CurvySetTool : MonoBehaviour {
	[Header("-----复制属性  ： ----")]
    /// <summary>
    /// 复制某个曲线，方向相同，移动
    /// </summary>
    public CurvySpline copiedCurvy;

    public List<CurvySpline> copiedListCurvy;

    [Header("2条线之间距离差")]
    public float offsetDistance;

    /// <summary>
    /// Holds the spline most recently made by CreateNewSpline; ExchangePosition works on it.
    /// </summary>
    [HideInInspector]
    public CurvySpline newCurvy;
	[Header("-----设置到地面上----")]
    public CurvySpline curvyLists;
    /// <summary>
    /// 地面层级
    /// </summary>
    public LayerMask layers;

    /// <summary>
    /// 射线检测的长度 射线的位置会向上偏移30
    /// </summary>
    public float distanceDetach;
    /// <summary>
    /// 射线开始向上偏移的长度 默认 30就可以通过
    /// </summary>
    public float upAdd ;
    ///<summary>
    ///落点向上偏移的长度 默认0.1 防止出现 路在建筑之间的问题
    ///  </summary>
    public float offsetToGround;
    /// <summary>
    /// 复制单侧 是真 
    /// 复制双侧 是假（就是吧 原数据复制到 地面上 ）
    /// </summary>
    public bool isCopyOneLine = true;

    /// <summary>
    /// 是否在生产后 交换路的顺延（向前 -------变 -------向后）
    /// </summary>
    public bool isAutoUpdate =true;

    /// <summary>
    /// Scratch vectors reused by GetOneSide; every component is overwritten for each control point.
    /// </summary>
    Vector3 addVector3 = new Vector3();
    Vector3 tengentVector3 = new Vector3();
    public void GetAllLeftSide()
    {
        for (int i = 0; i < copiedListCurvy.Count; i++)
        {
            GetOneSide(copiedListCurvy[i]);
        }

   }
    public void GetAllRightSide()
    {
        for (int i = 0; i < copiedListCurvy.Count; i++)
        {
            GetOneSide(copiedListCurvy[i],false);
        }
    }

    /// <summary>
    /// The side offset takes the tangent's horizontal part, turns it a quarter turn and scales it
    /// to offsetDistance; height is copied unchanged. Example: tangent (1,0,0), offset 2 and point
    /// (0,0,0) give (0,0,2) for the left side and (0,0,-2) for the right.
    /// </summary>
    public void GetOneSide(CurvySpline _copiedCurvySpline =null,bool isLeft = true)
    {
        // A null argument falls back to the copiedCurvy field; with neither set, it logs an error
        // and stops.
        if (_copiedCurvySpline == null)
        {
            if (copiedCurvy == null)
            {
                Debug.LogError("缺少赋值---copiedCurvy");
                return;
            }
            else {
                _copiedCurvySpline = copiedCurvy;
            }
        }

        // CreateNewSpline parents the result under copiedCurvy's parent, so copiedCurvy must be
        // set even when a list entry is passed in.
        CreateNewSpline();

        //将数据赋值
        for (int i = 0; i < _copiedCurvySpline.ControlPointCount; i++)
        {
            CurvySplineSegment newSeg = newCurvy.Add();
            // The tangent is sampled at each control point's own position along the source spline.
            tengentVector3 = _copiedCurvySpline.GetTangent(_copiedCurvySpline.SegmentToTF(_copiedCurvySpline.ControlPoints[i]));
            if(isLeft){
                addVector3.x = _copiedCurvySpline.ControlPoints[i].gameObject.transform.position.x - offsetDistance * tengentVector3.z / Mathf.Sqrt(tengentVector3.x * tengentVector3.x + tengentVector3.z * tengentVector3.z);
                addVector3.y = _copiedCurvySpline.ControlPoints[i].gameObject.transform.position.y;
                addVector3.z = _copiedCurvySpline.ControlPoints[i].gameObject.transform.position.z + offsetDistance * tengentVector3.x / Mathf.Sqrt(tengentVector3.x * tengentVector3.x + tengentVector3.z * tengentVector3.z);
            }
            else{
                addVector3.x = _copiedCurvySpline.ControlPoints[i].gameObject.transform.position.x + offsetDistance * tengentVector3.z / Mathf.Sqrt(tengentVector3.x * tengentVector3.x + tengentVector3.z * tengentVector3.z);
                addVector3.y = _copiedCurvySpline.ControlPoints[i].gameObject.transform.position.y;
                addVector3.z = _copiedCurvySpline.ControlPoints[i].gameObject.transform.position.z - offsetDistance * tengentVector3.x / Mathf.Sqrt(tengentVector3.x * tengentVector3.x + tengentVector3.z * tengentVector3.z);
            }

            newSeg.transform.position = addVector3;
        }

        newCurvy.Refresh();

        // Reversing the points makes the copy run opposite to its source.
        if (isAutoUpdate)

        {
            ExchangePosition(newCurvy);
        }
    }





    //产生新的样条
    public void CreateNewSpline() {
        newCurvy = CurvySpline.Create();
        newCurvy.gameObject.transform.SetParent(copiedCurvy.transform.parent);
    }

    //交换相应的数据
    public void ExchangePosition(CurvySpline _curvySpline) {
        //交换位置信息
        Vector3 tempV;
        // Reverses newCurvy's point positions by swapping from both ends inward; with 5 points, 0
        // and 4 swap, then 1 and 3, while 2 stays put.
        for (int i = 0; i < newCurvy.ControlPointCount / 2; i++)
        {
            tempV = newCurvy.ControlPoints[newCurvy.ControlPointCount - 1 - i].transform.position;
            newCurvy.ControlPoints[newCurvy.ControlPointCount - 1 - i].transform.position = newCurvy.ControlPoints[i].transform.position;
            newCurvy.ControlPoints[i].transform.position = tempV;
        }
    }

    /// <summary>
    /// Each point is raycast straight down from upAdd above it, up to distanceDetach, against the
    /// chosen layers. A hit moves the point to the hit plus offsetToGround, and a miss leaves it
    /// where it was. Example: a point at y 5 with upAdd 30 and ground at y 0 needs distanceDetach
    /// of at least 35, and it ends at y 0.1 when the offset is 0.1.
    /// </summary>
    [ContextMenu("SetGroundPosition")]
    public void SetCuryposition()
    {
        Vector3 yOffset = new Vector3();
        yOffset.y = offsetToGround;
        Vector3 yUp = new Vector3();
        yUp.y = upAdd;
        for (int i = 0; i < curvyLists.ControlPointCount; i++)
        {
            RaycastHit hit;
            if (Physics.Raycast(curvyLists.ControlPoints[i].transform.position + yUp, Vector3.down,out hit,distanceDetach,layers)){
                curvyLists.ControlPoints[i].gameObject.transform.position = hit.point + yOffset;
            }
        }
    }
    /// <summary>
    /// Searches all child splines. For each last control point, it records every first control
    /// point within rangeDistance in that point's TrafficCrossPointInfo, adding the component when
    /// needed. Running it again appends the same points again, since nothing checks for entries
    /// already present.
    /// </summary>
    [ContextMenu("getNextPoint")]
    /// <summary>
    /// 获取nexpoint信息
    /// </summary>
    public void GetNextPoint(){
        List<CurvySplineSegment> _points = new List<CurvySplineSegment>();
        this.gameObject.GetComponentsInChildren<CurvySplineSegment>(_points);
        List<CurvySplineSegment> _pointsFirsts = new List<CurvySplineSegment>();
        List<CurvySplineSegment> _pointsLasts = new List<CurvySplineSegment>();
        for (int i = 0; i < _points.Count; i++)
        {
            if(_points[i].IsLastControlPoint){
                _pointsLasts.Add(_points[i]);
            }
            if(_points[i].IsFirstControlPoint){
                _pointsFirsts.Add(_points[i]);
            }
        }
        for (int i = 0; i < _pointsLasts.Count; i++)
        {
            for (int j = 0; j < _pointsFirsts.Count; j++)
            {
                // A spline whose own start lies within range of its end is also linked to itself.
                if(Vector3.Distance(_pointsLasts[i].transform.position,_pointsFirsts[j].transform.position) < rangeDistance){
                   
                    if(_pointsLasts[i].gameObject.GetComponent<TrafficCrossPointInfo>() ==null){
                            _pointsLasts[i].gameObject.AddComponent<TrafficCrossPointInfo>();
                    }
                    _pointsLasts[i].gameObject.GetComponent<TrafficCrossPointInfo>().nextPoints.Add(_pointsFirsts[j].GetComponent<CurvySplineSegment>());

                }
            }
        }
    }
    /// <summary>
    /// 范围
    /// </summary>
    public float rangeDistance = 5;

    /// <summary>
    /// Logs each child spline end that lacks TrafficCrossPointInfo, passing its object so the
    /// console can highlight it.
    /// </summary>
    [ContextMenu("checkNoCrossPointInfo")]
    /// <summary>
    /// 检查是否没有交叉点信息
    /// </summary>
    public void CheckPointError()
    {
        List<CurvySplineSegment> _points = new List<CurvySplineSegment>();
        this.gameObject.GetComponentsInChildren<CurvySplineSegment>(_points);
        List<CurvySplineSegment> _pointsLasts = new List<CurvySplineSegment>();
        for (int i = 0; i < _points.Count; i++)
        {
            if (_points[i].IsLastControlPoint)
            {
                _pointsLasts.Add(_points[i]);
            }
        }
        for (int i = 0; i < _pointsLasts.Count; i++)
        {

            if (_pointsLasts[i].GetComponent<TrafficCrossPointInfo>() == null)
            {
                Debug.LogError("no traffic cross point ", _pointsLasts[i].gameObject);
            }
        }
    }
}
