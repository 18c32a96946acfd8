// The prefabs of the game and tutorial scenes: those Resources.Load asks for, registered by name,
// and those only fields point at, kept here. Register runs at the start of each scene build.
using UnityEngine;

public static class Prefabs
{
    /// <summary>
    /// Register overwrites these fields on each call, so each scene build gets freshly made
    /// objects.
    /// </summary>
    public static GameObject Explosion, EarthExplosion, CometExplosion, CoinPopUp, Missile, TargetSign;

    public static void Register()
    {
        // Explosion lasts 0.5 seconds and EarthExplosion 2 seconds. Each field keeps the value
        // that Engine.Prefab returns.
        Explosion = Engine.Prefab(Kit.Effect("Explosion", 0.5f));
        EarthExplosion = Engine.Prefab(Kit.Effect("EarthExplosion", 2f));
        // The tag and the radius-3 trigger are added before Engine.Prefab is called, so the
        // registered object already carries both.
        CometExplosion = Kit.Effect("CometExplosion", 0.5f);
        CometExplosion.tag = "Comet Explosion";
        Kit.Sphere(CometExplosion, 3f);
        Engine.Prefab(CometExplosion);
        // CoinPopUp lasts 1.5 seconds and holds its value in a yellow TextMesh child named
        // popUpCoinValue.
        CoinPopUp = Kit.Effect("CoinPopUp", 1.5f);
        Kit.Add<CoinValuePopupMover>(CoinPopUp);
        Kit.Make<TextMesh>("popUpCoinValue", CoinPopUp.transform).color = Color.yellow;
        Engine.Prefab(CoinPopUp);
        TargetSign = Kit.Obj("TargetSign");
        Kit.Add<SpriteRenderer>(TargetSign).color = Color.red;
        Engine.Prefab(TargetSign);
        // The missile is built last among these because MakeMissile reads Explosion and
        // TargetSign.
        Missile = Engine.Prefab(MakeMissile());

        // These names are what later Resources.Load calls ask for, as GameScene does with a1, c1
        // and Lazer.
        Resources.Register("a1", Meteor());
        Resources.Register("c1", Comet());
        Resources.Register("c2", BabyComet());
        // t1 and t2 differ only in force range and radius: 1 to 2 at radius 1, against 1.5 to 2.5
        // at radius 1.2.
        Resources.Register("t1", Twins("t1", 1f, 2f, 1f));
        Resources.Register("t2", Twins("t2", 1.5f, 2.5f, 1.2f));
        Resources.Register("v1", Exploder("v1", false));
        Resources.Register("v2", Exploder("v2", true));
        Resources.Register("f1", Boss());
        Resources.Register("BlackHole", BlackHole());
        Resources.Register("TeleportEffect", Teleport("TeleportEffect"));
        Resources.Register("TeleportEffect1", Teleport("TeleportEffect1"));
        Resources.Register("Lazer", Bullet("Lazer", 0.3f, 25f));
        Resources.Register("Lazer2", Bullet("Lazer2", 0.35f, 30f));
        Resources.Register("DoubleLazer", DoubleLazer());
        // HyperBeam takes Explosion, so the beam has to be built after that field is set.
        GameObject beam = Body("HyperBeamEmpty", null, "Bullet", 0.4f, new Color(0, 1, 1));
        Kit.Add<HyperBeam>(beam).explosion = Explosion;
        Resources.Register("HyperBeamEmpty", beam);
        // A 0.5-second effect with a radius-25 trigger, tagged the same as the comet explosion.
        GameObject wave = Kit.Effect("ShockWaveWithCollider", 0.5f);
        wave.tag = "Comet Explosion";
        Kit.Sphere(wave, 25f);
        Resources.Register("ShockWaveWithCollider", wave);
    }

    /// <summary>An object with a trigger sphere and a coloured placeholder sprite.</summary>
    static GameObject Body(string name, Transform parent, string tag, float radius, Color color)
    {
        GameObject go = Kit.Obj(name, parent, tag);
        // Kit.Sphere defaults to a trigger, so every body built here has a trigger collider.
        Kit.Sphere(go, radius);
        Kit.Add<SpriteRenderer>(go).color = color;
        return go;
    }

    static void SmallHit(GameObject go)
    {
        // This one hit handler serves a1, c2, the twins and the exploders. It reads Explosion and
        // CoinPopUp, so both must be set before any of them is built.
        var hit = Kit.Add<BabyCometDestoyOnImpact>(go);
        hit.explosion = Explosion;
        hit.coinPopUpgo = CoinPopUp;
    }

    static GameObject Meteor()
    {
        // The a1 root is an empty holder whose only child, Twin1, carries the collider and all the
        // scripts.
        GameObject root = Kit.Obj("a1");
        Kit.Add<DestroyIfSingleChildIsNull>(root);
        GameObject rock = Body("Twin1", root.transform, "Enemy", 1f, Color.gray);
        Kit.Add<TheRotationIlike>(rock);
        Kit.Add<MeteorRotator>(rock);
        SmallHit(rock);
        return root;
    }

    static GameObject Comet()
    {
        GameObject comet = Body("c1", null, "Enemy", 1f, Color.blue);
        // c1 has its own hit handler, a force of 1.5 against c2's 3, and a Tail child with a white
        // sprite.
        Kit.Add<CometController>(comet).force = 1.5f;
        var hit = Kit.Add<CometDestoyOnImpact>(comet);
        hit.explosion = Explosion;
        hit.coinPopUpgo = CoinPopUp;
        GameObject tail = Kit.Obj("Tail", comet.transform);
        Kit.Add<SpriteRenderer>(tail).color = Color.white;
        Kit.Add<cometTailrotation>(tail);
        return comet;
    }

    static GameObject BabyComet()
    {
        // c2 is smaller, with a radius of 0.7 against c1's 1.
        GameObject comet = Body("c2", null, "Enemy", 0.7f, Color.blue);
        Kit.Add<BabyCometController>(comet).Force = 3f;
        SmallHit(comet);
        return comet;
    }

    static GameObject Twins(string name, float minForce, float maxForce, float radius)
    {
        GameObject root = Kit.Obj(name);
        Kit.Add<DestroyIfChildIsNull>(root);
        foreach (string twin in new[] { "Twin1", "Twin2" })
        {
            GameObject go = Body(twin, root.transform, "Enemy", radius, Color.green);
            // The twins sit 2.4 units apart, at x -1.2 and x 1.2 under the root.
            go.transform.localPosition = new Vector3(twin == "Twin1" ? -1.2f : 1.2f, 0, 0);
            var mover = Kit.Add<TwinController>(go);
            mover.minForce = minForce;
            mover.maxForce = maxForce;
            SmallHit(go);
        }
        return root;
    }

    /// <summary>
    /// v1, v2: the child flies at Earth; its parent leaves a comet explosion once it is gone. The
    /// tumble and v2's wobble sit on a model under "Twin1": there ExploderController's facing would
    /// undo the tumble, and VibratingChildController would pin its local y to the parent's (the
    /// spawn point), so a v2 spawned on the top or bottom edge would never reach Earth.
    /// </summary>
    static GameObject Exploder(string name, bool vibrating)
    {
        GameObject root = Kit.Obj(name);
        Kit.Add<ExploderDestroyIfSingleChildIsNull>(root).cometExplosion = CometExplosion;
        // The core, named Twin1, holds the collider, the controller and the hit handler; the
        // visuals go on its Model child.
        GameObject core = Body("Twin1", root.transform, "Enemy", 1f, new Color(1, 0.5f, 0));
        Kit.Add<ExploderController>(core);
        SmallHit(core);
        GameObject model = Kit.Obj("Model", core.transform);
        Kit.Add<ExploderRotator>(model);
        if (vibrating)
        {
            // Only v2's model gets a red sprite and a wobble with amplitude 0.3 and curve speed
            // 20.
            Kit.Add<SpriteRenderer>(model).color = Color.red;
            var wobble = Kit.Add<VibratingChildController>(model);
            wobble.Amplitude = 0.3f;
            wobble.CurveSpeed = 20f;
        }
        return root;
    }

    static GameObject Boss()
    {
        GameObject boss = Body("f1", null, "Enemy", 1.5f, Color.red);
        Kit.Add<FiringCometController>(boss).Force = 1.5f;
        var hit = Kit.Add<FireCometDestoyOnImpact>(boss);
        hit.explosion = Explosion;
        hit.coinPopUpgo = CoinPopUp;
        // A green health bar placed 2 units above the boss's centre.
        hit.healthBar = Kit.Obj("healthBar", new Vector3(0, 2, 0), boss.transform);
        Kit.Add<SpriteRenderer>(hit.healthBar).color = Color.green;
        return boss;
    }

    /// <summary>Root tagged Bhole; the pull field is the child "BlackHole", the event horizon a small one.</summary>
    static GameObject BlackHole()
    {
        GameObject root = Kit.Obj("BlackHole", null, "Bhole");
        Kit.Add<SpriteRenderer>(root).color = Color.black;
        // The pull field has radius 5 and the event horizon 0.5. Each child is tagged with its own
        // name, and the root itself has no collider.
        Kit.Sphere(Kit.Obj("BlackHole", root.transform, "BlackHole"), 5f);
        Kit.Sphere(Kit.Obj("EventHorizon", root.transform, "EventHorizon"), 0.5f);
        return root;
    }

    /// <summary>The wrap effect; its sprite fades with CrossFadeAlpha while it lasts.</summary>
    static GameObject Teleport(string name)
    {
        GameObject effect = Kit.Effect(name, 0.5f);
        Kit.Add<SpriteRenderer>(effect).color = new Color(0, 1, 1);
        // The teleport effect lasts 0.5 seconds and has a cyan sprite.
        Kit.Add<CrossFadeAlpha>(effect);
        return effect;
    }

    static GameObject Bullet(string name, float radius, float speed)
    {
        GameObject bullet = Body(name, null, "Bullet", radius, Color.yellow);
        // Lazer moves at speed 25 with radius 0.3; Lazer2 moves at 30 with radius 0.35.
        Kit.Add<LazerMover>(bullet).speed = speed;
        return bullet;
    }

    static GameObject DoubleLazer()
    {
        GameObject root = Kit.Obj("DoubleLazer");
        // One mover on the root carries both bullets, placed 0.8 apart. The root itself has no
        // collider.
        Kit.Add<LazerMover>(root).speed = 30f;
        Body("LazerL", root.transform, "Bullet", 0.3f, Color.yellow).transform.localPosition = new Vector3(-0.4f, 0, 0);
        Body("LazerR", root.transform, "Bullet", 0.3f, Color.yellow).transform.localPosition = new Vector3(0.4f, 0, 0);
        return root;
    }

    static GameObject MakeMissile()
    {
        GameObject missile = Body("Missile", null, "Bullet", 0.4f, Color.white);
        // The missile adds a Rigidbody and an AudioSource to the usual trigger body.
        Kit.Add<Rigidbody>(missile);
        Kit.Add<AudioSource>(missile);
        var control = Kit.Add<missileController>(missile);
        control.speed = 5f;
        // Speed 5 and kP 3 are set on the controller.
        control.kP = 3f;
        control.explosion = Explosion;
        control.targetSign = TargetSign;
        // flame holds the child named WhiteSmoke, and smoke holds the one named Torch (1).
        control.flame = Kit.Make<ParticleSystem>("WhiteSmoke", missile.transform);
        control.smoke = Kit.Make<ParticleSystem>("Torch (1)", missile.transform);
        return missile;
    }
}
