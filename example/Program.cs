// Plays the host's part: builds the game's three scenes in code and runs their frames from typed input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set whenever the Game scene is built; Hit sends its collisions to this object.
    /// </summary>
    static GameObject player;

    // What Instantiate made: the obstacles and coins.
    static IEnumerable<GameObject> Copies => Engine.objects.Where(o => o.name.EndsWith("(Clone)"));

    /// <summary>
    /// Each input line runs one frame, or N frames for wait, then prints one status line; the loop
    /// ends at end of input or once Application.Quit has run.
    /// </summary>
    public static void Main(string[] args)
    {
        if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));
        Engine.Start(new[] { "Title", "Story", "Game" }, Build);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words.FirstOrDefault())
                {
                    case "wait":
                        // Checks quit before every frame, so no frame follows Application.Quit.
                        for (int n = int.Parse(words[1]); n > 0 && !Engine.quit; n--) Engine.Step(null);
                        break;
                    case "click":
                        // The click is the host event, so it runs before this frame's Start and
                        // Update calls.
                        Engine.Step(() => Click(words[1], words.Skip(2).ToArray<object>()));
                        break;
                    case "press":
                        // ToList takes every live handler first, because a handler may add objects
                        // while the list is being read.
                        Engine.Step(() => Engine.All<IPointerDownHandler>().ToList().ForEach(h => h.OnPointerDown(new PointerEventData())));
                        break;
                    case "release":
                        Engine.Step(() => Engine.All<IPointerUpHandler>().ToList().ForEach(h => h.OnPointerUp(new PointerEventData())));
                        break;
                    case "hit":
                        Engine.Step(() => Hit(words[1]));
                        break;
                    // An empty line lands here with no keys, so the frame holds none and any key
                    // held the frame before counts as released.
                    default:
                        // An unknown key name throws while the array is built, before Step, so no
                        // frame runs.
                        Engine.Step(null, words.Select(Enum.Parse<KeyCode>).ToArray());
                        break;
                }
            }
            catch (Exception e)
            {
                // A failed command still gets its status line below.
                Console.WriteLine(e.Message);
            }
            Console.WriteLine($"frame {Engine.frame} | {Engine.scenes[Engine.scene]}"
                + string.Concat(Engine.All<Text>().Select(t => " | " + t.text))
                + string.Concat(Copies.Select(o => $" | {o.name} {o.transform.position}")));
        }
    }

    // A UI button: calls the method on the object of the scene that has it.
    static void Click(string method, object[] args)
    {
        // Any stops at the first object that has the method, so only one object answers; ToList
        // copies the list because that method may add objects.
        if (!Engine.objects.ToList().Any(o => o.SendMessage(method, args))) Console.WriteLine($"no {method} here");
    }

    // The physics part: the player touches the first live object with that tag; the ground comes first.
    static void Hit(string tag)
    {
        // Only objects in Engine.objects count, so prefabs and destroyed copies are never hit.
        var other = Engine.objects.FirstOrDefault(o => o.tag == tag);
        if (other == null) Console.WriteLine($"no live {tag}");
        else player.SendMessage("OnCollisionEnter2D", new Collision2D(other));
    }

    static void Build(int scene)
    {
        if (scene == 0)
        {
            Live("StartButton", typeof(Scene));
            Live("TitleArt", typeof(ani), typeof(Animation));
        }
        else if (scene == 1) Live("Story", typeof(main_stroy), typeof(Animator));
        else
        {
            Live("Ground");
            var controller = Live("GameController", typeof(GameController)).GetComponent<GameController>();
            // Prefabs are never added to Engine.objects, so their Move scripts never run and Hit
            // cannot find them; only their Instantiate copies go live.
            controller.BigFishPrefab = new GameObject("BigFish", typeof(Move)) { tag = "fish" };
            controller.SmallFishPrefab = new GameObject("SmallFish", typeof(Move)) { tag = "fish" };
            controller.FramePrefab = new GameObject("Frame", typeof(Move));
            controller.HangerPrefab = new GameObject("Hanger", typeof(Move));
            controller.CoinPrefab = new GameObject("Coin", typeof(Move)) { tag = "coin" };
            controller.BigFishMakePostion = Point(12, -1);
            controller.SmallFishMakePostion = Point(12, -2);
            controller.FrameMakePostion = Point(14, -2);
            controller.FrameMakePostionUP = Point(14, 1);
            controller.HangerMakePostion = Point(13, 2);
            controller.CoinMakePostion = Point(12, 0);
            controller.scoreText = Live("Distance", typeof(Text)).GetComponent<Text>();
            controller.coinText = Live("Coins", typeof(Text)).GetComponent<Text>();
            player = Live("Player", typeof(character), typeof(Animator), typeof(Rigidbody2D));
            var hero = player.GetComponent<character>();
            hero.Heart_one = Live("Heart_one");
            hero.Heart_two = Live("Heart_two");
            hero.Heart_three = Live("Heart_three");
            hero.GC = controller;
        }
    }

    /// <summary>
    /// Build runs at the end of a frame, so objects added here first get Start on the next Step.
    /// </summary>
    static GameObject Live(string name, params Type[] types)
    {
        var made = new GameObject(name, types);
        Engine.objects.Add(made);
        return made;
    }

    static GameObject Point(float x, float y)
    {
        var point = Live("MakePoint");
        point.transform.position = new Vector3(x, y, 0);
        return point;
    }
}
