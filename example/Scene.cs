// The start's scene: builds in code what Unity would load from the scene and the prefabs, blank placeholders for the art.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Each row is one screen: the first name is both the canvas object and the GameController
    /// field that receives its Canvas, and the rest become child objects whose field type decides
    /// which component they get, so each name must match a public field.
    /// </summary>
    static readonly string[][] screens =
    {
        new[] { "menuCanvas", "getSuperHitButton" },
        new[] { "instructionsPCCanvas" },
        new[] { "instructionsCanvas", "ControlText", "ButtonDismissFromInstr", "ButtonPlayFromInstr" },
        new[] { "highscoreCanvas", "actualHighscoreText", "newHighscoreText", "newHighText", "rangeText", "winnerMedal" },
        new[] { "gameCanvas", "scoreText", "remainTimeText", "throwKnifeButton", "hitButton", "superHitButton", "winnerText", "Medal", "winnerToMenuButton" },
        new[] { "gameOverCanvas", "endscoreText" },
    };

    /// <summary>
    /// Set at the start of Load, before Aircraft() copies it onto both aircraft templates.
    /// </summary>
    static int aircraftLayer;

    public static GameController Load()
    {
        // Reset empties the engine first, so no objects from an earlier Load remain.
        Engine.Reset();
        aircraftLayer = LayerMask.NameToLayer("Aircraft");
        // Objects on the aircraft layer pass through everything on the default layer.
        Physics.IgnoreLayerCollision(aircraftLayer, LayerMask.NameToLayer("Default"));
        var prefabs = new GameObject("Prefabs");
        // The templates sit under an inactive root, so they never Start, never Update and are
        // never printed; copies made by Instantiate have no parent and so come out active.
        prefabs.SetActive(false);

        GameObject knife = Child(prefabs, "Knife", 0f, 0f, "Bullet");
        Box(knife, 0.3f, 0.6f).isTrigger = true;
        knife.AddComponent<Bullet>();

        GameObject superHit = Child(prefabs, "SuperHit", 0f, 0f, "SuperHit");
        Box(superHit, 1f, 2f).isTrigger = true;
        superHit.AddComponent<SpriteRenderer>();
        superHit.AddComponent<SuperHit>();

        GameObject hero = Child(prefabs, "Player", 0f, 0f, "Player");
        Box(hero, 1f, 2f);
        hero.AddComponent<Rigidbody>().useGravity = false;
        hero.AddComponent<AudioSource>();
        var player = hero.AddComponent<Player>();
        // Instantiate only rewires references to objects inside the copied tree, so these keep
        // pointing at the templates.
        player.prefabBullet = knife;
        player.prefabSuperHit1 = superHit;
        var heroAnimator = Sprite(hero, "Sprite", typeof(PlayerAnimHelper), typeof(Animator)).GetComponent<Animator>();
        // After the shoot bool turns true, Shoot is sent to the sprite's scripts at 0.1 s and
        // ShootFinish at 0.3 s.
        heroAnimator.AddClip("shoot", (0.1f, "Shoot"), (0.3f, "ShootFinish"));
        heroAnimator.AddClip("hit", (0.1f, "Hit"), (0.4f, "HitFinish"));
        heroAnimator.AddClip("fall", (0.5f, "FailFinish"));
        Child(hero, "ShotPoint", 0f, 1.2f);

        GameObject enemy = Child(prefabs, "Enemy", 0f, 0f, "Enemy");
        enemy.AddComponent<Rigidbody>().drag = 3f;
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<Enemy>();
        // The enemy's destroy clip sends DestroyFinish 0.5 s after the destroy bool turns true.
        Sprite(enemy, "EnemySprite", typeof(EnemyAnimHelper), typeof(Animator)).GetComponent<Animator>().AddClip("destroy", (0.5f, "DestroyFinish"));
        // The enemy's root has no collider; hits land on this tagged child, and the parachute gets
        // its own box 1.5 above it.
        Box(Child(enemy, "ColliderObject", 0f, 0f, "Enemy"), 1f, 2f);
        Child(enemy, "SpriteParasuit", 0f, 1.5f);
        Box(Child(enemy, "ColliderParasuit", 0f, 1.5f), 1.5f, 1f).gameObject.AddComponent<Parasuit>();

        GameObject bomb = Child(prefabs, "Bomb", 0f, 0f, "Bomb");
        Box(bomb, 0.5f, 0.5f);
        bomb.AddComponent<Rigidbody>();
        Sprite(bomb, "Sprite");
        // The explosion starts inactive, and activating it plays its unnamed clip from the start.
        bomb.AddComponent<Bomb>().explodeGO = Explosion(bomb, typeof(BombAnimHelper), typeof(Grow));

        GameObject rocket = Child(prefabs, "Rocket", 0f, 0f, "Rocket");
        rocket.AddComponent<Rigidbody>().drag = 3f;
        var rocketScript = rocket.AddComponent<Rocket>();
        Sprite(rocket, "Sprite");
        Child(rocket, "SpriteParasuit", 0f, 1.2f);
        Box(Child(rocket, "ColliderObject"), 0.6f, 1.5f);
        // The trail hangs one unit below the rocket and stays hidden until something activates it.
        rocketScript.TrailOb = Child(rocket, "Trail", 0f, -1f);
        rocketScript.TrailOb.SetActive(false);
        rocketScript.ExplodeOb = Explosion(rocket, typeof(RocketAnimHelper));

        GameObject aircraft = Aircraft(prefabs, "Aircraft");
        aircraft.AddComponent<Aircraft>().prefabEnemy = enemy;
        GameObject aircraftGun = Aircraft(prefabs, "AircraftGun");
        aircraftGun.AddComponent<AircraftGun>().prefabBomb = bomb;

        GameObject cloud = Child(prefabs, "Cloud");
        cloud.AddComponent<CloudMove>();
        // The cloud spawner sits at (-20, 9) and is given the single cloud template.
        Place(new GameObject("Clouds"), -20f, 9f).AddComponent<InstantiateSprite>().clouds = new[] { cloud };

        foreach (string side in new[] { "Left", "Right" })
        {
            // There is one aircraft spawner per side, at x -14 and 14, both at y 6.
            var spawn = Place(new GameObject("SpawnAircrafts" + side), side == "Left" ? -14f : 14f, 6f).AddComponent<SpawnAircrafts>();
            spawn.prefabAircraft = aircraft;
            spawn.prefabAircraftGun = aircraftGun;
        }
        Place(new GameObject("SpawnRocket"), 0f, 10f).AddComponent<SpawnRocket>().prefabRocket = rocket;
        Place(new GameObject("bolrderRight"), 12f, -9.19f);
        Place(new GameObject("borderLeft"), -12f, -9.19f);
        // A box 200 wide at y -10.7 serves as the ground.
        Box(Place(new GameObject("Ground"), 0f, -10.7f), 200f, 1f);

        var controllerObject = new GameObject("GameController");
        controllerObject.AddComponent<AudioSource>();
        var controller = controllerObject.AddComponent<GameController>();
        controller.prefabPlayer = hero;
        foreach (string[] screen in screens)
        {
            var canvas = new GameObject(screen[0]);
            typeof(GameController).GetField(screen[0]).SetValue(controller, canvas.AddComponent<Canvas>());
            foreach (string name in screen.Skip(1))
            {
                FieldInfo field = typeof(GameController).GetField(name);
                GameObject element = Child(canvas, name);
                // AddComponent(Type) builds whatever type the field declares, such as Text or
                // Button, and that same instance is stored in the field.
                field.SetValue(controller, element.AddComponent(field.FieldType));
            }
        }
        // The super hit button and both medals start hidden, while their canvases stay enabled.
        controller.superHitButton.gameObject.SetActive(false);
        controller.Medal.gameObject.SetActive(false);
        controller.winnerMedal.gameObject.SetActive(false);
        return controller;
    }

    /// <summary>
    /// The parent is set first and the position after, so x and y are relative to the parent; the
    /// tag defaults to Untagged, which Print skips for non-canvas objects.
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x = 0f, float y = 0f, string tag = "Untagged")
    {
        var child = new GameObject(name) { tag = tag };
        child.transform.parent = parent.transform;
        return Place(child, x, y);
    }

    static GameObject Place(GameObject gameObject, float x, float y)
    {
        gameObject.transform.localPosition = new Vector3(x, y);
        return gameObject;
    }

    /// <summary>
    /// Adds a box of the given width and height with a depth of 1; callers mark it as a trigger
    /// where needed.
    /// </summary>
    static Collider Box(GameObject gameObject, float width, float height)
    {
        var collider = gameObject.AddComponent<Collider>();
        collider.size = new Vector3(width, height, 1f);
        return collider;
    }

    /// <summary>
    /// Makes a child that carries a SpriteRenderer followed by each listed component in order, so
    /// GetComponent on it finds the first match in that order.
    /// </summary>
    static GameObject Sprite(GameObject parent, string name, params System.Type[] components)
    {
        GameObject sprite = Child(parent, name);
        sprite.AddComponent<SpriteRenderer>();
        foreach (System.Type component in components)
        {
            sprite.AddComponent(component);
        }
        return sprite;
    }

    /// <summary>
    /// Makes an inactive child named explode holding the given scripts and an Animator whose
    /// unnamed clip sends Explode at 0.1 s and DestroyFinish at 0.5 s; SetActive(true) starts that
    /// clip.
    /// </summary>
    static GameObject Explosion(GameObject parent, params System.Type[] scripts)
    {
        GameObject explosion = Child(parent, "explode");
        explosion.SetActive(false);
        foreach (System.Type script in scripts)
        {
            explosion.AddComponent(script);
        }
        explosion.AddComponent<Animator>().AddClip(null, (0.1f, "Explode"), (0.5f, "DestroyFinish"));
        return explosion;
    }

    /// <summary>
    /// Builds one aircraft template: the root and its Collider child are both tagged Aircraft and
    /// put on the aircraft layer, with a 3 by 1 box, a sprite and an explosion.
    /// </summary>
    static GameObject Aircraft(GameObject prefabs, string name)
    {
        GameObject aircraft = Child(prefabs, name, 0f, 0f, "Aircraft");
        aircraft.layer = aircraftLayer;
        Sprite(aircraft, "Sprite");
        GameObject collider = Child(aircraft, "Collider", 0f, 0f, "Aircraft");
        collider.layer = aircraftLayer;
        Box(collider, 3f, 1f);
        Explosion(aircraft, typeof(ExplodeTargetHelper));
        return aircraft;
    }
}
