/*滑动到一定方向自动选择进入下一页的方法*/
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
/// <summary>
/// 页面选择类型1，即左右拖动选择地图，松下自动移动到对应关卡页面
/// </summary>
public class SelectType1 : PageSelect, IPointerUpHandler, IDragHandler,IEndDragHandler,IPointerDownHandler {

	public float moveScale= 3;//拖动移动的倍率
	public float moveSpeed = 5;  //滑动中的移动速度
	/// <summary>
	/// Threshold on the raw per-frame drag delta left in vec by OnDrag; OnEndDrag flips one page
	/// only when the last delta's magnitude exceeds this.
	/// </summary>
	public float movePageByDragSpeed =50;//拖动滑到移动到一个关卡的速度
	public bool draging;//是否在拖动中

	public bool moveX=true;
	public bool moveY=false;
	public RectTransform rectTransfrom;
	public float pageDistance = 1280;//页面间距，响应式用


	public bool fixLimit = false;//是否限制位置（不超过两个页面）

	/// <summary>
	/// Reused scratch vector: within OnDrag it holds the scaled move, and after OnDrag it keeps the
	/// unscaled last delta that OnEndDrag reads.
	/// </summary>
	Vector2 vec=Vector2.zero;//临时向量

	//守护临时位置，修正
	Vector2 oldPosition;
	/// <summary>
	/// Content position at Awake; page N sits at this position minus N * pageDistance along the
	/// active axis.
	/// </summary>
	Vector2 oldAnchoredPosition;
	int oldPage;

	float screenScale;//屏幕响应缩放

	public bool canDrag = true;
	// Use this for initialization
	void Awake () {
		// Normalizes drag to an 800-wide reference; on a 1600-wide screen this is 0.5, so with
		// moveScale 3 a 10 px delta moves 15 units.
		screenScale = 800f / Screen.width;//获取响应缩放

		oldAnchoredPosition = rectTransfrom.anchoredPosition;//记录原始位置
	}
	public void OnPointerUp(PointerEventData eventData)
	{
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		// Lets OnEndDrag tell whether rounding during the drag already changed the page, so a
		// flick cannot add a second page step.
		oldPage = nowPage;//记录按下时页码临时修改值
	}

	public void Start(){
        DOVirtual.DelayedCall(0.5f, () =>
        {
            // Integer division opens the page holding the user's current level, ten per page:
            // level 25 gives (24)/10 = 2. The value is not clamped to maxPage here.
            nowPage = (Main.Sington().GetUserData().nowlevel - 1) / 10;
        });
	
	}
	public void  OnEndDrag (PointerEventData eventData)
	{
		draging = false;
		// A page already crossed by dragging is kept as is; only a drag that stayed on its
		// starting page can be pushed on by a fast flick.
		if (nowPage != oldPage) {
			return;//如果更改了页码就直接跳过这步
		}
		//根据拖动时候的方向固定移动到一个关卡
		if (moveX) {
            

			if(vec.x>movePageByDragSpeed)//往右拖动
			{
				nowPage--;
			}
			if(vec.x<-movePageByDragSpeed)//往左拖动
			{
				nowPage++;
			}
				
		}

		if (moveY) {
			if(vec.y>movePageByDragSpeed)//往上拖动
			{
				nowPage--;
			}
			if(vec.y<-movePageByDragSpeed)//往下拖动
			{
				nowPage++;
			}
				
		}

		if (nowPage < 0) {
			nowPage = 0;//限制位置不可越界
		}
		if(nowPage>maxPage-1)
		{
			nowPage = maxPage - 1;//限制位置不越界
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (!canDrag) {
			return;
		}
		//检测拖动页面的和计算公式
		if (moveX) {
			// Page nearest the current offset: with pageDistance 1280, an offset of -1500 gives
			// -round(-1.17) = 1.
			nowPage =  -Mathf.RoundToInt((rectTransfrom.anchoredPosition.x-oldAnchoredPosition.x)/pageDistance);
		}

		if (moveY) {
			nowPage =  -Mathf.RoundToInt((rectTransfrom.anchoredPosition.y-oldAnchoredPosition.y)/pageDistance);
		}
		if (nowPage < 0) {
			nowPage = 0;
		}
		if(nowPage>maxPage-1)
		{
			nowPage = maxPage - 1;
		}
		vec = eventData.delta*moveScale*screenScale;
		if(!moveX)
		{
			vec.x = 0;
		}
		if(!moveY)
		{
			vec.y =0;
		}
		rectTransfrom.anchoredPosition +=vec;//增加移动位置
		//做位置限制
		if (fixLimit) {
			if (moveX) {	
				// Keeps the offset between 0 (first page) and -(maxPage-1) * pageDistance (last
				// page).
				if(rectTransfrom.anchoredPosition.x-oldAnchoredPosition.x<-(maxPage-1)*pageDistance)
				{
					vec = rectTransfrom.anchoredPosition;
					vec.x = -(maxPage-1)*pageDistance+oldAnchoredPosition.x;
					rectTransfrom.anchoredPosition = vec;
				}
				if(rectTransfrom.anchoredPosition.x-oldAnchoredPosition.x>0)
				{
					vec = rectTransfrom.anchoredPosition;
					vec.x = 0f+oldAnchoredPosition.x;
					rectTransfrom.anchoredPosition = vec;
				}
			}
			
			if (moveY) {
				if(rectTransfrom.anchoredPosition.y-oldAnchoredPosition.y<-(maxPage-1)*pageDistance)
				{
					vec = rectTransfrom.anchoredPosition;
					vec.y = -(maxPage-1)*pageDistance+oldAnchoredPosition.y;
					rectTransfrom.anchoredPosition = vec;
				}
				if(rectTransfrom.anchoredPosition.y-oldAnchoredPosition.y>0)
				{
					vec = rectTransfrom.anchoredPosition;
					vec.y = 0f+oldAnchoredPosition.y;
					rectTransfrom.anchoredPosition = vec;
				}
			}
		}

		draging = eventData.dragging;
		vec = eventData.delta;//报录下拖动量
	}

	void Update()
	{
		if (!draging) {
			//做弹性移动
			if (moveX) {
                NotificationCenter.DefaultCenter.PostNotification(this, "FreashPoint");
                // Runs every frame while not dragging, easing a fraction moveSpeed * deltaTime of
                // the remaining gap toward the target page.
                rectTransfrom.anchoredPosition = Vector2.Lerp (rectTransfrom.anchoredPosition, new Vector2 (-nowPage * pageDistance + oldAnchoredPosition.x, oldAnchoredPosition.y), moveSpeed * Time.deltaTime);
			}
			if (moveY) {
				rectTransfrom.anchoredPosition = Vector2.Lerp (rectTransfrom.anchoredPosition, new Vector2 (oldAnchoredPosition.x, -nowPage * pageDistance + oldAnchoredPosition.y), moveSpeed * Time.deltaTime);
			}
		}
	}


}
