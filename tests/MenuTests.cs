using System;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void BackgroundMusicPlaysAndSwitches()
    {
        // The playlist is not Cover yet after 0.06 s but is Cover and playing by 0.16 s;
        // ChangeBGM(true) switches to the Car9name playlist and ChangeBGM(false) back.
        BGMStayCtrl bgm = Make<BGMStayCtrl>("BGM", b => b.Car9name = "Car9");
        Run(0.06f);
        Assert.NotEqual("Cover", MasterAudio.OnlyPlaylistController.PlaylistName);
        Run(0.1f);
        Assert.Equal("Cover", MasterAudio.OnlyPlaylistController.PlaylistName);
        Assert.Equal(PlaylistController.PlaylistStates.Playing, MasterAudio.OnlyPlaylistController.PlaylistState);
        bgm.ChangeBGM(true);
        Assert.Equal("Car9", MasterAudio.OnlyPlaylistController.PlaylistName);
        bgm.ChangeBGM(false);
        Assert.Equal("Cover", MasterAudio.OnlyPlaylistController.PlaylistName);
    }

    [Fact]
    public void ButtonPressPlaysItsClick()
    {
        AudioClip click = new AudioClip();
        // After the first frame the button has an AudioSource holding its click, not looping and
        // silent until a pointer press.
        ButtonSoundOnClick button = Make<ButtonSoundOnClick>("Button", b => b.click = click);
        Run(0.02f);
        AudioSource source = button.GetComponent<AudioSource>();
        Assert.Same(click, source.clip);
        Assert.False(source.loop);
        Assert.False(source.isPlaying);
        button.OnPointerDown(new PointerEventData());
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void TipsFadeInAndCycle()
    {
        Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite() };
        // With changetime 1, the image shows sprites[1] at alpha 0 after the first frame and is
        // fully visible by 0.54 s. It moves to sprites[2] by 1.04 s and wraps to sprites[0] by
        // 2.04 s.
        ChangeTips tips = Make<ChangeTips>("Tips", t =>
        {
            t.tipsImage = t.gameObject.AddComponent<Image>();
            t.tipsSprite = sprites;
            t.changetime = 1;
        });
        Run(0.02f);
        Assert.Same(sprites[1], tips.tipsImage.sprite);
        Assert.Equal(0, tips.tipsImage.color.a);
        Run(0.52f);
        Assert.Equal(1, tips.tipsImage.color.a);
        Run(0.5f);
        Assert.Same(sprites[2], tips.tipsImage.sprite);
        Run(1);
        Assert.Same(sprites[0], tips.tipsImage.sprite);
    }

    [Fact]
    public void DailyBonusExampleOpensCanvasAndMovesTheDayBack()
    {
        // OnOpen creates a copy named DailyBonusCanvas(Clone).
        DailyBonusExample example = Make<DailyBonusExample>("Example");
        example.OnOpen();
        Assert.NotNull(GameObject.Find("DailyBonusCanvas(Clone)"));

        // Each OneDayLater call clears HasGotReward and moves NowDay back one more day of the
        // year: yesterday after the first call, two days ago after the second.
        PlayerPrefs.SetInt("HasGotReward", 1);
        example.OneDayLater();
        Assert.Equal(0, PlayerPrefs.GetInt("HasGotReward"));
        Assert.Equal(DateTime.Now.AddDays(-1).DayOfYear, PlayerPrefs.GetInt("NowDay"));
        example.OneDayLater();
        Assert.Equal(DateTime.Now.AddDays(-2).DayOfYear, PlayerPrefs.GetInt("NowDay"));
    }

    [Fact]
    public void DayBonusDataFillsEachDay()
    {
        Sprite coin = new Sprite();
        DailyBonusControl control = Make<DailyBonusControl>("Bonus");
        for (int i = 0; i < 2; i++)
        {
            control.dayList.Add(Make<CoinItem>("Day" + i, c =>
            {
                c.icon = c.gameObject.AddComponent<Image>();
                c.nomalReward = new GameObject().AddComponent<Text>();
                c.ADReward = new GameObject().AddComponent<Text>();
                c.dayText = new GameObject().AddComponent<Text>();
            }));
        }
        // The second day has its own dayname, DAY2. The first has none and still shows DAY1, and
        // both amounts get a leading "+".
        DayBonusData data = Make<DayBonusData>("Data", d => d.datDatas = new[]
        {
            new DayBonusData.dayData { moneyicon = coin, money = 100, aDMoney = 300 },
            new DayBonusData.dayData { moneyicon = coin, money = 200, aDMoney = 600, dayname = "DAY2" },
        });
        Run(0.02f);
        data.FreshData();
        CoinItem second = (CoinItem)control.dayList[1];
        Assert.Same(coin, second.icon.sprite);
        Assert.Equal("+200", second.nomalReward.text);
        Assert.Equal("+600", second.ADReward.text);
        Assert.Equal("DAY2", second.dayText.text);
        Assert.Equal("DAY1", ((CoinItem)control.dayList[0]).dayText.text);
    }

    [Fact]
    public void HelpShowsItsTweenAndChangesScene()
    {
        // The tween's scale goes from zero to one during HelpCtrl's Make, before any Run.
        eeGames.Widget.UITween tween = Make<eeGames.Widget.UITween>("Help");
        tween.transform.localScale = Vector3.zero;
        HelpCtrl help = Make<HelpCtrl>("HelpCtrl");
        Assert.Equal(Vector3.one, tween.transform.localScale);

        // OnBack loads Cover after between 1.9 and 2.1 s, and OnPlay loads SceneSelect within 2.1
        // s.
        help.OnBack();
        Run(1.9f);
        Assert.Equal(string.Empty, Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("Cover", Application.loadedLevelName);
        help.OnPlay();
        Run(2.1f);
        Assert.Equal("SceneSelect", Application.loadedLevelName);
    }

    [Fact]
    public void PanelStartsHiddenAndScalesWithoutTweens()
    {
        // The panel registers itself as the static instance and starts hidden. Without tweens,
        // Hide and Show scale the panel itself to zero and one.
        LevelAndScenePanelControl panel = Make<LevelAndScenePanelControl>("Panel");
        Run(0.02f);
        Assert.Same(panel, LevelAndScenePanelControl.instance);
        Assert.False(panel.isShow);
        panel.Hide();
        Assert.Equal(Vector3.zero, panel.transform.localScale);
        panel.Show();
        Assert.True(panel.isShow);
        Assert.Equal(Vector3.one, panel.transform.localScale);
    }

    [Fact]
    public void PanelWithTweensRunsThemInstead()
    {
        eeGames.Widget.UITween tween = Make<eeGames.Widget.UITween>("Tween");
        // With tweens set, Hide and Show scale the tweens and leave the panel at one.
        LevelAndScenePanelControl panel = Make<LevelAndScenePanelControl>("Panel", p => p.uitween = new[] { tween });
        panel.Hide();
        Assert.Equal(Vector3.zero, tween.transform.localScale);
        Assert.Equal(Vector3.one, panel.transform.localScale);
        panel.Show();
        Assert.Equal(Vector3.one, tween.transform.localScale);
    }

    /// <summary>
    /// Two stars are earned out of three star images, so only the first two should show when
    /// unlocked.
    /// </summary>
    static LevelIcon MakeIcon(int level)
    {
        return Make<LevelIcon>("Level" + level, icon =>
        {
            icon.level = level;
            icon.starCount = 2;
            icon.levelText = icon.gameObject.AddComponent<Text>();
            icon.lockLevelText = new GameObject().AddComponent<Text>();
            icon.lockimage = new GameObject("Lock").AddComponent<Image>();
            icon.star = new GameObject("Stars").AddComponent<Image>();
            icon.stars = new[] { new GameObject().AddComponent<Image>(), new GameObject().AddComponent<Image>(), new GameObject().AddComponent<Image>() };
        });
    }

    [Fact]
    public void UnlockedIconShowsStarsAndOpensItsLevel()
    {
        LevelIcon icon = MakeIcon(3);
        // Unlocking shows the level number, hides the lock, scales the star row to one and turns
        // on the first starCount stars.
        icon.SetUnLock();
        Assert.True(icon.levelText.enabled);
        Assert.Equal("3", icon.levelText.text);
        Assert.False(icon.lockimage.gameObject.activeSelf);
        Assert.Equal(Vector3.one, icon.star.transform.localScale);
        Assert.Equal(new[] { true, true, false }, icon.stars.Select(s => s.enabled));

        // A click on an unlocked icon plays Menu_Click01, sets nowlevel to 3 and loads Loading,
        // which gives way to ingame one frame later.
        icon.OnClick();
        Assert.Equal(1, Count("Menu_Click01"));
        Assert.Equal(3, Main.Sington().GetUserData().nowlevel);
        Assert.Equal("Loading", Application.loadedLevelName);
        Run(0.02f);
        Assert.Equal("ingame", Application.loadedLevelName);
    }

    [Fact]
    public void LockedIconHidesItsNumberAndOnlyClicks()
    {
        LevelIcon icon = MakeIcon(3);
        // A locked icon hides its number and star row; a click only plays the sound, with nowlevel
        // left at 1 and no scene loaded.
        icon.SetLock();
        Assert.False(icon.levelText.enabled);
        Assert.True(icon.lockimage.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, icon.star.transform.localScale);

        icon.OnClick();
        Run(0.02f);
        Assert.Equal(1, Count("Menu_Click01"));
        Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
        Assert.Equal(string.Empty, Application.loadedLevelName);
    }

    [Fact]
    public void MainHoldsTheGameDataAcrossSceneLoads()
    {
        // LoadLevel destroys root objects that are not persistent, so Main must survive it as the
        // same living object. Its level keys are level1 to level3, GetNowLevelData counts from 1
        // and gives null for 99, and a new user starts at level 1 with 500 money.
        Main main = Main.Sington();
        Application.LoadLevel("SceneSelect");
        Assert.Same(main, Main.Sington());
        Assert.True(main);
        Assert.Equal(new[] { "level1", "level2", "level3" }, main.GetKeysBySchema("LevelData"));
        Assert.Equal("level2", main.GetNowLevelData(2).Key);
        Assert.Equal(1, main.GetUserData().nowlevel);
        Assert.Equal(500, main.GetUserData().money);
        Assert.Null(main.GetNowLevelData(99));
    }

    [Fact]
    public void EscapeOpensOneExitDialog()
    {
        // Two Escape presses in consecutive frames in SceneSelect still give one ExitGame object,
        // one interstitial request and one change of ad priority to 1.
        Application.LoadLevel("SceneSelect");
        Main.Sington();
        Input.PressKey(KeyCode.Escape);
        Run(0.04f);
        Input.PressKey(KeyCode.Escape);
        Run(0.04f);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "ExitGame");
        Assert.Equal(1, Count("interstitial"));
        Assert.Equal(1, Count("ad priority 1"));
    }

    [Theory]
    [InlineData("Loading")]
    [InlineData("ingame")]
    public void EscapeIsIgnoredWhileLoadingOrPlaying(string scene)
    {
        // In Loading and ingame, Escape opens nothing and requests no ad.
        Application.LoadLevel(scene);
        Main.Sington();
        Input.PressKey(KeyCode.Escape);
        Run(0.04f);
        Assert.Null(GameObject.Find("ExitGame"));
        Assert.Equal(0, Count("interstitial"));
    }

    [Fact]
    public void SceneStartShowsAnAd()
    {
        // The showad script requests one interstitial and sets the ad priority to 1 within its
        // first frame.
        Make<showad>("Ad");
        Run(0.02f);
        Assert.Equal(1, Count("interstitial"));
        Assert.Equal(1, Count("ad priority 1"));
    }
}
