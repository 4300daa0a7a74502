/*
 * Checks the scripts end to end through Program.Run, then reads the resulting objects directly.
 * Each test gets a new instance whose constructor reloads scene 0. The assembly attribute turns
 * off parallel runs because Engine.objects, Input, SceneManager and CameraDevice.Instance are
 * statics that every test shares. A tap such as "click Button" switches scenes inside its frame,
 * so the new scene's scripts first get Start in the next command's frame.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's build list at scene 0 and taps through it with the example's
/// commands.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Reloading clears Engine.objects and the loaded scene, but not the focus mode of
    /// CameraDevice.Instance, which tests set themselves where it matters.
    /// </summary>
    public JobTests()
    {
        Program.Start();
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so a hidden name makes this throw
    /// NullReferenceException instead of returning null.
    /// </summary>
    static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// This lookup works only while Canvas_player is active; once it is hidden, tests reach the
    /// player through ButtonEvent.Canvas_player instead.
    /// </summary>
    static AudioSource Player
    {
        get { return Find<AudioSource>("Canvas_player"); }
    }

    [Fact]
    public void StartButtonLoadsTheGuide()
    {
        Run("click Button");
        Assert.Equal(1, SceneManager.loadedScene);
    }

    [Fact]
    public void BackWithNoPanelOpenLeavesTheGuide()
    {
        Run("click Button", "click backButton");
        Assert.Equal(0, SceneManager.loadedScene);
    }

    [Theory]
    [InlineData("jingdiangaikuang", "gaikuang", true)]
    [InlineData("xianlutuijian", "xianlu", false)]
    [InlineData("jingdianjieshao", "fall", false)]
    public void MenuPanelOpensAndBackClosesIt(string code, string panel, bool narrates)
    {
        // The code reaches MyClick as its single string argument.
        Run("click Button", "ButtonEvent.MyClick " + code);
        GameObject menu = GameObject.Find("GameObject");
        Assert.True(menu.transform.Find(panel).gameObject.activeSelf);
        Assert.Equal(narrates, menu.GetComponent<AudioSource>().isPlaying);

        Run("click backButton");
        Assert.False(menu.transform.Find(panel).gameObject.activeSelf);
        Assert.False(menu.GetComponent<AudioSource>().isPlaying);
        // Both triggers are expected on heb_main, in this order, after one back.
        Assert.Equal(new[] { "EndAnimator", "back" }, Find<Animator>("heb_main").triggers);
        Assert.Equal(1, SceneManager.loadedScene);

        // A second back, with the panel already closed, leaves the guide.
        Run("click backButton");
        Assert.Equal(0, SceneManager.loadedScene);
    }

    [Fact]
    public void RepeatRestartsTheOverviewNarration()
    {
        // "frame 1" plays the narration for one second, so a time of 0 below shows that repeat
        // started it over.
        Run("click Button", "ButtonEvent.MyClick jingdiangaikuang", "frame 1", "ButtonEvent.repeat");
        AudioSource narration = Find<AudioSource>("GameObject");
        Assert.True(narration.isPlaying);
        Assert.Equal(0f, narration.time);
        Assert.NotNull(GameObject.Find("gaikuang"));
    }

    [Theory]
    [InlineData("BX", "冰雪艺术馆", "冰雪艺术馆建于2000年")]
    [InlineData("DXY", "丁香园", "丁香园建于1996年")]
    [InlineData("SGYT", "水阁云天", "从浴日台返回")]
    [InlineData("BXLY", "笨熊乐园", "掩映在枝叶茂密")]
    [InlineData("ELSFQYSZLG", "俄罗斯艺术展馆", "离开核心区域")]
    [InlineData("ELS", "俄式风情园", "哈尔滨作为我国")]
    public void AttractionCodeShowsItsCard(string code, string attraction, string description)
    {
        Run("click Button", "ButtonEvent.JingDianClick " + code);
        Assert.Equal(attraction, Player.clip.name);
        Sprite sprite = Find<Image>("audioImage").sprite;
        Assert.Equal(attraction, sprite.texture.name);
        // The sprite's rect is expected to span the full width of its texture.
        Assert.Equal(sprite.texture.width, sprite.rect.width);
        Assert.Equal(attraction, Find<Text>("audioTextName").text);
        Assert.StartsWith(description, Find<Text>("audioText").text);
    }

    [Fact]
    public void PlayAndPauseSwitchTheButtonsAndTheSound()
    {
        Run("click Button", "ButtonEvent.JingDianClick BX", "audio.play");
        Assert.True(Player.isPlaying);
        Assert.Null(GameObject.Find("play"));
        Assert.NotNull(GameObject.Find("pause"));

        // The first frame advances the playing clip to 1 s. The second frame leaves time at 1,
        // because Advance skips a source that is not playing.
        Run("frame 1", "audio.Pause", "frame 1");
        Assert.False(Player.isPlaying);
        Assert.Equal(1f, Player.time);
        Assert.NotNull(GameObject.Find("play"));
        Assert.Null(GameObject.Find("pause"));
    }

    [Fact]
    public void SliderFollowsTheClipAndResetsNearItsEnd()
    {
        // The two frames give 1.6 s of play in total.
        Run("click Button", "ButtonEvent.JingDianClick BX", "audio.play", "frame 1", "frame 0.6");
        Slider slider = Find<Slider>("Slider (2)");
        Assert.Equal(0.5f, slider.value);

        // A frame of 0 seconds moves no sound on, so only Update in this frame can bring about the
        // stop and reset checked below.
        Run("frame 0");
        Assert.False(Player.isPlaying);
        Assert.Equal(0f, Player.time);
        Assert.Equal(0f, slider.value);
        Assert.NotNull(GameObject.Find("play"));
    }

    [Fact]
    public void DragOnTheSliderSeeks()
    {
        // Half a second of play comes before the drag sets the slider to 0.75 between its two
        // frames; the time is then expected at 1.5.
        Run("click Button", "ButtonEvent.JingDianClick BX", "audio.play", "frame 0.5", "drag Slider (2) 0.75");
        Assert.True(Player.isPlaying);
        Assert.Equal(1.5f, Player.time);
        Assert.NotNull(GameObject.Find("pause"));
    }

    [Fact]
    public void PagesTurnBothWaysAndWrap()
    {
        Run("click Button", "ButtonEvent.JingDianClick BX", "audio.next");
        audio player = Find<audio>("Canvas_player");
        // The starting page is read after the first next, so the test doesn't depend on which page
        // next shows first.
        int page = Array.FindIndex(player.planes, plane => plane.activeSelf);
        foreach (int step in new[] { 1, 1, 1, -1, -1, -1 })
        {
            Run(step > 0 ? "audio.next" : "audio.last");
            // Adding 3 keeps the index from going negative: page 0 with step -1 gives (0 - 1 + 3)
            // % 3 = 2.
            page = (page + step + 3) % 3;
            // Exactly one plane, the expected one, must be active.
            Assert.Equal(new[] { page }, Array.FindAll(new[] { 0, 1, 2 }, index => player.planes[index].activeSelf));
            // Same checks reference identity, so the player must use the clip held in impact[page]
            // itself.
            Assert.Same(player.impact[page], Player.clip);
        }
    }

    [Fact]
    public void BackClosesAndRewindsThePlayer()
    {
        Run("click Button", "ButtonEvent.JingDianClick BX", "audio.play", "frame 1", "audio.back");
        // Back is expected to hide the canvas, so Find no longer sees it.
        Assert.Null(GameObject.Find("Canvas_player"));
        audio player = GameObject.Find("GameObject").GetComponent<ButtonEvent>().Canvas_player.GetComponent<audio>();
        Assert.Equal(0f, player.audiofile.time);
        Assert.Equal(0f, player.processScroll.value);
        Assert.True(player.player.activeSelf);
        Assert.False(player.pause.activeSelf);
    }

    [Fact]
    public void CameraFocusesAtStartAndWhenATouchBegins()
    {
        Run("click Button");
        // Resetting here means only this scene's scripts can set the focus. Their Start runs in
        // the frame at the next line, the first frame after the scene switch.
        CameraDevice.Instance.focusMode = CameraDevice.FocusMode.FOCUS_MODE_NORMAL;
        Run("frame");
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);

        CameraDevice.Instance.focusMode = CameraDevice.FocusMode.FOCUS_MODE_NORMAL;
        // A frame with no touch must leave the focus as it was.
        Run("frame");
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_NORMAL, CameraDevice.Instance.focusMode);
        Run("touch");
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);
    }

    [Theory]
    [InlineData(true, DepthTextureMode.Depth | DepthTextureMode.DepthNormals)]
    [InlineData(false, DepthTextureMode.DepthNormals)]
    public void DepthBufferAddsTheDepthFlagWhenEnabled(bool enable, DepthTextureMode expected)
    {
        Run("click Button");
        // These values are set before the first frame of scene 1, so EnableDepthBuffer sees them
        // in its first Start or Update.
        Find<Camera>("ARCamera").depthTextureMode = DepthTextureMode.DepthNormals;
        Find<Camera>("ARCamera").GetComponent<EnableDepthBuffer>().enable = enable;
        Run("frame");
        Assert.Equal(expected, Find<Camera>("ARCamera").depthTextureMode);
    }

    [Theory]
    [InlineData("ButtonBase", "musicSourse", "eButtonStart", true)]
    [InlineData("ButtonBase1", "musicSourseButton", "eButtonBase", true)]
    [InlineData("ButtonHit", "musicSourseButton", "eButtonHit", false)]
    [InlineData("WaiKuang", "musicSourse", "eButtonStart", false)]
    [InlineData("Food", "musicSourse", "FoodBase", false)]
    [InlineData("WuTai", "musicSourse", "eButtonStart", false)]
    [InlineData("Startfall", "musicSourse", "eStartfall", false)]
    [InlineData("FoodSwitch", "musicSourseButton", "FoodStart", false)]
    public void EachCuePlaysItsClipOnItsSource(string cue, string source, string clip, bool loop)
    {
        Run("click Button");
        // Both sources are set to loop beforehand, so an expected false shows that the cue itself
        // cleared loop.
        Find<AudioSource>("musicSourse").loop = Find<AudioSource>("musicSourseButton").loop = true;
        Run("AudioManager.PlayMusic " + cue);
        AudioSource played = Find<AudioSource>(source);
        Assert.True(played.isPlaying);
        Assert.Equal(clip, played.clip.name);
        Assert.Equal(loop, played.loop);
    }

    [Theory]
    [InlineData("DiLi")]
    [InlineData("WuDao")]
    public void NarrationCuesReplayTheHeldClip(string cue)
    {
        Run("click Button");
        AudioSource source = Find<AudioSource>("musicSourse");
        // Load names the clip after the last part of its path, "FoodBase".
        source.clip = Resources.Load("FoodBase") as AudioClip;
        source.loop = true;
        Run("AudioManager.PlayMusic " + cue);
        Assert.True(source.isPlaying);
        Assert.Equal("FoodBase", source.clip.name);
        Assert.False(source.loop);
    }

    [Fact]
    public void FoodAnimatorSwitchSetsTheNamedTrigger()
    {
        Run("click Button", "AnimatorManager.FoodAnimatorSwitch apple");
        Assert.Equal(new[] { "apple" }, Find<Animator>("foodAnimator").triggers);
    }

    [Fact]
    public void UnknownCodesChangeNothing()
    {
        // None of these codes may change anything. The later back leaves for scene 0, which shows
        // that no panel was opened.
        Run("click Button", "ButtonEvent.MyClick none", "ButtonEvent.JingDianClick none", "AudioManager.PlayMusic none");
        Assert.Empty(Find<Animator>("heb_main").triggers);
        Assert.Null(GameObject.Find("Canvas_player"));
        Assert.False(Find<AudioSource>("musicSourse").isPlaying);
        Assert.False(Find<AudioSource>("musicSourseButton").isPlaying);
        Run("click backButton");
        Assert.Equal(0, SceneManager.loadedScene);
    }
}
