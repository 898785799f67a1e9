// The host's part: the prefabs Resources.Load asks for, as blank placeholders with the components, names,
// children, layers and colliders the game's scripts read.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Host.Placeholders;

namespace Host
{
    /// <summary>
    /// Registers a factory for each Resources path the game loads and builds the object tree for
    /// that path when the factory is invoked, so every load gets its own placeholder.
    /// </summary>
    public static class Prefabs
    {
        /// <summary>
        /// One material is registered for each colour, under
        /// ShipMaterials/StarSparrow_&lt;colour&gt;, so the eight names give eight material paths.
        /// </summary>
        public static readonly string[] SkinColours = { "Black", "Blue", "Cyan", "Green", "Orange", "Purple", "Red", "Yellow" };
        /// <summary>
        /// BuildMainUI names its LoadSceneNode slots by index from this array, and it fills 11
        /// slots, so indices 0 to 10 are read there.
        /// </summary>
        public static readonly string[] SceneNodes = { "Planet_1", "Planet_2", "Planet_3", "Planet_4", "Planet_5", "Scifi_Structure_2", "Scifi_Structure_17", "Sun", "Station", "Asteroids", "Nebula", "Air_Road" };
        /// <summary>
        /// Player and Rival each get one clip per name, in this order, so an index into their
        /// sounds array meets the same name on both racers.
        /// </summary>
        static readonly string[] RacerSounds = { "SpeedBoost", "quanli", "xiaoyin5", "win", "bonus_01", "Explosion", "rocket", "danqi", "xiaoyin2", "bonus_03", "SlowDown" };

        public static void Register()
        {
            // The copy into n matters because the for loop's i is one variable shared by every
            // iteration; lambdas capturing i would all see 10 once the loop ends. With n, path
            // StarSparrowModular3 builds Ship(3).
            for (int i = 1; i <= 9; i++) { int n = i; Resources.RegisterPrefab("scene/player/StarSparrowModular" + n, () => Ship(n)); }
            foreach (var colour in SkinColours)
                Resources.Register("ShipMaterials/StarSparrow_" + colour, () => new Material { name = "StarSparrow_" + colour });
            // Each node is registered under its own name, and SceneNode picks the extra components
            // from that name.
            foreach (var node in SceneNodes) { string n = node; Resources.RegisterPrefab("scene/scenenode/" + n, () => SceneNode(n)); }
            Resources.RegisterPrefab("scene/Player", Player);
            Resources.RegisterPrefab("scene/PlayerAI", Rival);
            Resources.RegisterPrefab("scene/CanvasCombat", CanvasCombat);
            // A bare object holding only the RectTransform that Child always adds.
            Resources.RegisterPrefab("scene/DigitHit123", () => Child((Transform)null, "DigitHit123"));
            Resources.RegisterPrefab("Cameraweozhji", FinishCamera);
            // Coins sit on layer 12 and the finish line on layer 11, the layers Solid's summary
            // lists for the ships' casts.
            Resources.RegisterPrefab("prefab/Coin", () => Solid("Coin", 12));
            Resources.RegisterPrefab("prefab/FinishLine", () => Solid("FinishLine", 11));
            // The three pick-ups share layer 9, and each gets a child "Cube" with its own
            // MeshRenderer.
            foreach (var pickup in new[] { "SpeedPowerup", "RollDJ", "RollDJJC" })
            {
                string p = pickup;
                Resources.RegisterPrefab("prefab/" + p, () => { var go = Solid(p, 9); Child(go.transform, "Cube", typeof(MeshRenderer)); return go; });
            }
            // KitStatus counts SlideMotion objects, so each Block spawned adds one to its "blocks"
            // figure.
            Resources.RegisterPrefab("prefab/Block", () => { var go = Solid("Block", 0); go.AddComponent<SlideMotion>(); return go; });
            Resources.RegisterPrefab("prefab/Misslile", () => Missile("Misslile"));
            Resources.RegisterPrefab("prefab/MisslileSuper", () => Missile("MisslileSuper"));
            Resources.RegisterPrefab("RocksPrefabFile/Rock", () => Solid("Rock", 0));
            Resources.RegisterPrefab("TerrainPrefabFile/Ground", () => Child((Transform)null, "Ground", typeof(MeshRenderer), typeof(UVScroller)));
            Resources.RegisterPrefab("CityPrefabFile/Tower", () => Child((Transform)null, "Tower", typeof(MeshRenderer)));
            Resources.RegisterPrefab("PlanetPrefabFile/Planet", () => Child((Transform)null, "Planet", typeof(MeshRenderer), typeof(Xuanzhuang)));
            // A portrait canvas with a 1080 by 1920 reference resolution, carrying the orientation
            // adapter and the main list.
            Resources.RegisterPrefab("FunctionTest/MainDeskTop", () =>
            {
                var canvas = Root<Canvas>("MainDeskTop");
                canvas.gameObject.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
                var adapter = canvas.gameObject.AddComponent<FenvaDex.Union.ScreenOrentationAdapterScript>();
                // The canvas field is private, so it is found with NonPublic; if no such field
                // exists GetField returns null and SetValue throws a NullReferenceException.
                typeof(FenvaDex.Union.ScreenOrentationAdapterScript).GetField("canvas", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(adapter, canvas);
                // Fill gives the list script's unset engine-typed fields child placeholders under
                // the canvas.
                Fill(canvas.gameObject.AddComponent<FenvaDex.Union.MainListScript>());
                return canvas.gameObject;
            });
        }

        /// <summary>A ship model: three upgrade sections and two engines whose flames the race stretches.</summary>
        static GameObject Ship(int n)
        {
            // The ship's root is a LevelController named after the model number, for example
            // StarSparrowModular3.
            var level = Root<LevelController>("StarSparrowModular" + n);
            Child(level, "Body", typeof(MeshRenderer));
            Child(level, "penguan1", typeof(MeshRenderer));
            Child(level, "penguan2", typeof(MeshRenderer));
            // The three sections are set before Fill, which only touches unset fields, so these
            // named children are kept.
            level.level1 = Child(level, "level1", typeof(MeshRenderer));
            level.level2 = Child(level, "level2", typeof(MeshRenderer));
            level.level3 = Child(level, "level3", typeof(MeshRenderer));
            // Engines is given two children now; Fill replaces only null or empty arrays, so it
            // leaves these two in place.
            level.Engines = new[] { Child(level, "Engine1", typeof(ParticleSystemRenderer)), Child(level, "Engine2", typeof(ParticleSystemRenderer)) };
            // Both engines start inactive.
            foreach (var e in level.Engines) e.SetActive(false);
            // Other empty arrays get two placeholders each.
            Fill(level, 2);
            return level.gameObject;
        }

        /// <summary>
        /// Components follow the name: Air_Road scrolls its UVs, Planet_1 to Planet_5 rotate,
        /// Asteroids scale randomly, Nebula gets particles; Scifi_Structure_2, Scifi_Structure_17,
        /// Sun and Station keep only a MeshRenderer.
        /// </summary>
        static GameObject SceneNode(string name)
        {
            var go = Child((Transform)null, name, typeof(MeshRenderer));
            if (name == "Air_Road") go.AddComponent<UVScroller>();
            else if (name.StartsWith("Planet")) go.AddComponent<Xuanzhuang>();
            else if (name == "Asteroids")
            {
                var scaler = go.AddComponent<RandomScaler>();
                // The scaler's range runs from half size to one and a half times size on each
                // axis.
                scaler.minScale = new Vector3(0.5f, 0.5f, 0.5f);
                scaler.maxScale = new Vector3(1.5f, 1.5f, 1.5f);
            }
            else if (name == "Nebula") { go.AddComponent<ParticleSystem>(); go.AddComponent<ParticleSystemRenderer>(); go.AddComponent<CircuitTextureScroll>(); }
            return go;
        }

        /// <summary>A track object the ships' casts meet: layer 0 obstacle, 9 pick-up, 11 finish line, 12 coin.</summary>
        static GameObject Solid(string name, int layer)
        {
            // Each solid is a root with a MeshRenderer and BoxCollider.
            var go = Child((Transform)null, name, typeof(MeshRenderer), typeof(BoxCollider));
            go.layer = layer;
            return go;
        }

        static GameObject Missile(string name)
        {
            // A missile has a BoxCollider and its game script on the root but no MeshRenderer, and
            // a particle trail on a child.
            var go = Child((Transform)null, name, typeof(BoxCollider), typeof(daodanzuizhongnwe));
            Child(go.transform, "Trail", typeof(ParticleSystem), typeof(ParticleSystemRenderer));
            return go;
        }

        static GameObject FinishCamera()
        {
            // The finish camera's child "xunzhang" starts hidden.
            var cam = Root<Camera>("Cameraweozhji");
            Child(cam, "xunzhang").SetActive(false);
            return cam.gameObject;
        }

        /// <summary>Effects both racers carry; the boost effect holds the shield texture at shieldPath.</summary>
        static void Effects(Component racer, string shieldPath)
        {
            // Fill must run first, since every field read below by name is a GameObject
            // placeholder made here; a missing public field gives a null and a
            // NullReferenceException.
            Fill(racer);
            Transform boost = ((GameObject)racer.GetType().GetField("speedPowerUpParticle").GetValue(racer)).transform;
            // Each path part becomes a child of the previous one: "FxShield/shift_shield" makes
            // FxShield under the boost effect and shift_shield under FxShield, and boost ends on
            // the deepest.
            foreach (var part in shieldPath.Split('/')) boost = Child(boost, part).transform;
            boost.gameObject.AddComponent<MeshRenderer>();
            boost.gameObject.AddComponent<TextureShifter>();
            foreach (var name in new[] { "speedPowerUpParticle", "speedPowerDownParticle", "frozenHitParticle", "frozenParticle", "pickupCoinsParticle", "shieldParticle", "Danqijiasutexiao", "collisionParticles" })
            {
                var effect = (GameObject)racer.GetType().GetField(name).GetValue(racer);
                // A ParticleSystem is added only where the effect lacks one, since a second would
                // be refused.
                if (effect.GetComponent<ParticleSystem>() == null) effect.AddComponent<ParticleSystem>();
                // Of the eight effects, only pickupCoinsParticle and frozenHitParticle stay
                // active; the other six start hidden.
                effect.SetActive(name == "pickupCoinsParticle" || name == "frozenHitParticle");
            }
            var body = racer.gameObject;
            // Both racers get the "Player" tag, a BoxCollider and Mingcishezhi on the body.
            body.tag = "Player";
            body.AddComponent<BoxCollider>();
            body.AddComponent<Mingcishezhi>();
        }

        static GameObject Player()
        {
            var player = Root<PlayerControl>("Player");
            // The player starts in Edit input mode, on layer 8.
            player.inputMode = PlayerControl.MobileInputMode.Edit;
            player.sounds = Clips(RacerSounds);
            player.gameObject.layer = 8;
            // The player's own camera, tagged MainCamera, sits 3 units up and 8 back from the
            // ship.
            var camera = Child(player, "Main Camera", typeof(Camera), typeof(PlayerBeijingcaollser));
            camera.tag = "MainCamera";
            camera.transform.localPosition = new Vector3(0, 3, -8);
            Effects(player, "FxShield/shift_shield");
            return player.gameObject;
        }

        static GameObject Rival()
        {
            // The rival sits on layer 10, and its shield path is one level deep.
            var ai = Root<AI>("PlayerAI");
            ai.sounds = Clips(RacerSounds);
            ai.gameObject.layer = 10;
            Effects(ai, "shift_shield");
            // This relies on Fill inside Effects having given collisionRaycast its placeholder, so
            // it must follow the Effects call.
            ai.collisionRaycast.transform.localPosition = new Vector3(0, 0, 1);
            return ai.gameObject;
        }

        /// <summary>The race's canvas: start and wager panel, countdown, combat HUD, pause, results and the skills.</summary>
        static GameObject CanvasCombat()
        {
            var ui = Root<UICombat>("CanvasCombat");
            // jineng points at a Jinengrang on the canvas object itself.
            ui.jineng = ui.gameObject.AddComponent<Jinengrang>();
            // A non-empty array, so Fill below passes over it and its five slots stay null.
            ui.aiplayer = new Transform[5];
            ui.uIStartCountDownImage = new GameObject[4];
            for (int i = 0; i < 4; i++) ui.uIStartCountDownImage[i] = Child(ui, "CountDown" + i);
            ui.gameTutorialCombatSteps = new GameObject[8];
            for (int i = 0; i < 8; i++) ui.gameTutorialCombatSteps[i] = Child(ui, "TutorialStep" + i);
            ui.mingciUI = new Transform[5];
            // Five rank rows, each with a Text and an Image that starts hidden.
            for (int i = 0; i < 5; i++)
            {
                ui.mingciUI[i] = Child(ui, "Rank" + i).transform;
                Child(ui.mingciUI[i], "Text", typeof(Text));
                Child(ui.mingciUI[i], "Image", typeof(Image)).SetActive(false);
            }
            // Fill runs after the arrays above are set, so it fills only the rest, including
            // uIFinish and mingciPos with five children by default.
            Fill(ui);
            // The finish screen's medal image, turning; it places the medal effect where it shows.
            var medal = Child(ui.uIFinish, "Medal", typeof(Image), typeof(Xuanzhuandaima));
            medal.GetComponent<Xuanzhuandaima>().speed = 90;
            medal.transform.localPosition = new Vector3(540, 1300, 10);
            // The five rank positions stack 60 units apart downward: i = 2 gives y = -120.
            for (int i = 0; i < 5; i++) ui.mingciPos[i].localPosition = new Vector3(0, -60 * i, 0);
            // These screens exist only once Fill has run, so this must follow it.
            foreach (var hidden in new[] { ui.uIStartCountDown, ui.uICombat, ui.uIPause, ui.uIFinish, ui.uIStartGoldInadequate, ui.gameTutorialCombat, ui.wanchengBtn, ui.uI10LoadScene, ui.Netzanting, ui.netzantingUI })
                hidden.SetActive(false);
            foreach (var image in ui.uIStartCountDownImage) image.SetActive(false);
            // Tutorial step 0 stays active while steps 1 to 7 start hidden.
            for (int i = 1; i < 8; i++) ui.gameTutorialCombatSteps[i].SetActive(false);
            return ui.gameObject;
        }
    }
}
