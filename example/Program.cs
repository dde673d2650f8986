using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: lays the scenes out in code from the game's scripts, as Unity's loader would,
/// feeds typed input frame by frame and prints what the screen would show.
/// Input lines: "hold N" (the mouse button held for N frames), "release N" (N frames without it), "esc".
/// </summary>
class Program {
    static Text lastTime, bestTime;

    static void Main(){
        Host.RegisterScene("Menu", BuildMenu);
        Host.RegisterScene("Game", BuildGame);
        Host.RegisterScene("TotalScene", BuildTotalScene);
        Host.LoadScene("Menu");
        string line;
        while(!Host.quit && (line = Console.ReadLine()) != null){
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if(words.Length == 0) continue;
            int count = words.Length > 1 && int.TryParse(words[1], out int n) ? n : 1;
            for(int i = 0; i < count && !Host.quit; i++){
                Host.mouseHeld = words[0] == "hold";
                Host.escapeDown = words[0] == "esc";
                Host.Step();
            }
            Console.WriteLine(Screen());
        }
    }

    static string Screen(){
        string screen = "frame " + Host.frame + " " + Host.scene;
        if(Host.scene == "Game" && Game.instance != null){
            Game game = Game.instance;
            Vector3 bird = game.LeadingBirdObject().transform.position;
            screen += $" | bird ({bird.x:0.00}, {bird.y:0.00}) | flock {game.GetFlyingBirdsLocations().Count} | timer \"{game.TimeAlapsed.text}\""
                + $" | tutorial started {game.TutorialCanvas.GetComponent<Animator>().GetBool("start")}"
                + $" | attackers {GameObject.FindGameObjectsWithTag("Attacker").Length} | poles {GameObject.FindGameObjectsWithTag("Pole").Length}";
        }
        if(Host.scene == "TotalScene"){
            screen += " | last \"" + lastTime.text + "\" | " + bestTime.text.Replace("\n", " ");
        }
        return screen;
    }

    static void BuildMenu(){
        Make("Music", 0, 0).AddComponent<MusicStuff>();
        Make("Logo", 0, 0).AddComponent<TimedDestroy>();
    }

    static void BuildGame(){
        GameObject camera = Make("Camera", 0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 5;
        camera.AddComponent<Move>();
        GameObject lead = Bird("bird", -6);
        for(int i = 0; i < 5; i++) Bird("Fbird", -3 + 3 * i);
        Box(Make("Cable", 0, -2.3f, 0, "Chain"), 1000, 0.2f, false);
        GameObject pole = Make("Pole", 0, -3.8f, 0, "Pole");
        Box(pole, 0.3f, 3, false);
        PoleDestroyed poleDestroyed = pole.AddComponent<PoleDestroyed>();
        GameObject tutorial = Make("Tutorial", 0, 0);
        tutorial.AddComponent<Animator>();
        Text time = Make("Time", 0, 0).AddComponent<Text>();

        GameObject controller = Make("Game", 0, 0);
        Game game = controller.AddComponent<Game>();
        game.LeadingBird = lead;
        game.TutorialCanvas = tutorial;
        game.TimeAlapsed = time;
        game.FirstPole = pole;
        game.upSpeed = 0.08f;
        Set(game, "downSpeed", 0.04f);
        CreateNewPole poles = controller.AddComponent<CreateNewPole>();
        poles.distance = 6;
        poleDestroyed.poleScript = poles;
        controller.AddComponent<Timer>().timerLabel = time;

        Set(Box(Make("KillZone", 0, -6), 40, 1, true).AddComponent<TopCollider>(), "top", false);
        Set(Box(Make("Ceiling", 0, 5.5f), 40, 1, true).AddComponent<TopCollider>(), "top", true);

        GameObject attacker = Box(Make("AttackingBird", 0, 0, 0, "Attacker"), 0.5f, 0.5f, true);
        attacker.transform.rotation = new Quaternion(0, 0, 1, 0);
        attacker.AddComponent<Rigidbody2D>().velocity = Vector2.left * 3;
        attacker.AddComponent<HitTheBird>();
        attacker.SetActive(false);
        Make("Wind", 0, 0).AddComponent<GenerateWind>().pooledObject = attacker;
    }

    static void BuildTotalScene(){
        UpdateScore score = Make("Score", 0, 0).AddComponent<UpdateScore>();
        lastTime = score.TimeAlapsed = score.gameObject.AddComponent<Text>();
        bestTime = Make("BestTime", 0, 0).AddComponent<Text>();
        Set(score, "bestTime", bestTime);
    }

    static GameObject Make(string name, float x, float y, float z = 0, string tag = "Untagged"){
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        obj.transform.position = new Vector3(x, y, z);
        return obj;
    }

    static GameObject Box(GameObject obj, float width, float height, bool trigger){
        BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return obj;
    }

    static GameObject Bird(string tag, float x){
        GameObject bird = Box(Make(tag, x, -2, 0, tag), 0.5f, 0.5f, false);
        bird.AddComponent<Rigidbody2D>();
        bird.AddComponent<Animator>();
        bird.AddComponent<TochTheCable>();
        return bird;
    }

    // Private [SerializeField] fields are set as Unity's loader sets them.
    static void Set(object target, string field, object value){
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
