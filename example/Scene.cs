// The scene that the engine would load, built in code for the start and the tests: every object
// the scripts look for, every field set as the scene sets it, then loaded and its first frame run.
// Art and sound are blank placeholders: sprites with a name, clips with a name and a length.
using System;
using System.Collections.Generic;
using System.Linq;
using FenveFen;
using FenveFen.AdsInterop;
using UnityEngine;
using UnityEngine.UI;
using Сircus;

public static class Scene
{
    /// <summary>
    /// Builds every object first and only then loads: Engine.Load wakes the scripts active in the
    /// hierarchy, and the final Frame runs their Start and Update once, so the scene is live before
    /// the first command.
    /// </summary>
    public static void Build()
    {
        // Both resets come first so a second build, as in the tests, starts from an empty scene,
        // cleared prefs and no ad subscribers.
        Engine.Reset();
        AdsInterop.Reset();
        AdEventsListener.Instance = null;
        // The lambda reads AdEventsListener.Instance when an event arrives, not at build time.
        AdEventsListener.OnAdEvent = (network, kind, ready) =>
            Engine.Log($"ad event: {network} {kind} {ready}; any ready: {AdEventsListener.Instance.GetSrcReady(kind)}");

        var camera = Make("Main Camera", null, 0, 0, "MainCamera").AddComponent<Camera>();
        // Make places every object at z 0, so the camera sits 10 units off that plane.
        camera.transform.position = new Vector3(0, 0, -10);

        var sound = Make("Sound manager", null).AddComponent<C_Sound>();
        sound.mh_audioAction = Make("voice", sound.gameObject).AddComponent<AudioSource>();
        sound.mh_audioAction2 = Make("effects", sound.gameObject).AddComponent<AudioSource>();
        sound.mh_audioAction3 = Make("music", sound.gameObject).AddComponent<AudioSource>();
        sound.ml_audioAction2 = Clips("effect", 28, 2f);

        var picker = Make("Languages", null);
        foreach (Languages.Language language in Enum.GetValues(typeof(Languages.Language)))
        {
            // Flags are 3 units apart by enum value: Russian at x -6, English -3, French 0,
            // Portuguese 3, Spanish 6, all at y 1 on layer 8.
            var flag = Make(language.ToString(), picker, -6 + 3 * (int)language, 1, "lang");
            flag.layer = 8;
            flag.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
            flag.AddComponent<SpriteRenderer>().sprite = new Sprite(language.ToString());
            var lang = flag.AddComponent<C_Lang>();
            lang.m_lang = language;
            // Each language gets 15 voice clips of 1.5 s, named like "English voice0".
            lang.ml_action = Clips(language + " voice", 15, 1.5f);
            sound.ml_lang.Add(lang);
        }

        var menu = Make("Menu", null);
        MenuButton("Play", menu, 0, 1, C_Enums.me_ButtonType.Play);
        var names = new[] { "Sound", "Like", "MoreGames", "Buy", "Lang", "Exit", "Studio" };
        var types = new[] { C_Enums.me_ButtonType.SoundOn, C_Enums.me_ButtonType.Like, C_Enums.me_ButtonType.MoreGame,
            C_Enums.me_ButtonType.Buy, C_Enums.me_ButtonType.Lang, C_Enums.me_ButtonType.Exit, C_Enums.me_ButtonType.OBTAVEL };
        // The two arrays pair by index and must stay the same length: the seven buttons land at x
        // -6, -4 and on to 6, along y -3.
        for (int i = 0; i < names.Length; i++) MenuButton(names[i], menu, -6 + 2 * i, -3, types[i]);
        // Find returns the first object named Lang; the flags are named after the languages, so
        // this is the menu button.
        sound.languageButtonImage = Engine.Find("Lang").AddComponent<Image>();
        var promo = Make("Promo box", menu, 0, 3.5f);
        var quit = Make("Quit dialog", null);
        // Inactive from the start, so Engine.Load leaves the QuitMenu added to it later unwoken
        // until the dialog is activated.
        quit.SetActive(false);

        var game = Make("Game UI", null, 1, -1);
        var locing = Button("Back", game, 0, 0, C_Enums.me_ButtonType.Back).AddComponent<LocingElementOnScrean>();
        // SetField reaches private serialized fields; "left" and "top" are parsed by name when
        // those fields are enums.
        Engine.SetField(locing, "mainCamera", camera);
        Engine.SetField(locing, "locX", true);
        Engine.SetField(locing, "locY", true);
        Engine.SetField(locing, "positionX", "left");
        Engine.SetField(locing, "positionY", "top");

        var scene1 = Make("Scene1", null);
        scene1.AddComponent<C_Game1>().m_MainCamera = camera;
        // Scene 1's Enter carries the buttons tag and a 3D collider, which is what C_Game1's ray
        // tests.
        Tappable("Enter", scene1, 0, 0, "buttons");

        var scene2 = Make("Scene2", null);
        scene2.AddComponent<C_Game2>().m_MainCamera = camera;
        // The act buttons stand 4 units apart, x -6 to 6, and carry the types Game3 to Game6 that
        // C_Game2 hands to the controller.
        Button("Strongman", scene2, -6, 0, C_Enums.me_ButtonType.Game3);
        Button("Juggling", scene2, -2, 0, C_Enums.me_ButtonType.Game4);
        Button("Dressup", scene2, 2, 0, C_Enums.me_ButtonType.Game5);
        Button("Clown", scene2, 6, 0, C_Enums.me_ButtonType.Game6);

        var scene3 = Make("Scene3", null);
        var game3 = scene3.AddComponent<C_Game3>();
        game3.m_MainCamera = camera;
        game3.mc_dog = Character("Dog", scene3, 0, -1);
        game3.ml_animArena.Add(Make("Strongman audience", scene3, 0, 4).AddComponent<Animator>());
        // Only the weight gets an m_liftObj, an object at (0,1); the Boy and Girl are set without
        // one.
        var weight = StrongmanProp(game3, "Weight", -6, C_Enums.me_itemType.Item);
        weight.m_liftObj = Make("Lifted weight", scene3, 0, 1).transform;
        StrongmanProp(game3, "Boy", 4, C_Enums.me_itemType.Pers);
        StrongmanProp(game3, "Girl", 6, C_Enums.me_itemType.Pers2);

        var scene4 = Make("Scene4", null);
        var game4 = scene4.AddComponent<C_Game4>();
        game4.m_MainCamera = camera;
        game4.mc_slon = Character("Elephant", scene4, 0, -3);
        game4.ml_poins.Add(Make("Left throw point", scene4, -5, 3).transform);
        game4.ml_poins.Add(Make("Right throw point", scene4, 5, 3).transform);
        // The caught balls sit at x -1, 0 and 1 on y 1, with their falling copies below at y -1.
        game4.mc_blueBall = Thrown(game4, "Blue ball", C_Enums.me_itemJungler.Ball, -1);
        game4.mc_greenBall = Thrown(game4, "Green ball", C_Enums.me_itemJungler.Ball, 0);
        game4.mc_redBall = Thrown(game4, "Red ball", C_Enums.me_itemJungler.Ball, 1);
        // The bottle is an Item, so it gets no caught or falling copy, only a place in ml_items.
        Thrown(game4, "Bottle", C_Enums.me_itemJungler.Item, 0);
        game4.mh_wrongAns = Make("Tap marker", scene4);
        game4.mh_wrongAns.SetActive(false);
        game4.ml_ballsJungl.Add(Make("Juggling balls", scene4, 0, 2));
        game4.ml_animArena.Add(Make("Juggling audience", scene4, 0, 4).AddComponent<Animator>());

        var scene5 = Make("Scene5", null);
        var game5 = scene5.AddComponent<C_Game5>();
        game5.m_MainCamera = camera;
        var photoCamera = Make("Photo camera", scene5);
        // The photo camera copies the main camera's position, z -10.
        photoCamera.transform.position = camera.transform.position;
        photoCamera.AddComponent<Animator>();
        game5.m_MainCamera2 = photoCamera.AddComponent<Camera>();
        game5.mh_StartScene = Make("Pick", scene5);
        game5.mh_DressScene = Make("Dressing", scene5);
        // Each outfit pairs a pick button (Princess at x -3, Pirate at 3) with a dressed figure at
        // (-4,0) under the dressing group; C_Pers links the two.
        foreach (var (name, x) in new[] { ("Princess", -3f), ("Pirate", 3f) })
        {
            var dressed = Make("Dressed " + name.ToLower(), game5.mh_DressScene, -4, 0);
            game5.ml_pers.Add(dressed);
            Tappable(name, game5.mh_StartScene, x, 0, "buttonPers").AddComponent<C_Pers>().m_dressPers = dressed;
        }
        foreach (var (name, y) in new[] { ("Hat", 2f), ("Scarf", -1f) })
        {
            // Clothes stand at x 3, the hat at y 2 and the scarf at y -1, each registered in
            // ml_item.
            var cloth = Tappable(name, game5.mh_DressScene, 3, y, "item");
            cloth.AddComponent<SpriteRenderer>().sprite = new Sprite(name.ToLower());
            game5.ml_item.Add(cloth.AddComponent<C_Item>());
        }
        Tappable("Photo", game5.mh_DressScene, 6, -4, "foto");
        game5.mh_ramka = Make("Photo frame", scene5);

        var scene6 = Make("Scene6", null);
        var game6 = scene6.AddComponent<C_Game6>();
        game6.m_MainCamera = camera;
        game6.mc_pedro = Character("Pedro", scene6, 0, -1);
        // The last argument becomes m_Audio: 2 for the umbrella, 3 for the hoop.
        ClownProp(game6, "Umbrella", -5, C_Enums.me_itemClown.umbrella, 2);
        ClownProp(game6, "Hoop", 5, C_Enums.me_itemClown.hoop, 3);

        // The controller is wired to every group it switches between: the six scenes, the menu,
        // the language picker and the game UI.
        var controller = Make("Game", null).AddComponent<C_Menu>();
        controller.mh_Game = game;
        controller.mh_Game1 = scene1;
        controller.mh_Game2 = scene2;
        controller.mh_Game3 = scene3;
        controller.mh_Game4 = scene4;
        controller.mh_Game5 = scene5;
        controller.mh_Game6 = scene6;
        controller.mh_menu = menu;
        controller.mh_lang = picker;
        controller.PromoUIBox = promo;
        controller.m_MainCamera = camera;
        controller.quitMenu = quit.AddComponent<QuitMenu>();

        Make("Ads listener", null).AddComponent<AdEventsListener>();
        var music = Make("Background music", null);
        var audio = music.AddComponent<AudioController>();
        audio.source = music.AddComponent<AudioSource>();
        // The background clip is looked up by its name, GameBackground, and lasts 60 s.
        audio.clips.Add(new AudioClip("GameBackground", 60));
        music.AddComponent<MainMenuController>();
        Make("Splash", null).AddComponent<CloseLoadedScene>();
        foreach (var name in new[] { "Backdrop", "Curtain" })
        {
            var layer = Make(name, null);
            layer.AddComponent<SpriteRenderer>().sprite = new Sprite(name.ToLower());
            layer.AddComponent<IncreaseSortingOrder>();
        }

        Engine.Load();
        // One frame: Start and Update of everything woken, then the Input flags are cleared.
        Engine.Frame();
    }

    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, string tag = "Untagged")
    {
        // The tag defaults to Untagged, and every object lies on z 0.
        var made = new GameObject(name) { tag = tag };
        // A null parent leaves the object at the root.
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    static List<AudioClip> Clips(string name, int count, float length)
    {
        // Clip names are the name plus an index from 0: Clips("effect", 28, 2f) gives effect0 to
        // effect27.
        return Enumerable.Range(0, count).Select(i => new AudioClip(name + i, length)).ToList();
    }

    /// <summary>Tappable in scenes 1 to 6: a 3D box collider.</summary>
    static GameObject Tappable(string name, GameObject parent, float x, float y, string tag)
    {
        var made = Make(name, parent, x, y, tag);
        made.AddComponent<BoxCollider>();
        return made;
    }

    static GameObject Button(string name, GameObject parent, float x, float y, C_Enums.me_ButtonType type)
    {
        // The buttons tag plus C_Buttons is what C_Game2 reads on a hit to learn the button type.
        var made = Tappable(name, parent, x, y, "buttons");
        made.AddComponent<C_Buttons>().m_buttonType = type;
        return made;
    }

    /// <summary>The menu's buttons are found by a 2D ray on the UI layer.</summary>
    static void MenuButton(string name, GameObject menu, float x, float y, C_Enums.me_ButtonType type)
    {
        var made = Make(name, menu, x, y, "buttons");
        // Layer 5 and a 1.5-unit square 2D collider, with no 3D collider, so the scenes'
        // Physics.Raycast never hits a menu button.
        made.layer = 5;
        made.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
        made.AddComponent<C_Buttons>().m_buttonType = type;
    }

    static C_Pers Character(string name, GameObject parent, float x, float y)
    {
        var made = Make(name, parent, x, y);
        made.AddComponent<Animator>();
        return made.AddComponent<C_Pers>();
    }

    static C_ItemStrongMan StrongmanProp(C_Game3 game3, string name, float x, C_Enums.me_itemType type)
    {
        // Props stand on y -3 and join ml_items, so C_Game3.f_Init resets each one on entering.
        var prop = Tappable(name, game3.gameObject, x, -3, "item").AddComponent<C_ItemStrongMan>();
        prop.m_itemType = type;
        game3.ml_items.Add(prop);
        return prop;
    }

    /// <summary>A ball has a caught ball at x among ml_balls and a falling ball.</summary>
    static C_ItemJungler Thrown(C_Game4 game4, string name, C_Enums.me_itemJungler type, float x)
    {
        // Every thrown item starts at (-5,3), the left throw point.
        var item = Tappable(name, game4.gameObject, -5, 3, "item").AddComponent<C_ItemJungler>();
        item.m_typeItem = type;
        if (type == C_Enums.me_itemJungler.Ball)
        {
            item.m_ball = Make("Caught " + name.ToLower(), game4.gameObject, x, 1);
            game4.ml_balls.Add(item.m_ball);
            item.m_ballFall = Make("Falling " + name.ToLower(), game4.gameObject, x, -1);
            item.m_ballFall.SetActive(false);
        }
        game4.ml_items.Add(item);
        return item;
    }

    static void ClownProp(C_Game6 game6, string name, float x, C_Enums.me_itemClown trick, int clip)
    {
        // Clown props stand on y -3; each trick object sits at (0,1), and the prop joins
        // ml_itemClown.
        var prop = Tappable(name, game6.gameObject, x, -3, "item").AddComponent<C_ItemClown>();
        prop.m_liftObj = Make(name + " trick", game6.gameObject, 0, 1).transform;
        prop.m_item = trick;
        prop.m_Audio = clip;
        game6.ml_itemClown.Add(prop);
    }
}
