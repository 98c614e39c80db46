using System;
using System.Globalization;
using UnityEngine;

// Does the engine's part: builds the scene the editor would hold, then plays the player's actions
// from standard input, one a line: items P T R, enter, exit, click, wait SECONDS.
public static class Program
{
    public static Invocar BuildScene()
    {
        Engine.NewScene();
        new GameObject { tag = "GameController" }.AddComponent<GameController>();
        var player = new GameObject { tag = "Player" };
        player.AddComponent<PlayerController>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        var altar = new GameObject().AddComponent<Invocar>();
        altar.lluvia = new GameObject { activeSelf = false };
        altar.PantallaFinal = new GameObject { activeSelf = false };
        altar.summonAudio = new AudioClip { name = "summon" };
        altar.cloud = new AudioClip { name = "cloud" };
        altar.storm = new AudioClip { name = "storm" };
        altar.rain = new AudioClip { name = "rain" };
        return altar;
    }

    public static void Main()
    {
        var altar = BuildScene();
        var player = GameObject.FindWithTag("Player");
        var items = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words.Length > 0 ? words[0] : "")
                {
                    case "items":
                        items.plumas = int.Parse(words[1]);
                        items.totems = int.Parse(words[2]);
                        items.reliquias = int.Parse(words[3]);
                        break;
                    case "enter": altar.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>()); break;
                    case "exit": altar.gameObject.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>()); break;
                    case "click": altar.gameObject.SendMessage("OnMouseDown"); break;
                    case "wait": Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    default: throw new FormatException();
                }
            }
            catch (Exception e) when (e is FormatException or IndexOutOfRangeException or OverflowException)
            {
                Console.WriteLine("unknown: " + line);
                continue;
            }
            Console.WriteLine($"pasos {altar.pasos}, StopMovement {player.GetComponent<PlayerController>().StopMovement}, " +
                $"lluvia {altar.lluvia.activeSelf}, PantallaFinal {altar.PantallaFinal.activeSelf}");
        }
    }
}
