/*
 * Pins the game's numeric rules with the same helpers: the tilt's dead zone, its top speed and
 * where the hero stops, the knife's cooldown and lifetime, the strike's facing and reach, a
 * parachute that no longer slows a fall after being struck, the bonus for downing an attack plane,
 * and ending below the stored record.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public partial class GameTests
{
    [Fact]
    public void TiltHasADeadZoneAClampAndStopsShortOfTheBorders()
    {
        Play(false);
        Input.acceleration = new Vector3(0.05f, 0f);
        // A tilt of 0.05 falls in the dead zone and moves nothing.
        Run(0.2f);
        Assert.Equal(-5.67443f, Hero.transform.position.x, 3);
        Input.acceleration = new Vector3(3f, 0f);
        Run(0.3f);
        // A tilt of 3 moves 6 in 0.3 s, 20 units per second, so the tilt is clamped to 2 at ten
        // units per tilt.
        Assert.Equal(-5.67443f + 6f, Hero.transform.position.x, 3);
        Run(1f);
        // Another second would move 20 more, but he stops about 11.66 on the right; tilting left,
        // he stops about -11.67, both inside the ±12 borders.
        Assert.Equal(-5.67443f + 26 * 2f / 3f, Hero.transform.position.x, 3);
        Input.acceleration = new Vector3(-2f, 0f);
        Run(2f);
        Assert.Equal(-11.67443f, Hero.transform.position.x, 3);
    }

    [Fact]
    public void KnifeHasAOneSecondCooldownAndIsGoneAboveTheRoof()
    {
        Play(false);
        controller.ButtonHandlerShot();
        // After 0.2 s the single knife is above 1.2 over the hero and below -7.
        Run(0.2f);
        GameObject knife = Assert.Single(Roots("Bullet"));
        Assert.InRange(knife.transform.position.y, -9.19f + 1.2f, -7f);
        Run(0.4f);
        // The second shot at 0.6 s is ignored; the one at 1.6 s is accepted, so the cooldown ends
        // between those times.
        controller.ButtonHandlerShot();
        Run(0.3f);
        Assert.Single(Roots("Bullet"));
        Run(0.7f);
        controller.ButtonHandlerShot();
        Run(0.2f);
        Assert.Equal(2, Roots("Bullet").Count);
        Assert.True(RunUntil(() => !knife, 4f));
        // The first knife outlives the second shot but is gone within 4 s more, above the roof.
        Assert.True(knife.transform.position.y > GlobalValues.RoofY);
    }

    [Fact]
    public void StrikeReachesOnlyTheFacingSideWithin2Point4AndATouchDuringItKillsTheParatrooper()
    {
        Play();
        Enemy enemy = LandedEnemy();
        // The hero has not turned and faces right, so a paratrooper 2.2 behind him is out of
        // reach.
        Place(Hero, enemy.transform.position.x + 2.2f, -9.19f);
        controller.ButtonHandlerHit();
        Run(0.2f);
        Assert.Contains(enemy, Enemy.listEnemes);
        Place(Hero, 60f, 100f);
        Run(1f);
        // Facing it but 2.5 away is just outside the 2.4 reach.
        Place(Hero, enemy.transform.position.x - 2.5f, -9.19f);
        controller.ButtonHandlerHit();
        Run(0.2f);
        Assert.Contains(enemy, Enemy.listEnemes);
        Place(Hero, 60f, 100f);
        Run(1f);
        // Striking while hidden and then overlapping the paratrooper within one frame kills it
        // from behind, and that touch does not end the game.
        controller.ButtonHandlerHit();
        Place(Hero, enemy.transform.position.x + 0.5f, -9.19f);
        Run(Program.FrameSeconds);
        Assert.DoesNotContain(enemy, Enemy.listEnemes);
        Assert.Equal(1, GameController.score);
        Run(2f);
        Assert.False(controller.gameOverCanvas.enabled);
    }

    [Fact]
    public void HitParachuteNoLongerSlowsTheFall()
    {
        Play();
        Enemy landed = LandedEnemy();
        Assert.True(RunUntil(() => Enemy.listEnemes.Any(e => e.transform.position.y > 4f), 10f));
        Transform falling = Enemy.listEnemes.First(e => e.transform.position.y > 4f).transform;
        Run(0.5f);
        // The landed paratrooper is dropped 2.9 above the falling one, onto its parachute.
        Place(landed.gameObject, falling.position.x, falling.position.y + 2.9f);
        float y = falling.position.y;
        Run(0.5f);
        // It then drops more than 2.3 in 0.5 s, faster than the 1 to 4 per second measured under a
        // parachute.
        Assert.True(y - falling.position.y > 2.3f);
    }

    [Fact]
    public void RocketDownsAnAttackPlaneForTen()
    {
        Play();
        // An attack plane downed by a rocket scores 10.
        Assert.Equal(10, DownWithRocket(Find<AircraftGun>));
    }

    [Fact]
    public void ScoreBelowTheRecordGoesBackToTheMenu()
    {
        // The record is 5 and the hero stays in reach, so he loses with 0 points.
        PlayerPrefs.SetInt("RecordScore", 5);
        Play(false);
        Assert.True(RunUntil(() => controller.gameOverCanvas.enabled, 30f));
        controller.checkHighScore();
        // Below the record, checkHighScore goes straight back to the menu without the highscore
        // screen and removes the hero.
        Assert.True(controller.menuCanvas.enabled && !controller.highscoreCanvas.enabled);
        Assert.False(Hero);
    }
}
