/*
 * Builds each scene's objects in code and registers the builders in build order. Make, Row, Label
 * and Click create named objects under a parent; the host later finds them by these names.
 * Controller and Shop build the skin meshes, back nets and shop panels that the menu and every
 * level share. Level fills either a CanvasManager or an Endless through dynamic, so the same
 * assignments serve both types, and it adds the Test spawner only for level2. While a builder
 * runs, EngineHost holds back Awake; every root object is woken after the builder returns, so
 * scripts wake with all fields filled.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes in build order, built in code as the engine would load them: the project's own
/// components with the fields their scripts read, wired as a scene wires them. Art is left blank.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The order of these calls sets the build index: first is 0, menu 1, level1 2, level2 3
        // and endless 4. GameManager's default level of 2 therefore opens level1.
        EngineHost.AddScene("first", First);
        EngineHost.AddScene("menu", Menu);
        // The arguments are the number of back nets (sublevels), the coins given for a win, the
        // endless flag and the spawner flag.
        EngineHost.AddScene("level1", () => Level(3, 20, false, false));
        EngineHost.AddScene("level2", () => Level(5, 30, false, true));
        EngineHost.AddScene("endless", () => Level(10, 0, true, false));
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        // Setting parent keeps the world position, and a new object stands at the origin, so it
        // also ends at the origin under its parent.
        made.transform.parent = parent;
        // Objects are made active and then hidden when active is false, so the object has its
        // parent before it is turned off.
        made.SetActive(active);
        return made;
    }

    static GameObject[] Row(string prefix, Transform parent, int count, bool active = true)
    {
        // Names are the prefix plus the index. For example, Row("Star", win, 3) gives Star0, Star1
        // and Star2.
        return Enumerable.Range(0, count).Select(i => Make(prefix + i, parent, active)).ToArray();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Click(string name, Transform parent, UnityAction call)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        // The host's "click NAME" finds this button by the name of its object.
        button.onClick.AddListener(call);
        return button;
    }

    static void First()
    {
        AudioManager audio = Make("AudioManager").AddComponent<AudioManager>();
        audio.sounds = new[] { "dribble", "unlock", "cheer", "ding", "levelComplete", "coin", "gameOver" }
            .Select(n => new Sounds { name = n, clip = new AudioClip { name = n } }).ToArray();
        // The GameManager is created only here. Its Awake keeps it through later scene loads.
        Make("GameManager").AddComponent<GameManager>();
        Transform canvas = Make("Canvas").transform;
        FirstScript first = canvas.gameObject.AddComponent<FirstScript>();
        first.toggle = Make("Agree", canvas).AddComponent<Toggle>();
        // The listener is bound to this FirstScript instance. The button is also stored in the
        // script's own field.
        first.button = Click("Play", canvas, first.PlayBtn);
        Click("Privacy", canvas, first.PClick);
    }

    static void Menu()
    {
        Transform canvas = Make("Canvas").transform;
        MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
        menu.levelNumber = Label("Level", canvas);
        // BestScore starts hidden, and the Score label is made under it, so Score is not active
        // until BestScore is.
        menu.bestscore = Make("BestScore", canvas, false);
        menu.score = Label("Score", menu.bestscore.transform);
        Click("Play", canvas, menu.btnPlay);
        Click("Endless", canvas, menu.btnEndless);
        Click("Video", canvas, menu.Video);
        Click("Ad", canvas, menu.BtnClick);
        Click("Balls", canvas, menu.btnShowBalls);
        Click("Flippers", canvas, menu.btnShowflippers);
        // The menu's controller has no back nets. It exists only so the shops have ball and
        // flipper meshes to show.
        GameController controller = Controller(Make("Ball"), Make("Flipper"), 0);
        menu.ballsPanel = Shop<BallsUIController, BallsUI>("Ball", canvas, controller.ballsMesh);
        menu.flippersPanel = Shop<FlipperUiController, FlipperUi>("Flipper", canvas, controller.flippersMesh);
    }

    /// <summary>
    /// Four skin meshes under each of ball and flipper, and one back net a basket: the first in
    /// place, the others waiting on the right to slide in.
    /// </summary>
    static GameController Controller(GameObject ball, GameObject flipper, int nets)
    {
        GameController controller = Make("GameController").AddComponent<GameController>();
        controller.ballsMesh = Row("BallMesh", ball.transform, 4);
        controller.flippersMesh = Row("FlipperMesh", flipper.transform, 4);
        // A null parent makes the nets root objects. With nets 0 the array is empty and the loop
        // does nothing.
        controller.backNets = Row("BackNet", null, nets);
        foreach (GameObject net in controller.backNets)
        {
            // The first net is found by reference. For example, level1's three nets give BackNet0,
            // active at x 2, and BackNet1 and BackNet2, hidden at x 6 with right set.
            bool first = net == controller.backNets[0];
            net.transform.position = new Vector3(first ? 2 : 6, 3, 0);
            net.AddComponent<BascketBack>().right = !first;
            net.SetActive(first);
        }
        return controller;
    }

    /// <summary>
    /// A shop panel: child 0 the price, 1 the unlock button (its child 0 the locked look, 1 its
    /// label), 2 the title, 3 the back button, then the skin buttons in the locked look.
    /// </summary>
    static GameObject Shop<TShop, TSkin>(string prefix, Transform canvas, GameObject[] meshes)
        where TShop : Component, new() where TSkin : Component, new()
    {
        GameObject panel = Make(prefix + "Shop", canvas, false);
        // The two shop types are filled by field name. dynamic resolves these names when the scene
        // is built, so a name missing on a type fails only then.
        dynamic shop = panel.AddComponent<TShop>();
        shop.coinSkinText = Label(prefix + "Price", panel.transform);
        // The lambda captures the component, so the call is made on this shop's instance at click
        // time.
        Button unlock = Click(prefix + "Unlock", panel.transform, () => shop.unlockSkin());
        unlock.gameObject.AddComponent<Image>();
        // The locked look starts switched off.
        Make("Lock", unlock.transform).AddComponent<Image>().enabled = false;
        Label("Label", unlock.transform);
        shop.unlockskinOBJ = unlock.gameObject;
        Label("Title", panel.transform);
        Click(prefix + "Back", panel.transform, () => shop.backBtn());
        // There is one skin button per mesh, so four in each shop.
        GameObject[] skins = Row(prefix, panel.transform, meshes.Length);
        for (int i = 0; i < skins.Length; i++)
        {
            // skin is declared inside the loop, so each button's listener calls its own component.
            // The skin and mesh arrays are shared by every skin.
            dynamic skin = skins[i].AddComponent<TSkin>();
            skin.number = i;
            skin.balls = skins;
            skin.ballsMesh = meshes;
            skins[i].AddComponent<Image>();
            Button choose = skins[i].AddComponent<Button>();
            // Choose buttons start disabled, so a host click reports them as disabled until a
            // script enables one.
            choose.enabled = false;
            choose.onClick.AddListener(() => skin.BtnActiveBalls());
            Make("Mark", skins[i].transform).AddComponent<Image>().enabled = false;
            Make("Look", skins[i].transform).AddComponent<Image>().enabled = false;
        }
        // The panel and each skin hold the same array.
        shop.balls = skins;
        return panel;
    }

    /// <summary>
    /// A level, or with endless the endless scene. The Canvas children stand in the order that
    /// GameController's paths read: 2 the win panel, 4 and 5 the shops, 7 the game-over panel.
    /// </summary>
    static void Level(int baskets, int gymswin, bool endless, bool spawner)
    {
        GameObject canvasObject = Make("Canvas");
        Transform canvas = canvasObject.transform;
        // The cast gives both branches of the conditional one type; the result is then used
        // through dynamic.
        dynamic manager = endless ? canvasObject.AddComponent<Endless>() : (Component)canvasObject.AddComponent<CanvasManager>();
        // This label is later handed to Player as tapAnimation.
        GameObject tap = Label("Tap To Start", canvas).gameObject;
        Transform hud = Make("Hud", canvas).transform;
        GameObject win = Make("Win", canvas);
        // The win image starts fully transparent.
        win.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        Transform progress = Make("Progress", canvas).transform;

        GameObject ball = Make("Ball");
        Rigidbody2D body = ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Ball>();
        GameObject hitBox = Make("BallCollider", ball.transform);
        hitBox.AddComponent<Collider2D>();
        // The ball's hit box carries the Player tag. The host's Physics finds the ball through
        // this child's name.
        hitBox.tag = "Player";
        GameObject flipper = Make("Flipper");
        flipper.AddComponent<Rigidbody2D>();
        flipper.AddComponent<HingeJoint2D>();
        Player player = flipper.AddComponent<Player>();
        player.player = body;
        player.tapAnimation = tap;
        GameController controller = Controller(ball, flipper, baskets);

        // The shops are built after Tap To Start, Hud, Win and Progress, so they become Canvas
        // children 4 and 5. Message follows as child 6 and GameOver as child 7. Adding an object
        // to the Canvas earlier shifts every later index.
        manager.PanelBalls = Shop<BallsUIController, BallsUI>("Ball", canvas, controller.ballsMesh);
        manager.PanelFlippers = Shop<FlipperUiController, FlipperUi>("Flipper", canvas, controller.flippersMesh);
        GameObject message = Label("Message", canvas).gameObject;
        // show reports this Animator's msg bool as "message shown".
        message.AddComponent<Animator>();
        GameObject over = Make("GameOver", canvas, false);

        manager.PlayerOBJ = flipper;
        manager.ball = ball;
        manager.gamecontroller = controller.gameObject;
        manager.countSubLevels = baskets;
        // Prefabs stay out of the scene, so they are not found by name until a script instantiates
        // them.
        manager.celebrateParticle = EngineHost.Prefab("Celebrate");
        manager.levelwin = win;
        manager.LevelTitle = Label("Level", hud);
        // muteSound has one element, the Mute object under the Sound button.
        manager.muteSound = new[] { Make("Mute", Click("Sound", hud, () => manager.btnSound()).transform) };
        Click("Balls", hud, () => manager.btnShowBalls());
        Click("Flippers", hud, () => manager.btnShowflippers());

        manager.levelTitleWin = Label("WinTitle", win.transform);
        manager.gymtotaltxt = Label("CoinTotal", win.transform);
        manager.gymADDtxt = Label("CoinAdd", win.transform);
        Transform banner = Make("Banner", win.transform).transform;
        Make("Ribbon", banner);
        Label("BannerText", banner);
        Click("Next", win.transform, () => manager.btnNext());
        Click("Home", win.transform, () => manager.btnToHome());
        Row("Star", win.transform, 3);
        // Every child of the win panel is hidden, and then the panel itself. When the panel is
        // shown, its pieces appear only as scripts turn them on.
        for (int i = 0; i < win.transform.childCount; i++)
        {
            win.transform.GetChild(i).gameObject.SetActive(false);
        }
        win.SetActive(false);

        Label("LoseTitle", over.transform);
        Click("Home", over.transform, () => manager.btnToHome());
        Make("Sad", over.transform);
        Label("RetryLabel", Click("Retry", over.transform, () => manager.btnRestart()).transform);

        // There are five hidden progress rows. Endless creates them as well but gives them to no
        // script.
        GameObject[] rows = Row("Row", progress, 5, false);
        if (endless)
        {
            // The endless HUD score starts at "0". The final score labels sit on the game-over
            // panel.
            manager.scoreGame = Label("Score", hud, "0");
            manager.bestscoreGame = Label("Best", hud);
            manager.score = Label("Final", over.transform);
            manager.bestscore = Label("BestFinal", over.transform);
        }
        else
        {
            manager.gymswin = gymswin;
            manager.gym = EngineHost.Prefab("Coin");
            GameObject[] filled = rows.Select(row => Make("Filled", row.transform)).ToArray();
            for (int i = 0; i < filled.Length; i++)
            {
                // Row i gets i + 1 Marks, so Row0 holds one and Row4 holds five.
                Row("Mark", filled[i].transform, i + 1, false);
            }
            manager.LevelsUi = rows;
            manager.FilledLevelsUi = filled;
        }

        GameObject netObject = Make("Net");
        netObject.AddComponent<Collider2D>();
        netObject.AddComponent<DetectNet>();
        // SendMessage reaches every component on Net, so both DetectNet and the net script receive
        // the host's basket message.
        dynamic net = endless ? netObject.AddComponent<NetEndless>() : (Component)netObject.AddComponent<Net>();
        net.NetCelebrate = EngineHost.Prefab("NetCelebrate");
        GameObject flash = EngineHost.Prefab("BgWhite");
        // The flash prefab has a SpriteRenderer, so once it is in the scene, show prints its
        // alpha.
        flash.AddComponent<SpriteRenderer>();
        flash.AddComponent<BackgroundWhite>();
        net.BgWhite = flash;
        net.canvasmanager = canvasObject;
        net.msgText = message;

        GameObject enemyObject = Make("Enemy");
        enemyObject.AddComponent<Collider2D>();
        dynamic enemy = endless ? enemyObject.AddComponent<EnemyEndless>() : (Component)enemyObject.AddComponent<Enemy>();
        enemy.panelGameOver = over;
        enemy.player = flipper;
        if (endless)
        {
            // Only the endless enemy is given the canvas.
            enemy.canvamanager = canvasObject;
        }

        GameObject pauseObject = Make("PausePanel");
        PausePanel pause = pauseObject.AddComponent<PausePanel>();
        // The pause menu starts hidden under PausePanel. The Pause button sits on the HUD, so it
        // is visible during play.
        pause.pausePanel = Make("PauseMenu", pauseObject.transform, false);
        Click("Resume", pause.pausePanel.transform, pause.Resume);
        Click("Menu", pause.pausePanel.transform, pause.Menu);
        Click("Pause", hud, pause.Pause);

        if (spawner)
        {
            Test test = Make("Test").AddComponent<Test>();
            // The spawner gets one level entry with five sublevels and five root Slot transforms,
            // and hidden SpawnRow objects under Test.
            test.levels = new[] { new Levels { NumberSubLevels = 5, BackNetTransform = Row("Slot", null, 5).Select(s => s.transform).ToArray() } };
            test.levelsUi = Row("SpawnRow", test.transform, 5, false);
            test.backnet = EngineHost.Prefab("SpawnedNet");
            // The spawned-net prefab starts at x 6, where the waiting back nets stand.
            test.backnet.transform.position = new Vector3(6, 0, 0);
            test.backnet.AddComponent<BascketBack>();
        }
    }
}
