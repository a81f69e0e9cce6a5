/*
 * Builds a row of numbered page indicators, one for each page of the linked PageSelect, and
 * highlights the indicator of the current page. Creation runs 0.1 s after Start, then sets
 * positions and the highlight. The object also registers with NotificationCenter under
 * FreashPoint, and it can recompute positions every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PagePoint1 : MonoBehaviour
{

	public Sprite choosePoint;
	public Sprite noChoosePoint;
	public List<Image> points=new List<Image>();
	public float xDistance=10;
	public float yDistance;
	public Vector2 positionOffset;
	public PageSelect selector;
	public bool freashPositionInRuntime;
	public GameObject pagePrefab;
	public List<Text> texts=new List<Text>();
	public Color notselectedColor;
	public Color selectedColor;

	// Use this for initialization
	void Start ()
	{
		points.Clear();
		Invoke("Creat",0.1f);

		NotificationCenter.DefaultCenter.AddObserver(this,"FreashPoint");
	}

	public void Creat()
	{
		for(int i=0;i<points.Count;i++)
		{
			if(points[i]!=null)
				Destroy(points[i].gameObject);
		}

		// Each clone is labelled with its 1-based page number and parented under this object at
		// unit scale.
		for(int i=0;i<selector.maxPage;i++)
		{
			GameObject point=Instantiate(pagePrefab);
			point.GetComponentInChildren<Text>().text=string.Empty+(i+1);
			point.name="point"+i;
			point.transform.SetParent(transform);
			point.transform.localScale=Vector3.one;
			points.Add(point.GetComponent<Image>());
			texts.Add(point.GetComponentInChildren<Text>());
		}

		pagePrefab.SetActive(false);
		FreashPosition();
		FreashPoint();
	}

	private void FreashPosition()
	{
		for(int i=0;i<points.Count;i++)
		{
			// Indicator i sits at i times the spacing plus the offset; for example, xDistance 10
			// and offset (5,0) put the third indicator at (25,0).
			points[i].GetComponent<RectTransform>().anchoredPosition=new Vector2(i*xDistance,i*yDistance)+positionOffset;
		}
	}

	private void FreashPoint()
	{
		if(points.Count!=0)
		{
			for(int i=0;i<points.Count;i++)
			{
				points[i].sprite=noChoosePoint;
				points[i].SetNativeSize();
				texts[i].color=notselectedColor;
			}
			
			// nowPage must be a valid index into both points and texts.
			points[selector.nowPage].sprite=choosePoint;
			points[selector.nowPage].SetNativeSize();
			texts[selector.nowPage].color=selectedColor;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(freashPositionInRuntime)
		{
			FreashPosition();
		}
	}
}
