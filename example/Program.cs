// The host's part: builds the level-select menu scene from the game's classes, as that scene would
// hold them, runs the engine stand-in's frame loop for about a second and prints what it shows.
using System;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// global:: is needed because inside Program the name Main means this method, not the game's Main
/// class.
/// </summary>
static class Program
{
    // Each object is built inactive, its fields set, then activated, as a scene loads them.
    static GameObject Inactive(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(parent);
        return go;
    }

    static void Main()
    {
        global::Main main = global::Main.Sington();
        // The level reached in the user data decides which icons unlock below. With nowlevel 2,
        // levels 1 and 2 unlock and levels 3 and 4 lock.
        int userLevel = main.GetUserData().nowlevel;

        GameObject music = Inactive("BGM");
        music.AddComponent<BGMStayCtrl>().Car9name = "Car9";
        music.SetActive(true);

        GameObject money = Inactive("Money");
        moneyShow show = money.AddComponent<moneyShow>();
        show.text = money.AddComponent<Text>();
        money.SetActive(true);

        GameObject pages = Inactive("Pages");
        SelectType1 selector = pages.AddComponent<SelectType1>();
        selector.rectTransfrom = pages.AddComponent<RectTransform>();
        selector.maxPage = 3;
        pages.SetActive(true);

        GameObject dots = Inactive("PagePoints");
        GameObject dot = new GameObject("Point");
        dot.AddComponent<RectTransform>();
        dot.AddComponent<Image>();
        // The Label child gives the dot a Text, and the printout at the end reads each point's
        // text with GetComponentInChildren.
        new GameObject("Label").AddComponent<Text>().transform.SetParent(dot.transform);
        PagePoint1 pagePoint = dots.AddComponent<PagePoint1>();
        pagePoint.selector = selector;
        pagePoint.pagePrefab = dot;
        pagePoint.choosePoint = new Sprite { name = "chosen" };
        pagePoint.noChoosePoint = new Sprite { name = "dot" };
        dots.SetActive(true);

        LevelIcon[] icons = new LevelIcon[4];
        for (int i = 0; i < icons.Length; i++)
        {
            GameObject go = Inactive("Level" + (i + 1));
            LevelIcon icon = icons[i] = go.AddComponent<LevelIcon>();
            icon.level = i + 1;
            icon.starCount = 2;
            icon.levelText = go.AddComponent<Text>();
            // These parts are separate root objects, not children of the icon. Only the star
            // images are parented, under the Stars object.
            icon.lockLevelText = new GameObject("LockText").AddComponent<Text>();
            icon.lockimage = new GameObject("Lock").AddComponent<Image>();
            icon.star = new GameObject("Stars").AddComponent<Image>();
            icon.stars = new Image[3];
            for (int s = 0; s < icon.stars.Length; s++)
            {
                icon.stars[s] = new GameObject("Star").AddComponent<Image>();
                icon.stars[s].transform.SetParent(icon.star.transform);
            }
            go.SetActive(true);
            // The lock state is set after activation, so it lands on top of whatever Awake and
            // OnEnable did.
            if (icon.level <= userLevel) icon.SetUnLock();
            else icon.SetLock();
        }

        // Sixty frames of 1/60 s advance the clock by one second. Each frame runs due Invoke
        // calls, Start once per behaviour, Update, then the ready coroutines.
        for (int frame = 0; frame < 60; frame++)
        {
            EngineLoop.RunFrame(1f / 60);
        }

        Console.WriteLine();
        // Reading OnlyPlaylistController creates a controller if nothing started a playlist, so
        // the name then prints empty and the state prints Stopped.
        Console.WriteLine("Playlist: " + MasterAudio.OnlyPlaylistController.PlaylistName + " (" + MasterAudio.OnlyPlaylistController.PlaylistState + ")");
        Console.WriteLine("Money shown: " + show.text.text);
        // nowPage counts from zero, so 1 is added for display. maxPage is the 3 set above.
        Console.WriteLine("Page " + (selector.nowPage + 1) + " of " + selector.maxPage + ", at " + selector.rectTransfrom.anchoredPosition);
        foreach (Image point in pagePoint.points)
        {
            Console.WriteLine("  dot " + point.GetComponentInChildren<Text>().text + (point.sprite == pagePoint.choosePoint ? " (selected)" : ""));
        }
        foreach (LevelIcon icon in icons)
        {
            int shown = 0;
            // A star counts as shown while its Image is enabled. All three start enabled, since
            // Behaviour.enabled defaults to true.
            foreach (Image star in icon.stars) if (star.enabled) shown++;
            Console.WriteLine("Level " + icon.level + ": " + (icon.islock ? "locked" : "unlocked, " + shown + " stars"));
        }
    }
}
