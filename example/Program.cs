/*
 * Builds one scene: a controller object holding item counts, a player with a controller, an
 * animator and a collider, and an Invocar altar given two inactive objects and four named clips.
 * It then reads standard input line by line. Each known command sets the counts, sends a trigger
 * or click message carrying the player's collider to the altar, or advances game time, and a
 * status line follows it.
 */
using System;
using System.Globalization;
using UnityEngine;

// Does the engine's part: builds the scene, then plays the player's actions from standard input.
public static class Program
{
    public static Invocar BuildScene()
    {
        // This must run first, because it empties the object list and the coroutine queue and sets
        // the clock back to zero.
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
        var collider = player.GetComponent<Collider2D>();
        var items = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // A pattern matches only when the token count is exact, and RemoveEmptyEntries keeps
            // repeated spaces from adding empty tokens.
            switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // If any count fails to parse, the line falls through to default, so items 1 x 3
                // is reported as unknown.
                case ["items", var p, var t, var r] when int.TryParse(p, out var plumas) && int.TryParse(t, out var totems)
                    && int.TryParse(r, out var reliquias):
                    (items.plumas, items.totems, items.reliquias) = (plumas, totems, reliquias);
                    break;
                case ["enter"]: altar.gameObject.SendMessage("OnTriggerEnter2D", collider); break;
                case ["exit"]: altar.gameObject.SendMessage("OnTriggerExit2D", collider); break;
                case ["click"]: altar.gameObject.SendMessage("OnMouseDown"); break;
                // With InvariantCulture, wait 1.5 means one and a half seconds in any locale.
                case ["wait", var s] when float.TryParse(s, CultureInfo.InvariantCulture, out var seconds): Engine.Wait(seconds); break;
                default: Console.WriteLine("unknown: " + line); continue;
            }
            Console.WriteLine($"pasos {altar.pasos}, StopMovement {player.GetComponent<PlayerController>().StopMovement}, " +
                $"lluvia {altar.lluvia.activeSelf}, PantallaFinal {altar.PantallaFinal.activeSelf}");
        }
    }
}
