/*
 * Checks the money and gold counters (moneyShow) against the user data from Main.Sington(), and
 * the paged selector SelectType1 with its row of dots, PagePoint1. The counters are built with
 * their Text already attached, the data is changed, and Run steps time while the shown text is
 * read back. The pages are moved by setting nowPage or by feeding pointer events, and their
 * content position is read from the RectTransform.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CounterAndPageTests : SceneTest
{
    /// <summary>
    /// The Text is attached inside Make's setup, so the counter already has it before its first
    /// frame.
    /// </summary>
    static moneyShow MakeCounter() => Make<moneyShow>("Money", m => m.text = m.gameObject.AddComponent<Text>());

    [Fact]
    public void MoneyCounterShowsAndCountsUpToChanges()
    {
        // The user data starts at 500 money; the gold test below starts at 20.
        moneyShow counter = MakeCounter();
        Assert.Equal("500", counter.text.text);
        Main.Sington().GetUserData().money = 600;
        // About half a second passes before a change is noticed and GetReward fires once. The text
        // then counts up: somewhere between 501 and 599 after a further 0.5 s, and exactly 600
        // after another 0.6 s.
        Run(0.52f);
        Assert.Equal(1, Count("GetReward"));
        Run(0.5f);
        int halfway = int.Parse(counter.text.text);
        Assert.InRange(halfway, 501, 599);
        Run(0.6f);
        Assert.Equal("600", counter.text.text);
    }

    [Fact]
    public void GoldCounterPollsWhilePausedAndStopsWhenHidden()
    {
        // With the time scale at zero the gold counter must still pick up the change within 1.7 s.
        TimeManager.scale = 0;
        moneyShow counter = Make<moneyShow>("Gold", m =>
        {
            m.text = m.gameObject.AddComponent<Text>();
            m._moneyType = moneyShow.moneyType.gold;
        });
        Assert.Equal("20", counter.text.text);
        Main.Sington().GetUserData().gold = 30;
        Run(1.7f);
        Assert.Equal("30", counter.text.text);

        // Once the counter's object is hidden, later changes to the gold are not shown.
        counter.gameObject.SetActive(false);
        Main.Sington().GetUserData().gold = 40;
        Run(2);
        Assert.Equal("30", counter.text.text);
    }

    static SelectType1 MakeSelector(int maxPage) => Make<SelectType1>("Pages", s =>
    {
        // The selector is given its RectTransform before it starts, since it reads and moves that
        // RectTransform's anchoredPosition.
        s.rectTransfrom = s.gameObject.AddComponent<RectTransform>();
        s.maxPage = maxPage;
    });

    [Fact]
    public void PageDotsFollowTheSelectedPage()
    {
        Color selected = new Color(1, 0, 0, 1);
        Sprite chosen = new Sprite();
        SelectType1 selector = MakeSelector(3);
        GameObject dot = new GameObject("Dot");
        dot.AddComponent<RectTransform>();
        dot.AddComponent<Image>();
        new GameObject("Label").AddComponent<Text>().transform.SetParent(dot.transform);
        PagePoint1 dots = Make<PagePoint1>("Dots", p =>
        {
            p.selector = selector;
            p.pagePrefab = dot;
            p.choosePoint = chosen;
            p.selectedColor = selected;
            p.yDistance = 2;
            p.positionOffset = new Vector2(5, 5);
        });
        // No dots exist after 0.06 s, but all three do by 0.14 s. The prefab dot itself ends up
        // hidden, and each copy's Text child is numbered from 1.
        Run(0.06f);
        Assert.Empty(dots.points);
        Run(0.08f);
        Assert.Equal(3, dots.points.Count);
        Assert.False(dot.activeSelf);
        Assert.Equal("3", dots.texts[2].text);
        // The third dot is at (25, 9), which matches the (5, 5) offset plus two steps of 10 across
        // and two steps of yDistance 2 upward.
        Assert.Equal(new Vector2(25, 9), dots.points[2].GetComponent<RectTransform>().anchoredPosition);
        Assert.Same(chosen, dots.points[0].sprite);

        // Setting nowPage to 2 moves the chosen sprite and the selected text colour to the third
        // dot within one frame.
        selector.nowPage = 2;
        Run(0.02f);
        Assert.Same(chosen, dots.points[2].sprite);
        Assert.NotSame(chosen, dots.points[0].sprite);
        Assert.Equal(selected, dots.texts[2].color);
    }

    [Fact]
    public void PagesStartAtTheUsersLevelFollowADragAndEaseToThePage()
    {
        // Level 11 with three pages is expected to open on page 1 and ease to x ≈ -1280, one
        // Screen.width of 1280 per page.
        Main.Sington().GetUserData().nowlevel = 11;
        SelectType1 pages = MakeSelector(3);
        Run(0.6f);
        Assert.Equal(1, pages.nowPage);
        Run(1.5f);
        Assert.InRange(pages.rectTransfrom.anchoredPosition.x, -1281, -1279);

        // A drag of 400 and then 10 more pixels to the left already selects page 2. The content
        // follows the drag instead of jumping, so it is still right of -2100 after 0.5 s, and it
        // eases to -2560 = -2 × 1280 once the drag ends.
        pages.OnPointerDown(new PointerEventData());
        pages.OnDrag(new PointerEventData { delta = new Vector2(-400, 0), dragging = true });
        pages.OnDrag(new PointerEventData { delta = new Vector2(-10, 0), dragging = true });
        Assert.Equal(2, pages.nowPage);
        Run(0.5f);
        Assert.True(pages.rectTransfrom.anchoredPosition.x > -2100);
        pages.OnEndDrag(new PointerEventData());
        Assert.Equal(2, pages.nowPage);
        Run(2);
        Assert.InRange(pages.rectTransfrom.anchoredPosition.x, -2561, -2559);
    }

    [Fact]
    public void FlicksTurnOnePageAndStayInRange()
    {
        // A 60-pixel flick turns one page but stays within 0 to maxPage - 1. With two pages, a
        // right flick on page 0 stays at 0, a left flick goes to 1, and another left flick stays
        // at 1.
        SelectType1 pages = MakeSelector(2);
        Run(0.6f);
        PointerEventData left = new PointerEventData { delta = new Vector2(-60, 0), dragging = true };
        PointerEventData right = new PointerEventData { delta = new Vector2(60, 0), dragging = true };

        pages.OnPointerDown(right);
        pages.OnDrag(right);
        pages.OnEndDrag(right);
        Assert.Equal(0, pages.nowPage);

        pages.OnPointerDown(left);
        pages.OnDrag(left);
        pages.OnEndDrag(left);
        Assert.Equal(1, pages.nowPage);
        Run(2);

        pages.OnPointerDown(left);
        pages.OnDrag(left);
        pages.OnEndDrag(left);
        Assert.Equal(1, pages.nowPage);
    }
}
