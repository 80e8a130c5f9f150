// The two scenes, built in code in place of the engine's scene files, with placeholder art: every
// object, name, tag, child order and inspector value that the game's scripts look up.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Program
{
    /// <summary>
    /// Same order as the team array in ScrollSnapRect. A team's index here is the number saved
    /// under Team1, Team2 and TourTeam2 to TourTeam4, and that script builds its prefab name from
    /// the same index.
    /// </summary>
    static readonly string[] Teams = { "RLD", "FNC", "GSK", "BLN", "BTS", "PRM", "BYH", "MED", "CEA", "ANL" };
    /// <summary>
    /// Filled by Screen and emptied at the start of each scene build, because these static lists
    /// outlive a scene load.
    /// </summary>
    static readonly List<GameObject> screens = new List<GameObject>();
    /// <summary>
    /// Keyed by name, so a later UiButton with the same name replaces the earlier one. The target's
    /// activity gates presses, and either action may be null.
    /// </summary>
    static readonly Dictionary<string, (GameObject target, Action down, Action up)> buttons = new Dictionary<string, (GameObject, Action, Action)>();

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        // The parent is attached first, so the x, y, z written next are local to that parent.
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static GameObject Screen(string name, bool active = false)
    {
        var screen = Obj(name);
        // Screens start hidden unless asked otherwise and are recorded so that Program can list
        // the active ones.
        screen.SetActive(active);
        screens.Add(screen);
        return screen;
    }

    // World buttons: found by the scripts' raycast and compared by name; the pointer over one scales it.
    static void Buttons(GameObject screen, params string[] names)
    {
        foreach (var name in names) Button(name, screen);
    }

    static GameObject Button(string name, GameObject parent)
    {
        var button = Obj(name, parent);
        button.AddComponent<BoxCollider>();
        button.AddComponent<OnMouse>();
        return button;
    }

    // UI buttons: the calls the scene wires to pressing and releasing them.
    static void UiButton(string name, GameObject parent, Action down, Action up) => buttons[name] = (Obj(name, parent), down, up);

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The tag is set to the object's own name, so scripts can tell these triggers apart by tag.
    /// Each one has no parent, so its position is in world space.
    /// </summary>
    static BoxCollider Trigger(string name, float x, float y, float z, Vector3 size)
    {
        var o = Obj(name, null, x, y, z);
        o.tag = name;
        var collider = o.AddComponent<BoxCollider>();
        collider.size = size;
        collider.isTrigger = true;
        return collider;
    }

    static GameObject MainCamera()
    {
        var camera = Obj("Main Camera", null, 0, 12, -18);
        // Tagged MainCamera and placed at (0, 12, -18), the same height and depth as every camera
        // point.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    static Transform[] CameraPoints(int count) =>
        Enumerable.Range(0, count).Select(i =>
        {
            // Point i sits i units along x at the camera's height and depth, pitched 30 degrees
            // about x. With count 21, the points run from x 0 to x 20.
            var point = Obj("CameraPoint" + i, null, i, 12, -18).transform;
            point.rotation = Quaternion.Euler(30, 0, 0);
            return point;
        }).ToArray();

    static void BuildMenu()
    {
        // The static lists still hold the previous scene's entries, so they are cleared before any
        // Screen or UiButton call adds new ones.
        screens.Clear();
        buttons.Clear();
        var menu = Obj("MenuControl").AddComponent<MenuControl>();
        menu.MainCamera = MainCamera();
        menu.CameraPoints = CameraPoints(21);
        menu.DalmezaEntertainmentMenu = Screen("Intro1");
        menu.PureSoccerMenu = Screen("Intro2");
        menu.LanguageSelect = Screen("LanguageSelect");
        Buttons(menu.LanguageSelect, "English", "Turkce");
        menu.MainMenu = Screen("MainMenu");
        Buttons(menu.MainMenu, "Exhibition Match", "Tournament", "Stats", "Settings", "Facebook", "Twitter");
        menu.SettingsMenu = Screen("SettingsMenu");
        Buttons(menu.SettingsMenu, "Sound", "Credits", "SettingsBack");
        // MatchTimeSettings is a child of SettingsMenu, so it and its five buttons Mt1 to Mt5 are
        // hidden and shown with that screen.
        var times = Obj("MatchTimeSettings", menu.SettingsMenu).AddComponent<MatchTimeSettings>();
        times.Mt1 = Button("Mt1", times.gameObject);
        times.Mt2 = Button("Mt2", times.gameObject);
        times.Mt3 = Button("Mt3", times.gameObject);
        times.Mt4 = Button("Mt4", times.gameObject);
        times.Mt5 = Button("Mt5", times.gameObject);
        menu.CreditsMenu = Screen("CreditsMenu");
        Buttons(menu.CreditsMenu, "CreditsBack");
        menu.ExhibitionMenu = Screen("ExhibitionMenu");
        // Both carousels sit under ExhibitionMenu. Their ScrollRect position, set by the swipe
        // command, is what ScrollSnapRect reads as the team page.
        menu.Team1 = Carousel("Team1", menu.ExhibitionMenu);
        menu.Team2 = Carousel("Team2", menu.ExhibitionMenu);
        Buttons(menu.ExhibitionMenu, "ExNext", "ExBack");
        menu.StadiumSelectMenu = Screen("StadiumSelectMenu");
        var stadiums = Obj("StadiumSelect", menu.StadiumSelectMenu);
        stadiums.AddComponent<StadiumSelect>();
        // StadiumPage1 to StadiumPage3 are the only children of StadiumSelect, so its pages 0 to 2
        // map to these labels in order.
        for (int i = 1; i <= 3; i++) Label("StadiumPage" + i, stadiums, "Stadium" + i);
        // These buttons hang on the screen, not under StadiumSelect, so they do not count as
        // stadium pages.
        Buttons(menu.StadiumSelectMenu, "StadiumPrev", "StadiumNext", "MatchStart", "MatchBack");
        menu.TournamentMenu = Screen("TournamentMenu");
        menu.TourTeam1 = Carousel("TourTeam1", menu.TournamentMenu);
        // ExBack also exists on ExhibitionMenu and StatsMenu. Named resolves such a name to
        // whichever copy is currently active.
        Buttons(menu.TournamentMenu, "TourNext", "ExBack");
        menu.TournamentStartMenu = Screen("TournamentStartMenu");
        Buttons(menu.TournamentStartMenu, "TournamentStart", "TournamentBack");
        menu.TournamentNextMenu = Screen("TournamentNextMenu");
        menu.TourText1 = Label("TourText1", menu.TournamentNextMenu);
        menu.TourText2 = Label("TourText2", menu.TournamentNextMenu);
        // A second TournamentStart button, separate from the one on TournamentStartMenu.
        Buttons(menu.TournamentNextMenu, "TournamentStart");
        menu.StatsMenu = Screen("StatsMenu");
        var stats = Obj("StatsText", menu.StatsMenu).AddComponent<StatsText>();
        stats.MatchPlayed = Label("MatchPlayed", stats.gameObject);
        stats.TotalGoalsFor = Label("TotalGoalsFor", stats.gameObject);
        stats.TotalGoalsAgainst = Label("TotalGoalsAgainst", stats.gameObject);
        Buttons(menu.StatsMenu, "ExBack");

        var language = Obj("LanguageObjectSelect").AddComponent<LanguageObjectSelect>();
        language.EN = Label("EN", language.gameObject, "EN").gameObject;
        language.TR = Label("TR", language.gameObject, "TR").gameObject;
        // Both language labels start inactive.
        language.EN.SetActive(false);
        language.TR.SetActive(false);
        var music = Obj("MusicControl");
        // The AudioSource is added before MusicControl, so it is already on the object when
        // MusicControl is attached.
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicControl>();
        var karakter = Obj("Karakter");
        var sec = karakter.AddComponent<KarakterSec>();
        // ha is set to the KarakterSec component's own object.
        sec.ha = karakter;
        // This button has no parent, so its target stays active and it can always be pressed. Only
        // its release does anything, calling hasan.
        UiButton("KarakterSec", null, null, sec.hasan);
    }

    static GameObject Carousel(string name, GameObject screen)
    {
        var carousel = Obj(name, screen);
        carousel.AddComponent<ScrollRect>();
        carousel.AddComponent<ScrollSnapRect>();
        return carousel;
    }

    // The pitch runs along x: Team1's goal (GoalBox1, where Team2 scores) at +x, Team2's at -x.
    static void BuildMatch()
    {
        screens.Clear();
        buttons.Clear();
        var control = Obj("GameControl").AddComponent<GameControl>();
        control.MainCamera = MainCamera();
        control.CameraPoints = CameraPoints(7);
        control.CrowdSound = new AudioClip("Crowd");
        // The scoreboard screen is the only match screen that starts shown. Pause, end and
        // tournament screens start hidden.
        control.ScoreboardTextMenu = Screen("ScoreboardTextMenu", true);
        control.Team1Name = Label("Team1Name", control.ScoreboardTextMenu);
        control.Team1ScoreText = Label("Team1Score", control.ScoreboardTextMenu);
        control.Team2ScoreText = Label("Team2Score", control.ScoreboardTextMenu);
        control.Team2Name = Label("Team2Name", control.ScoreboardTextMenu);
        control.Timer = Label("Timer", control.ScoreboardTextMenu);
        control.PauseMenu = Screen("PauseMenu");
        // RestartButton and HomeButton are repeated on later screens, and the click command picks
        // the active copy.
        Buttons(control.PauseMenu, "ResumeButton", "RestartButton", "HomeButton");
        control.EndMenu = Screen("EndMenu");
        Buttons(control.EndMenu, "RestartButton", "HomeButton");
        // Quit can be pressed only while EndMenu is shown. Its release calls Restart.
        UiButton("Quit", control.EndMenu, null, control.Restart);
        control.TourWinMenu = Screen("TourWinMenu");
        Buttons(control.TourWinMenu, "NextTourButton", "HomeButton");
        control.TourLoseMenu = Screen("TourLoseMenu");
        Buttons(control.TourLoseMenu, "HomeButton");
        control.TourCupWinMenu = Screen("TourCupWinMenu");
        Buttons(control.TourCupWinMenu, "HomeButton");
        // Pause has no parent, so it works on any screen. Its release calls Durdur.
        UiButton("Pause", null, null, control.Durdur);

        // Player1's children: 0 the ball marker in front, 1 the aim marker, 2 a third marker.
        var player1 = Obj("Player1", null, 10, 0, 0);
        player1.tag = "Player";
        var controller = player1.AddComponent<PlayerController>();
        controller.Kick = new AudioClip("Kick");
        // Sets the controller's timeRShoot to 0.3.
        controller.timeRShoot = 0.3f;
        player1.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
        player1.AddComponent<AudioSource>();
        Obj("BallEmpty1", player1, 0, 0.5f, 1);
        Obj("Selected", player1, 0, 0, 2);
        Obj("Marker", player1, 0, 2.5f, 0);

        control.TouchControl = Screen("TouchControl");
        // TouchControl sits at the origin, so the stick's world position is (100, 100, 0). The
        // stick command offsets the pointer from this point in multiples of Radius.
        var stick = Obj("Stick", control.TouchControl, 100, 100).AddComponent<Joystick>();
        stick.Player = controller;
        // Shoot's press and release are separate actions, so "hold Shoot", a wait, then "release
        // Shoot" spreads them over a chosen number of frames.
        UiButton("Shoot", control.TouchControl, controller.ButtonDown, controller.ButtonUp);

        var rast = Trigger("Rast", 0, -2, -30, new Vector3(1.5f, 5, 1.5f));
        // This tag replaces the "Rast" tag that Trigger gave the object, so the object keeps its
        // name Rast but is tagged RandomGameObject.
        rast.tag = "RandomGameObject";
        var player2 = Obj("Player2", null, -10, 0, 0);
        var computer = player2.AddComponent<Player2Controller>();
        computer.Kick = controller.Kick;
        computer.Rast = rast.gameObject;
        player2.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
        // Besides its CharacterController, Player2 gets a 5 by 2 by 5 trigger box around itself.
        var near = player2.AddComponent<BoxCollider>();
        near.size = new Vector3(5, 2, 5);
        near.isTrigger = true;
        player2.AddComponent<AudioSource>();
        Obj("BallEmpty2", player2, 0, 0.5f, 1);

        // The keepers stand at x 18 and -18, two units in front of the goal boxes at x 20 and -20.
        Obj("Keeper1", null, 18, 0, 0).AddComponent<Keeper1Controller>();
        Obj("Keeper2", null, -18, 0, 0).AddComponent<Keeper2Controller>();

        var ball = Obj("Ball", null, 0, 0.51f, 0);
        var script = ball.AddComponent<Ball>();
        script.GoalSound = new AudioClip("Goal");
        // The shadow object is a root object, not a child of the ball, so it does not inherit the
        // ball's transform.
        script.BallShadow = Obj("BallShadow", null, 0, 0.05f, 0);
        var body = ball.AddComponent<Rigidbody>();
        body.drag = 0.3f;
        ball.AddComponent<BoxCollider>();
        ball.AddComponent<AudioSource>();
        Obj("Smoke", ball).AddComponent<ParticleSystem>();
        var shade = Obj("Shadow", null, 0, 0.1f, 0).AddComponent<shadow>();
        // xalane is the shadow's own transform and ball is the ball's transform.
        shade.xalane = shade.transform;
        shade.ball = ball.transform;

        // With the box's half-depth of 1, GoalBox1 spans x 19 to 21. GoalZero1, with half-depth
        // 0.75 around 21.75, spans 21 to 22.5, directly behind it and wider and taller. The -x
        // side mirrors this.
        Trigger("GoalBox1", 20, 1, 0, new Vector3(2, 3, 8));
        Trigger("GoalZero1", 21.75f, 1, 0, new Vector3(1.5f, 4, 10));
        Trigger("GoalBox2", -20, 1, 0, new Vector3(2, 3, 8));
        Trigger("GoalZero2", -21.75f, 1, 0, new Vector3(1.5f, 4, 10));

        // The world scoreboard's score labels start at "0", and minutes is set to 2.
        var scoreboard = Obj("Scoreboard", null, 0, 8, 25).AddComponent<Scoreboard>();
        scoreboard.Team1Name = Label("BoardTeam1Name", scoreboard.gameObject);
        scoreboard.Team1Score = Label("BoardTeam1Score", scoreboard.gameObject, "0");
        scoreboard.Team2Score = Label("BoardTeam2Score", scoreboard.gameObject, "0");
        scoreboard.Team2Name = Label("BoardTeam2Name", scoreboard.gameObject);
        scoreboard.Timer = Label("BoardTimer", scoreboard.gameObject);
        scoreboard.minutes = 2;
    }
}
