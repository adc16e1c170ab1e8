/*
 * Checks whole game scenarios by calling the controller's handlers and stepping the engine's frame
 * loop: menus and instructions, tilt movement, waves of planes and paratroopers, knife, strike and
 * super hit, rockets and bombs, game over, winning, stored records, quitting and clouds. Each test
 * gets a fresh scene from the shared constructor, which deletes the prefs file and clears the
 * score and the enemy and rocket lists. Most tests call Play so the hero waits out of reach, then
 * advance time with Run or RunUntil and assert on positions, canvases, texts, score and those
 * lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public partial class GameTests
{
    [Fact]
    public void MenuShowsAtStartUp()
    {
        Assert.True(controller.menuCanvas.enabled);
        Assert.False(controller.instructionsCanvas.enabled || controller.instructionsPCCanvas.enabled || controller.highscoreCanvas.enabled
            || controller.gameCanvas.enabled || controller.gameOverCanvas.enabled);
        // The ±12 finish borders asserted here are the limits the tilt tests in RuleTests stay
        // just inside.
        Assert.Equal((12f, -12f), (GlobalValues.borderFinishRight, GlobalValues.borderFinishLeft));
        // With no prefs file, start-up writes defaults: record 0, rank Solder and Winner 0; the
        // exact text also fixes the key order and line format.
        Assert.Equal("RecordScore=0\nRange=Solder\nWinner=0\n", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void InstructionsShowAndHide()
    {
        // From the menu, the first startGame only shows the instructions with their play button
        // and spawns no hero; showInstructions shows the dismiss button instead.
        controller.startGame();
        Assert.True(controller.instructionsCanvas.enabled && Shown(controller.ButtonPlayFromInstr));
        Assert.False(controller.menuCanvas.enabled || Shown(controller.ButtonDismissFromInstr) || Hero);
        controller.hideInstructions();
        Assert.True(controller.menuCanvas.enabled && !controller.instructionsCanvas.enabled);
        controller.showInstructions();
        Assert.True(controller.instructionsCanvas.enabled && Shown(controller.ButtonDismissFromInstr) && !Shown(controller.ButtonPlayFromInstr));
    }

    [Fact]
    public void StartGameShowsGameScreenHeroScoreTimeAndMusic()
    {
        Play(false);
        Assert.True(controller.gameCanvas.enabled && !controller.menuCanvas.enabled);
        // Play(false) leaves the hero at his spawn point, which the tilt tests use as their
        // origin.
        Assert.Equal(new Vector3(-5.67443f, -9.19f, 0f), Hero.transform.position);
        Run(10.5f);
        Assert.Equal("Score:0", controller.scoreText.text);
        // 10.5 s into play the clock must read 290, which fixes both where it starts and how it
        // rounds the elapsed time.
        Assert.Equal("Remain:290", controller.remainTimeText.text);
        AudioSource music = controller.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Equal(0.6f, music.volume, 3);
    }

    [Fact]
    public void WavesFollowTheGameTimeSteps()
    {
        Play();
        var spawns = new List<(float time, GameObject plane, float x)>();
        // 121 s of frames; dividing the frame count by 30 gives seconds because the loop treats
        // each frame as a thirtieth of a second.
        for (int frame = 0; frame < 121 * 30; frame++)
        {
            Engine.Frame(Program.FrameSeconds);
            // Each root aircraft is recorded once, with the time and x at which it was first seen,
            // so its spawn side can be checked later.
            foreach (GameObject plane in Roots("Aircraft").Where(p => !spawns.Any(s => s.plane == p)))
            {
                spawns.Add((frame / 30f, plane, plane.transform.position.x));
            }
            // Checked every frame, so no plane may ever be outside ±24.5, not just at spawn.
            Assert.All(Roots("Aircraft"), p => Assert.InRange(p.transform.position.x, -24.5f, 24.5f));
        }
        var planes = spawns.Where(s => s.plane.name == "Aircraft(Clone)").ToList();
        var attackPlanes = spawns.Where(s => s.plane.name == "AircraftGun(Clone)").ToList();
        // Plain planes come from the left during the first 50 s and from the right in some spawn
        // between 50 and 90 s, and nothing spawns between 90.1 and 120 s.
        Assert.All(planes.Where(s => s.time < 50f), s => Assert.True(s.x < 0f));
        Assert.Contains(planes, s => s.time > 50f && s.time < 90f && s.x > 0f);
        Assert.DoesNotContain(spawns, s => s.time > 90.1f && s.time < 120f);
        // Exactly two attack planes: the first between 20 and 50 s from the left, the second
        // between 70 and 90 s from the right.
        Assert.Equal(2, attackPlanes.Count);
        Assert.True(attackPlanes[0].time > 19.9f && attackPlanes[0].time < 50f && attackPlanes[0].x < 0f);
        Assert.True(attackPlanes[1].time > 69.9f && attackPlanes[1].time < 90f && attackPlanes[1].x > 0f);
        Assert.Equal(3, Rocket.listRockets.Count);
        // Three rockets lie on the field by 121 s, all with x between -12 and 11.
        Assert.All(Rocket.listRockets, r => Assert.InRange(r.transform.position.x, -12f, 11f));
    }

    [Fact]
    public void ParatroopersDropFallLandAndRunAtTheHero()
    {
        Play();
        Assert.True(RunUntil(() => Enemy.listEnemes.Count > 0, 10f));
        Transform enemy = Enemy.listEnemes[0].transform;
        // The first paratrooper appears under a plane, within 0.1 of its x.
        Assert.Contains(Roots("Aircraft"), p => Math.Abs(p.transform.position.x - enemy.position.x) < 0.1f);
        float y = enemy.position.y;
        Run(1f);
        // Under its parachute it drops between 1 and 4 units in the first second.
        Assert.InRange(y - enemy.position.y, 1f, 4f);
        // The hero waits 5 to the left, so once landed the paratrooper must head left.
        Place(Hero, enemy.position.x - 5f, -9.19f);
        Assert.True(RunUntil(() => enemy.position.y < -9f, 6f));
        float x = enemy.position.x;
        Run(0.5f);
        // 1 unit in 0.5 s: a landed paratrooper runs at about 2 units per second toward the hero.
        Assert.Equal(x - 1f, enemy.position.x, 1);
        // Reaching the hero ends the game within 5 s.
        Assert.True(RunUntil(() => controller.gameOverCanvas.enabled, 5f));
    }

    [Fact]
    public void TiltMovesAndTurnsTheHero()
    {
        Play(false);
        SpriteRenderer sprite = Hero.transform.Find("Sprite").GetComponent<SpriteRenderer>();
        Input.acceleration = new Vector3(0.5f, 0f);
        Run(0.1f);
        // A tilt of 0.5 moves the hero 0.5 in 0.1 s, so his speed is ten times the tilt; facing
        // right leaves flipX false.
        Assert.Equal(-5.67443f + 0.5f, Hero.transform.position.x, 3);
        Assert.False(sprite.flipX);
        // Six frames of 1/60 s add another 0.5, so the step scales with frame time rather than
        // frame count.
        for (int i = 0; i < 6; i++)
        {
            Engine.Frame(1f / 60f);
        }
        Assert.Equal(-5.67443f + 1f, Hero.transform.position.x, 3);
        Input.acceleration = new Vector3(-0.5f, 0f);
        Run(0.2f);
        // Tilting back by the same amount for twice as long returns him to the start and flips the
        // sprite to face left.
        Assert.Equal(-5.67443f, Hero.transform.position.x, 3);
        Assert.True(sprite.flipX);
    }

    [Fact]
    public void KnifeKillsTheFirstParatrooperItMeets()
    {
        Play();
        Assert.True(RunUntil(() => Enemy.listEnemes.Count > 0, 10f));
        Enemy enemy = Enemy.listEnemes[0];
        // Standing right under the falling paratrooper, the knife thrown upward meets it.
        Place(Hero, enemy.transform.position.x, -9.19f);
        controller.ButtonHandlerShot();
        Assert.True(RunUntil(() => !Enemy.listEnemes.Contains(enemy), 3f));
        // A knife kill scores 1, and one frame later no knife is left, so the knife is removed on
        // the hit.
        Assert.Equal(1, GameController.score);
        Run(Program.FrameSeconds);
        Assert.Empty(Roots("Bullet"));
    }

    [Fact]
    public void StrikeKillsTheParatrooperInReach()
    {
        Play();
        Enemy enemy = StrikeLandedEnemy();
        Run(0.2f);
        // The struck paratrooper leaves the list within 0.2 s and scores 1, but its object is
        // destroyed only within a further 0.5 s.
        Assert.DoesNotContain(enemy, Enemy.listEnemes);
        Assert.Equal(1, GameController.score);
        Run(0.5f);
        Assert.False(enemy);
    }

    [Fact]
    public void StruckRocketDownsAPlane()
    {
        Play();
        // A rocket that hits a plain plane scores 5.
        Assert.Equal(5, DownWithRocket(Find<Aircraft>));
    }

    [Fact]
    public void AttackPlaneDivesAndItsBombsKillTheHero()
    {
        Play();
        GameObject plane = AttackPlaneAhead();
        // Starts at 4, about the plane's cruising height as asserted below, so lowest only drops
        // if the plane dives.
        float lowest = 4f;
        var bombs = new HashSet<GameObject>();
        // Samples every frame until the plane passes x 10, or 5 s pass.
        RunUntil(() =>
        {
            lowest = Math.Min(lowest, plane.transform.position.y);
            bombs.UnionWith(Roots("Bomb"));
            return plane.transform.position.x > 10f;
        }, 5f);
        // The dive bottoms out between -3 and 0, the plane climbs back to about 4, and it drops 4
        // to 6 bombs on the way.
        Assert.InRange(lowest, -3f, 0f);
        Assert.InRange(plane.transform.position.y, 3.7f, 4.3f);
        Assert.InRange(bombs.Count, 4, 6);
        // Although the hero stays at y 100, the bombs still end the game.
        Assert.True(RunUntil(() => controller.gameOverCanvas.enabled, 5f));
    }

    [Fact]
    public void SuperHitKillsEveryParatrooperItPasses()
    {
        // Buying a super hit before play hides the buy button; starting the game then shows the
        // super hit button.
        controller.getOneSuperHit();
        Assert.False(Shown(controller.getSuperHitButton));
        Play();
        Assert.True(Shown(controller.superHitButton));
        Place(Hero, -60f, 100f);
        Assert.True(RunUntil(() => Enemy.listEnemes.Count(e => e.GetOnGround() && e.transform.position.y < -9f) >= 2, 40f));
        Enemy[] landed = Enemy.listEnemes.Where(e => e.GetOnGround() && e.transform.position.y < -9f).ToArray();
        // Placed 3 left of the leftmost of at least two landed paratroopers, so the run sweeps
        // past all of them.
        Place(Hero, landed.Min(e => e.transform.position.x) - 3f, -9.19f);
        controller.ButtonHandlerSuperHit();
        // Using the super hit spends it, so its button hides at once.
        Assert.False(Shown(controller.superHitButton));
        Run(3f);
        Assert.All(landed, e => Assert.DoesNotContain(e, Enemy.listEnemes));
        // Every swept paratrooper is gone within 3 s and each scored, so at least 2 points.
        Assert.True(GameController.score >= 2);
    }

    [Fact]
    public void GameOverLeadsToTheHighscoreAndKeepsTheRecord()
    {
        Play();
        // Scores 1 with a strike, then stands on a second landed paratrooper to lose.
        Enemy enemy = StrikeLandedEnemy();
        Run(0.5f);
        Place(Hero, 60f, 100f);
        enemy = LandedEnemy();
        Place(Hero, enemy.transform.position.x, -9.19f);
        Assert.True(RunUntil(() => controller.gameOverCanvas.enabled, 3f));
        // Game over freezes game time.
        Assert.Equal(0f, Time.timeScale);
        Run(1.5f);
        AudioSource music = controller.GetComponent<AudioSource>();
        // Even with time frozen, after 1.5 s the music has stopped and its volume is 0.
        Assert.False(music.isPlaying || music.volume > 0f);
        controller.checkHighScore();
        // A score of 1 beats the default record of 0, so the highscore screen shows the new-record
        // text.
        Assert.True(controller.highscoreCanvas.enabled && controller.newHighText.enabled);
        Assert.Equal("Actual High score: 0 points", controller.actualHighscoreText.text);
        Assert.Equal("Your Score: 1 points", controller.newHighscoreText.text);
        Assert.Equal("Range: Solder", controller.rangeText.text);
        controller.hideHighScore();
        Assert.True(controller.menuCanvas.enabled);
        // Reloading the scene without deleting the prefs file shows the record of 1 was saved.
        Load();
        controller.showHighscore();
        Assert.Equal("Actual High score: 1 points", controller.actualHighscoreText.text);
    }

    [Fact]
    public void WinStopsTheGameAndStoresTheWinnerRank()
    {
        Play();
        // With the hero out of every reach, surviving 301 s reaches the win screen and freezes
        // time.
        Run(301f);
        Assert.True(Shown(controller.Medal) && Shown(controller.winnerText) && Shown(controller.winnerToMenuButton));
        Assert.Equal(0f, Time.timeScale);
        controller.HandlerWinnerGameOver();
        // The game-over canvas appears only after one more frame, with "Win" in place of a score.
        Run(Program.FrameSeconds);
        Assert.True(controller.gameOverCanvas.enabled);
        Assert.Equal("Win", controller.endscoreText.text);
        controller.checkHighScore();
        // The win stored rank Winner, so the highscore screen shows it with its medal.
        Assert.Equal("Range: Winner", controller.rangeText.text);
        Assert.True(Shown(controller.winnerMedal));
        controller.ButtonHandlerWinnerToMenu();
        Assert.True(controller.menuCanvas.enabled && !Shown(controller.winnerText));
    }

    [Fact]
    public void ShowMenuClearsTheField()
    {
        Play();
        AttackPlaneAhead();
        Assert.True(RunUntil(() => Roots("Bomb").Count > 0, 3f));
        // A knife thrown far from everything else adds a bullet, so every tag checked below has at
        // least one root object.
        Place(Hero, -60f, -9.19f);
        controller.ButtonHandlerShot();
        Run(0.2f);
        string[] tags = { "Aircraft", "Enemy", "Rocket", "Bullet", "Bomb", "Player" };
        Assert.All(tags, tag => Assert.NotEmpty(Roots(tag)));
        controller.showMenu();
        // After showMenu and one frame, no object with any of those tags is left, the hero
        // included.
        Run(Program.FrameSeconds);
        Assert.All(tags, tag => Assert.Empty(Roots(tag)));
        Assert.True(controller.menuCanvas.enabled);
        Assert.Equal(GlobalValues.GAME_STATE.MENU_STATE, GameController.GetGameState());
    }

    [Fact]
    public void ExitButtonAndBackKeyQuit()
    {
        int quits = 0;
        Action quit = () => quits++;
        // Removed in finally so the counter does not outlive this test.
        Application.quitting += quit;
        try
        {
            Input.heldKeys.Add(KeyCode.Escape);
            // Holding Escape for one frame quits once; the exit button quits again.
            Run(Program.FrameSeconds);
            Assert.Equal(1, quits);
            controller.ButtonHandlerExit();
            Assert.Equal(2, quits);
        }
        finally
        {
            Application.quitting -= quit;
        }
    }

    [Fact]
    public void RankFollowsTheScoreUntilWinnerIsStored()
    {
        // Each pair is a score and the rank it must earn: 5 Solder, 15 Sergeant, 25 Fighter, 37
        // Veteran, 45 Defender, 50 Hero, 99 Hero.
        var ranks = new[] { (5, "Solder"), (15, "Sergeant"), (25, "Fighter"), (37, "Veteran"), (45, "Defender"), (50, "Hero"), (99, "Hero") };
        foreach (var (score, rank) in ranks)
        {
            GameController.score = score;
            controller.checkHighScore();
            Assert.Equal("Range: " + rank, controller.rangeText.text);
        }
        // A stored Winner rank overrides a score of 12, which would otherwise earn a lower rank,
        // and shows the winner medal.
        PlayerPrefs.SetString("Range", "Winner");
        GameController.score = 12;
        controller.checkHighScore();
        Assert.Equal("Range: Winner", controller.rangeText.text);
        Assert.True(Shown(controller.winnerMedal));
    }

    [Fact]
    public void CloudsAreReleasedDriftRightAndAreRemovedPast26()
    {
        Func<GameObject[]> clouds = () => Engine.Objects.Where(o => o.name == "Cloud(Clone)").ToArray();
        // Exactly one cloud exists right after the scene loads, before any game starts.
        GameObject first = Assert.Single(clouds());
        float x = first.transform.position.x;
        Run(1f);
        // It drifts right by between 0.4 and 1.14 units per second.
        Assert.InRange(first.transform.position.x - x, 0.4f, 1.14f);
        Assert.True(RunUntil(() => clouds().Length == 2, 9f));
        // Placed just short of 26, it passes 26 in one frame and is destroyed.
        Place(first, 25.99f, 9f);
        Run(Program.FrameSeconds);
        Assert.False(first);
    }

    [Fact]
    public void BombExplosionGrows()
    {
        Play();
        AttackPlaneAhead();
        Assert.True(RunUntil(() => Roots("Bomb").Any(b => Shown(b.GetComponent<Bomb>().explodeGO.transform)), 5f));
        // The first bomb whose explosion is shown; one frame is run before the scale is read, so
        // growth is measured from then on.
        Transform explosion = Roots("Bomb").First(b => Shown(b.GetComponent<Bomb>().explodeGO.transform)).GetComponent<Bomb>().explodeGO.transform;
        Run(Program.FrameSeconds);
        Vector3 scale = explosion.localScale;
        Run(0.3f);
        // Over 0.3 s the explosion grows 0.3 in x and y, one unit per second, while z is left
        // alone.
        Assert.Equal(scale.x + 0.3f, explosion.localScale.x, 3);
        Assert.Equal(scale.y + 0.3f, explosion.localScale.y, 3);
        Assert.Equal(scale.z, explosion.localScale.z);
    }
}
