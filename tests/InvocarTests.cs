/*
 * Drives the altar as Program does, through its message handlers and the engine clock, and checks
 * its step counter, freeze flags, active objects and printed lines. Field initializers build a
 * fresh scene for every test instance. The constructor captures console output and puts the player
 * inside the altar's trigger. Click sets the three counts before sending OnMouseDown.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the engine stand-in's scene and clock are static.
public class InvocarTests
{
    /// <summary>
    /// The altar field must be declared before player, because field initializers run in order and
    /// BuildScene resets the scene that FindWithTag searches.
    /// </summary>
    readonly Invocar altar = Program.BuildScene();
    readonly GameObject player = GameObject.FindWithTag("Player");
    readonly StringWriter output = new();

    public InvocarTests()
    {
        Console.SetOut(output);
        Send("OnTriggerEnter2D", player);
    }

    bool PlayerStopped => player.GetComponent<PlayerController>().StopMovement;

    void Send(string message, GameObject who) => altar.gameObject.SendMessage(message, who.GetComponent<Collider2D>());

    void Click(int plumas, int totems, int reliquias)
    {
        var items = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        (items.plumas, items.totems, items.reliquias) = (plumas, totems, reliquias);
        altar.gameObject.SendMessage("OnMouseDown");
    }

    [Fact]
    public void OnlyThePlayerInsideCanSummon()
    {
        // The tests expect an untagged collider leaving not to clear estamosDentro, and its
        // entering not to allow a summon once the player has left.
        var rock = new GameObject();
        rock.AddComponent<Collider2D>();
        Send("OnTriggerExit2D", rock);
        Assert.True(altar.estamosDentro);
        Send("OnTriggerExit2D", player);
        Send("OnTriggerEnter2D", rock);
        Click(4, 4, 4);
        Assert.Equal(0, altar.pasos);
    }

    [Fact]
    public void EachStepNeedsOneTwoThenFourOfEach()
    {
        // Each first click of a pair is one item short, so it should print the needed amount
        // instead of summoning. The two-second waits let each freeze end before the next summon.
        Click(1, 1, 0);
        Click(1, 1, 1);
        Engine.Wait(2);
        Click(1, 2, 2);
        Click(2, 2, 2);
        Engine.Wait(2);
        Click(4, 3, 4);
        Click(4, 4, 4);
        Assert.Equal(3, altar.pasos);
        Assert.True(altar.lluvia.activeSelf);
        Assert.Equal(string.Join("\n", "Necesitas 1 objeto de cada tipo para invocar a las nubes.",
            "Player: Summon", "audio: summon", "audio: cloud", "Estás en el paso 2, necesitas 2 objetos de cada tipo",
            "Player: Summon", "audio: summon", "audio: storm", "Estás en el paso 3, necesitas 4 objetos de cada tipo",
            "Player: Summon", "Ya has invocado al dios de la lluvia", "audio: summon", "audio: rain", ""), output.ToString());
    }

    [Fact]
    public void SummonFreezesAltarAndPlayerForTwoSeconds()
    {
        Click(4, 4, 4);
        Click(4, 4, 4);
        Assert.Equal(1, altar.pasos);
        Assert.True(altar.StopMovement && PlayerStopped);
        Engine.Wait(1);
        Assert.True(PlayerStopped);
        Engine.Wait(1);
        Assert.False(altar.StopMovement || PlayerStopped);
    }

    [Fact]
    public void TheFinalScreenShowsFiveSecondsAfterTheRain()
    {
        // Starting at step 2 skips the first two summons.
        altar.pasos = 2;
        Click(4, 4, 4);
        Engine.Wait(4);
        Assert.False(altar.PantallaFinal.activeSelf);
        Engine.Wait(1);
        Assert.True(altar.PantallaFinal.activeSelf);
    }
}
