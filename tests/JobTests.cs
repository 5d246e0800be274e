// One short test for each job of the game, driven as a user drives the start: taps, drags, waits.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FenveFen;
using UnityEngine;
using UnityEngine.UI;
using Сircus;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test acts through Do, which passes text commands to Player, and then reads the result from
/// active objects, animator bools, clip names, the location in C_Menu and the lines in
/// Engine.lines. xUnit makes a new instance per test, so the constructor's Scene.Build runs before
/// each one. Parallel runs are off for the assembly because that state is static and shared. The
/// helpers are internal and static so that RuleTests can import them.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        Scene.Build();
    }

    internal static void Do(params string[] commands)
    {
        // Commands run in the order given, so Do("wait 6", "click Back") taps Back only after the
        // six seconds.
        foreach (var command in commands) Player.Do(command);
    }

    internal static GameObject Find(string name) => Engine.Find(name);

    /// <summary>
    /// The text must end a logged line and follow a space, so Said("ffect14") misses a line ending
    /// in "effect14".
    /// </summary>
    internal static bool Said(string text) => Engine.lines.Any(line => line.EndsWith(" " + text));

    /// <summary>
    /// Find gives null for a removed object, as Job13 asserts, so Bool on such a name throws rather
    /// than returning false.
    /// </summary>
    internal static bool Bool(string name, string parameter) => Find(name).GetComponent<Animator>().GetBool(parameter);

    internal static C_Enums.me_typeLocation Location => C_Menu.m_typeLocation;

    /// <summary>
    /// The target has z 0, so an object off the z 0 plane fails even at the right x and y.
    /// </summary>
    static void AssertAt(string name, float x, float y) => Assert.True(Vector3.Distance(new Vector3(x, y), Find(name).transform.position) < 0.001f);

    [Fact]
    public void Job01_MenuOpensInDeviceLanguageWithLoopingMusic()
    {
        var culture = CultureInfo.CurrentCulture;
        // fr-FR is a specific culture, so the stub's systemLanguage takes its parent fr, whose
        // English name "French" parses to SystemLanguage.French, and this rebuild is the one the
        // asserts below read.
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        try
        {
            Scene.Build();
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        Assert.All(new[] { "Game UI", "Scene1", "Scene2", "Scene3", "Scene4", "Scene5", "Scene6", "Languages" }, name => Assert.False(Find(name).activeSelf));
        Assert.True(Find("Menu").activeSelf);
        Assert.Equal(C_Enums.me_typeLocation.Menu, Location);
        Assert.Equal(Languages.Language.French, Languages.GetLanguage());
        Assert.Equal("French", Find("Lang").GetComponent<Image>().sprite.name);
        // mh_audioAction3 carries the menu music and also effects such as effect14 and effect24,
        // so its clip name shows the last thing asked of it.
        var music = C_Sound.instance.mh_audioAction3;
        Assert.Equal("effect27", music.clip.name);
        Assert.True(music.isPlaying && music.loop);
        Assert.True(Said("analytics: screen main"));
    }

    [Fact]
    public void Job02_MenuButtons()
    {
        var music = C_Sound.instance.mh_audioAction3;
        Do("click Sound");
        Assert.False(music.isPlaying);
        Do("click Sound");
        Assert.True(music.isPlaying);
        // Each of these four buttons opens a link, which the stub's OpenURL logs as "opens " plus
        // the address, and the asserts look for one line per button.
        Do("click Like", "click MoreGames", "click Buy", "click Studio");
        Assert.True(Said("opens market://details?id=com.examplestudio.Circus"));
        Assert.True(Said("opens market://search?q=pub:%22Example+Studio%22"));
        Assert.True(Said("opens market://details?id=com.examplestudio.CircusPRO"));
        Assert.True(Said("opens http://developer.example"));
        Do("click Exit");
        Assert.True(Find("Quit dialog").activeSelf);

        Do("click Play");
        Assert.Equal(C_Enums.me_typeLocation.Game1, Location);
        Assert.True(Find("Scene1").activeSelf && Find("Game UI").activeSelf);
        Assert.False(Find("Menu").activeSelf);
        Assert.False(music.isPlaying);
        Assert.True(Said("ad: banner hidden (True)") && Said("analytics: screen Scene1"));
    }

    [Fact]
    public void Job03_LanguagePicker()
    {
        Do("click Lang");
        Assert.Equal(C_Enums.me_typeLocation.Lang, Location);
        Assert.True(Find("Languages").activeSelf);
        Assert.False(Find("Promo box").activeSelf);
        Assert.True(Said("ad: banner hidden (True)"));

        // Picking a language closes the picker, returns to the menu and swaps the flag sprite.
        // Voice clips follow the language, as the voice4 name after Play shows.
        Do("click Spanish");
        Assert.Equal(C_Enums.me_typeLocation.Menu, Location);
        Assert.False(Find("Languages").activeSelf);
        Assert.True(Find("Promo box").activeSelf);
        Assert.Equal(Languages.Language.Spanish, Languages.GetLanguage());
        Assert.Equal("Spanish", Find("Lang").GetComponent<Image>().sprite.name);
        Do("click Play");
        Assert.Equal("Spanish voice4", C_Sound.instance.mh_audioAction.clip.name);
    }

    [Fact]
    public void Job04_OpeningSceneLeadsToTheArena()
    {
        // A click given as two numbers rather than an object name leaves the opening scene in
        // place, and only Enter moves on to Game2.
        Do("click Play", "click 4 3");
        Assert.Equal(C_Enums.me_typeLocation.Game1, Location);
        Do("click Enter");
        Assert.Equal(C_Enums.me_typeLocation.Game2, Location);
        Assert.True(Find("Scene2").activeSelf);
        Assert.False(Find("Scene1").activeSelf);
        Assert.True(Said("ad: banner shown (False)") && Said("ad: banner at Bottom_Left, Standard_banner_320x50"));
        Assert.True(Said("analytics: screen Scene2"));
    }

    [Fact]
    public void Job05_ArenaOpensTheActsAndBackReturns()
    {
        Do("click Play", "click Enter");
        var acts = new[] { ("Strongman", "Scene3", C_Enums.me_typeLocation.Game3), ("Juggling", "Scene4", C_Enums.me_typeLocation.Game4),
            ("Dressup", "Scene5", C_Enums.me_typeLocation.Game5), ("Clown", "Scene6", C_Enums.me_typeLocation.Game6) };
        foreach (var (act, scene, location) in acts)
        {
            Do("click " + act);
            Assert.Equal(location, Location);
            Assert.True(Find(scene).activeSelf);
            Assert.False(Find("Scene2").activeSelf);
            // Six seconds lets the act's opening pass, and the switch back to the arena lands
            // between 0.4 and 0.5 seconds after Back.
            Do("wait 6", "click Back", "wait 0.4");
            Assert.Equal(location, Location);
            Do("wait 0.1");
            Assert.Equal(C_Enums.me_typeLocation.Game2, Location);
            Assert.True(Find("Scene2").activeSelf);
            Assert.False(Find(scene).activeSelf);
        }
        // Back from the dress-up's picking leaves without an ad.
        Assert.Equal(3, Engine.lines.Count(line => line.EndsWith("ad: full-screen ad asked (False, False)")));

        Do("click Back", "wait 0.5");
        Assert.Equal(C_Enums.me_typeLocation.Menu, Location);
        Assert.True(Find("Menu").activeSelf);
        Assert.False(Find("Game UI").activeSelf || Find("Scene2").activeSelf);
    }

    [Fact]
    public void Job06_StrongmanLiftsEachProp()
    {
        // Tapping the weight starts the dog's lift, the audience's bravo and effect14, and swaps
        // the weight for its lifted copy.
        Do("click Play", "click Enter", "click Strongman", "click Weight");
        Assert.True(Bool("Dog", "lifting_item") && Bool("Strongman audience", "bravo"));
        Assert.Equal("effect14", C_Sound.instance.mh_audioAction3.clip.name);
        Assert.False(Find("Weight").activeSelf);
        Assert.True(Find("Lifted weight").activeSelf);
        // A prop tapped during the lift is ignored, so the boy stays and lifting_pers stays off
        // until five seconds have passed.
        Do("click Boy");
        Assert.False(Bool("Dog", "lifting_pers"));
        Assert.True(Find("Boy").activeSelf);

        Do("wait 5", "click Boy");
        Assert.True(Bool("Dog", "lifting_pers"));
        Do("wait 5", "click Girl");
        Assert.True(Bool("Dog", "lifting_pers2"));
        Assert.False(Find("Girl").activeSelf);

        Do("wait 5", "click Back", "wait 0.5", "click Strongman");
        Assert.True(Find("Weight").activeSelf && Find("Boy").activeSelf && Find("Girl").activeSelf);
        Assert.False(Find("Lifted weight").activeSelf);
    }

    [Fact]
    public void Job07_ElephantJugglesTheBallsCaughtInTurn()
    {
        Do("click Play", "click Enter", "click Juggling");
        var caught = new List<string>();
        bool tapped = false;
        // Polls every 0.1 seconds, up to 600 times or 60 seconds, until the juggled balls appear.
        // Caught balls are recorded in the order they first show, and the bottle is tapped
        // whenever it is visible.
        for (int i = 0; i < 600 && !Find("Juggling balls").activeSelf; i++)
        {
            Do("wait 0.1");
            caught.AddRange(new[] { "Caught blue ball", "Caught green ball", "Caught red ball" }.Where(b => Find(b).activeSelf && !caught.Contains(b)));
            if (Find("Bottle").activeSelf)
            {
                Do("click Bottle");
                Assert.False(Find("Bottle").activeSelf);
                tapped = true;
            }
        }
        Assert.True(tapped);
        Assert.Equal(new[] { "Caught blue ball", "Caught green ball", "Caught red ball" }, caught);
        Assert.True(Find("Juggling balls").activeSelf);
        Assert.True(Bool("Juggling audience", "bravo") && Bool("Elephant", "isEnd"));
        Assert.False(Said("Elephant: lose on"));
    }

    [Fact]
    public void Job08_DressUpAndPhoto()
    {
        Do("click Play", "click Enter", "click Dressup", "wait 5", "click Princess");
        Assert.True(Find("Dressing").activeSelf && Find("Dressed princess").activeSelf);
        Assert.False(Find("Pick").activeSelf || Find("Dressed pirate").activeSelf);

        // Pressing the hat and moving makes it follow the pointer. After release the hat stays at
        // (-1, 1) while the pointer goes on to (2, 2).
        Do("press Hat", "move 0 0");
        AssertAt("Hat", 0, 0);
        Do("move -1 1", "release", "move 2 2");
        AssertAt("Hat", -1, 1);

        Do("click Photo", "wait 1.6");
        Assert.True(Find("Photo frame").activeSelf);
        Assert.True(Said("Photo camera: zoom_foto on"));
        Do("wait 4");
        Assert.False(Find("Photo frame").activeSelf);
        // Once the photo is over, the hat sits at (3, 2), four right and one up from where it was
        // let go.
        AssertAt("Hat", 3, 2);

        Do("wait 1", "click Back", "wait 0.5");
        Assert.True(Find("Pick").activeSelf);
        Assert.Equal(C_Enums.me_typeLocation.Game5, Location);
        Do("wait 5", "click Back", "wait 0.5");
        Assert.Equal(C_Enums.me_typeLocation.Game2, Location);
    }

    [Fact]
    public void Job09_ClownPlaysOneTrickAtATime()
    {
        // An umbrella tapped right away stays put. After five seconds the tap starts the umbrella
        // trick, and the hoop, tapped during it, does nothing.
        Do("click Play", "click Enter", "click Clown", "click Umbrella");
        Assert.True(Find("Umbrella").activeSelf);
        Do("wait 5", "click Umbrella", "click Hoop");
        Assert.False(Find("Umbrella").activeSelf);
        Assert.True(Find("Umbrella trick").activeSelf && Bool("Pedro", "umbrella"));
        Assert.True(Find("Hoop").activeSelf);
        Assert.False(Find("Hoop trick").activeSelf || Bool("Pedro", "hoop"));

        Do("wait 2");
        Assert.False(Find("Umbrella trick").activeSelf || Bool("Pedro", "umbrella") || Find("Umbrella").activeSelf);
        Do("wait 0.3");
        Assert.True(Find("Umbrella").activeSelf);
    }

    [Fact]
    public void Job10_SoundQueueAndSoundOff()
    {
        Do("click Sound");
        // Clearing the log makes the Said checks below see only what follows. With sound off, Like
        // plays no effect24 and the shared source stays silent.
        Engine.lines.Clear();
        Do("click Like");
        Assert.False(Said("effects plays effect24"));
        Assert.False(C_Sound.instance.mh_audioAction3.isPlaying);
        Do("click Sound", "click Like");
        Assert.True(Said("effects plays effect24"));

        Do("click Play", "click Enter", "click Strongman");
        var voice = C_Sound.instance.mh_audioAction;
        Assert.Equal("English voice4", voice.clip.name);
        // Voice clips queue: voice4 plays on entering the strongman act, and voice5 has taken over
        // 1.5 seconds later.
        Do("wait 1.5");
        Assert.Equal("English voice5", voice.clip.name);
        Assert.Equal("effect0", C_Sound.instance.mh_audioAction2.clip.name);
        Assert.Equal("effect4", C_Sound.instance.mh_audioAction3.clip.name);
    }

    [Fact]
    public void Job11_AdReadinessKeepsEachNetworksLatestReport()
    {
        var ads = AdEventsListener.Instance;
        Assert.False(ads.GetSrcReady(AdEventsListener.EventSource.Rewarded));
        // Each network counts only by its latest report, and a source is ready when any network's
        // latest is true, so North true and South false make the banner ready.
        Do("ad North banner true", "ad South banner false");
        Assert.True(ads.GetSrcReady(AdEventsListener.EventSource.Banner));
        Assert.False(ads.GetSrcReady(AdEventsListener.EventSource.Interstitial));
        Do("ad North banner false");
        Assert.False(ads.GetSrcReady(AdEventsListener.EventSource.Banner));
        Assert.Equal(new[] { "North", "South" }, ads.GetAdReady(AdEventsListener.EventSource.Banner).Keys);
        Assert.Equal(3, Engine.lines.Count(line => line.Contains("ad event: ")));
        Assert.True(Said("ad event: North Banner False; any ready: False"));
    }

    [Fact]
    public void Job12_BackgroundMusicPlaysByName()
    {
        var source = Find("Background music").GetComponent<AudioSource>();
        Assert.Equal("GameBackground", source.clip.name);
        Assert.True(source.isPlaying && source.loop);
    }

    [Fact]
    public void Job13_SplashRemovesItselfAfterTwoSeconds()
    {
        Do("wait 1.9");
        Assert.NotNull(Find("Splash"));
        Do("wait 0.1");
        Assert.Null(Find("Splash"));
    }

    [Fact]
    public void Job14_LaterInstanceDrawsThousandOrdersHigher()
    {
        int first = Find("Backdrop").GetComponent<Renderer>().sortingOrder;
        Assert.Equal(first + 1000, Find("Curtain").GetComponent<Renderer>().sortingOrder);
        Assert.NotEqual(0, first);
    }

    [Fact]
    public void Job15_BackSitsAtTheTopLeftCorner()
    {
        // -5 × 1280 / 720 ≈ -8.89 is minus the stub camera's half width, which is orthographicSize
        // 5 scaled by the 1280 by 720 screen, and 5 is its half height.
        AssertAt("Back", -5f * 1280 / 720, 5);
    }
}
