using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide player loop, so games run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A started game on its own PlayerPrefs file, driven by the player's lines as a person types them.</summary>
public sealed class Game : IDisposable
{
    readonly Host host = new Host();
    public readonly string Prefs;
    public readonly List<string> Output = new List<string>();

    public Game(string prefs = null)
    {
        // A fresh temp file per game keeps saves apart. Passing an earlier Prefs continues that
        // save.
        Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        Output.AddRange(host.Start(Prefs));
    }

    /// <summary>A game started and waited until the menu is up.</summary>
    public static Game Menu(string prefs = null)
    {
        var game = new Game(prefs);
        // Four seconds cover the intro loader.
        game.Run("wait 4");
        return game;
    }

    public List<string> Run(params string[] lines)
    {
        var printed = new List<string>();
        foreach (string line in lines)
        {
            // Lines run in order. Their output is returned and also kept in Output.
            printed.AddRange(host.Run(line));
        }
        Output.AddRange(printed);
        return printed;
    }

    public bool Quit
    {
        get { return host.Quit; }
    }

    public GameObject Find(string name)
    {
        return host.Find(name);
    }

    public T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public string Text(string name)
    {
        return Get<UnityEngine.UI.Text>(name).text;
    }

    public int Coins
    {
        get { return DataController.Instance.PlayerCoins; }
    }

    /// <summary>The selected car as saved.</summary>
    public CarInventory Car
    {
        // Null when no truck is selected, as before any purchase.
        get { return DataController.Instance.Get_Data().FirstOrDefault(c => c._isselected); }
    }

    public void BuyCar(int id)
    {
        // The truck is shown first, so BuyTruck acts on its id.
        Run("UIController UIController.ShowTruckInfo " + id, "TruckShop TruckShop.BuyTruck");
    }

    public void Upgrade(string item, int times = 1)
    {
        Run("UIController UIController.OpenShopItem " + item);
        for (int i = 0; i < times; i++)
        {
            Run("ShopInventory ShopInventory.UpgradeItemLevel");
        }
    }

    /// <summary>Answers yes to the race question and waits for the race scene.</summary>
    public void EnterRace()
    {
        Run("Message Message.Yes", "wait 1.5");
    }

    /// <summary>Drives a loaded race from the start line to the finish, in the given order, and leaves it.</summary>
    public void Finish(bool playerFirst, bool unload = true)
    {
        // 4.5 seconds pass the Ready, Set, Go countdown before the finish line is crossed.
        Run("trigger StartLine PlayerCar", "wait 4.5");
        Run(playerFirst ? "trigger FinishLine PlayerCar" : "trigger FinishLine AICar");
        Run(playerFirst ? "trigger FinishLine AICar" : "trigger FinishLine PlayerCar");
        if (unload)
        {
            Run("GamePlayController GamePlayController.Unload", "wait 0.1");
        }
    }

    public void Dispose()
    {
        // Deletes the save, so a second game on Prefs must be started before this one is disposed.
        File.Delete(Prefs);
    }
}
