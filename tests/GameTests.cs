using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public partial class GameTests
{
    GameController controller;

    public GameTests()
    {
        File.Delete("PlayerPrefs.txt");
        GameController.SetGameState(GlobalValues.GAME_STATE.MENU_STATE);
        GameController.score = 0;
        Enemy.listEnemes.Clear();
        Rocket.listRockets.Clear();
        Load();
    }

    void Load()
    {
        controller = Scene.Load();
        Engine.Frame(Program.FrameSeconds);
    }

    static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Program.FrameSeconds); i++)
        {
            Engine.Frame(Program.FrameSeconds);
        }
    }

    static bool RunUntil(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds / Program.FrameSeconds && !condition(); i++)
        {
            Engine.Frame(Program.FrameSeconds);
        }
        return condition();
    }

    static GameObject Hero
    {
        get { return GameController.player; }
    }

    static void Place(GameObject gameObject, float x, float y)
    {
        gameObject.transform.position = new Vector3(x, y);
    }

    static List<GameObject> Roots(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Where(o => o.transform.parent == null).ToList();
    }

    static bool Shown(Component element)
    {
        return element.gameObject.activeInHierarchy;
    }

    // Starts a game past the instructions; the hero waits out of every reach until a test places him.
    void Play(bool hideHero = true)
    {
        controller.startGame();
        controller.startGame();
        if (hideHero)
        {
            Place(Hero, 60f, 100f);
        }
        Engine.Frame(Program.FrameSeconds);
    }

    static Enemy LandedEnemy()
    {
        Assert.True(RunUntil(() => Enemy.listEnemes.Any(e => e.GetOnGround() && e.transform.position.y < -9f), 30f));
        return Enemy.listEnemes.First(e => e.GetOnGround() && e.transform.position.y < -9f);
    }

    // A landed paratrooper runs away from the hidden hero; the hero, placed 2 behind it and facing it, strikes.
    Enemy StrikeLandedEnemy()
    {
        Enemy enemy = LandedEnemy();
        Place(Hero, enemy.transform.position.x - 2f, -9.19f);
        controller.ButtonHandlerHit();
        return enemy;
    }

    // The hero strikes a grounded rocket far from the paratroopers, then the plane is placed where the rocket rises.
    static int DownWithRocket(Func<GameObject> findPlane)
    {
        Assert.True(RunUntil(() => findPlane() && Rocket.listRockets.Any(r => r.transform.position.y < -9f), 120f));
        Rocket rocket = Rocket.listRockets.First(r => r.transform.position.y < -9f);
        GameObject plane = findPlane();
        Place(rocket.gameObject, -40f, rocket.transform.position.y);
        Place(Hero, -41f, -9.19f);
        int score = GameController.score;
        GameObject.Find("GameController").GetComponent<GameController>().ButtonHandlerHit();
        Assert.True(RunUntil(() => rocket.transform.position.y > -8f, 1f));
        Place(Hero, 60f, 100f);
        Place(plane, -40f, rocket.transform.position.y + 1f);
        Assert.True(RunUntil(() => Shown(rocket.ExplodeOb.transform), 1f));
        float hitY = rocket.transform.position.y;
        Run(0.3f);
        Assert.InRange(rocket.transform.position.y, hitY - 0.1f, hitY + 0.1f);
        Assert.True(RunUntil(() => !plane, 2f));
        return GameController.score - score;
    }

    static GameObject Find<T>() where T : AircraftBase
    {
        return Roots("Aircraft").FirstOrDefault(p => p.GetComponent<T>() && p.transform.position.x < 8f);
    }

    // Waits for the attack plane and puts the hero ahead of it, high up: only x counts for its dive and its bombs.
    static GameObject AttackPlaneAhead()
    {
        Assert.True(RunUntil(() => Find<AircraftGun>(), 55f));
        GameObject plane = Find<AircraftGun>();
        Place(Hero, plane.transform.position.x + 9f, 100f);
        return plane;
    }
}
