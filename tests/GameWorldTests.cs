/*
 * Runs the game worlds end to end against scripts written into temporary asset folders. The tests
 * check how start-up, state switches, Lua boot scripts, battle ticking and teardown fit together.
 * BOOT is the shared boot script: it counts its runs in a global table and copies two event IDs,
 * so a test can see which event enums the world exposed to Lua. Singletons a test touches are
 * destroyed in finally blocks so their state does not carry into the next test.
 */
using System.Collections.Generic;
using cs;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GameWorldTests
    {
        /// <summary>
        /// runs keeps counting across re-execution because the script reads the previous Boot table
        /// before replacing it.
        /// </summary>
        private const string BOOT = "Boot = { runs = (Boot and Boot.runs or 0) + 1, changed = EventID.GameStateChanged, fail = EventID.FrameSyncNetReconnectFail }";

        [Fact]
        public void PlayerRunsBothWorldsOnTheShippedAssets()
        {
            // dataPath is saved and restored around Program.Main so the other tests keep their own
            // asset root.
            string old = Application.dataPath;
            try
            {
                using (ConsoleCapture console = new ConsoleCapture())
                {
                    // Main takes a world name and a frame count and returns 0 on success; an
                    // unknown world name returns 2.
                    Assert.Equal(0, Program.Main(new[] { "D2GameWorld", "3" }));
                    Assert.Equal(0, Program.Main(new[] { "D2SkillGameWorld", "3" }));
                    Assert.Equal(2, Program.Main(new[] { "Nope" }));
                    Assert.DoesNotContain("Exception", console.Text);
                    Assert.Contains("D2SkillGameWorld: 3 frames run", console.Text);
                }
            }
            finally
            {
                Application.dataPath = old;
            }
        }

        [Fact]
        public void GameClientStartsTicksAndTearsDown()
        {
            using (TempAssets assets = new TempAssets())
            {
                assets.Write("Media/Base/Scripts/InitGameBase.lua.bytes", BOOT);
                GameObject go = new GameObject("World");
                go.AddComponent<D2GameWorld>();
                // One frame is enough for the world to start, run the boot script once and enter
                // PreLoading.
                FrameLoop.RunFrame(0.02f);

                Assert.True(GameWorld.IsStarted());
                LuaTable boot = Singleton<LuaManager>.Get().GetTable("Boot");
                // Lua numbers arrive as doubles, so the enum values are cast to double for
                // comparison. IDs from both enums appear in the one EventID table.
                Assert.Equal((1.0, (double)EEventID.GameStateChanged, (double)ED2EventID.FrameSyncNetReconnectFail), ((double)boot["runs"], (double)boot["changed"], (double)boot["fail"]));
                Assert.Equal("PreLoading", Singleton<GameStateManager>.Get().currentState.GetName());
                Assert.Equal("BaseCount", Singleton<EventSystem>.Get().GetEventName((int)EEventID.BaseCount));
                Assert.Equal("Count", Singleton<EventSystem>.Get().GetEventName((int)ED2EventID.Count));
                List<object[]> sent = new List<object[]>();
                Singleton<EventSystem>.Get().AddListener((int)ED2EventID.PreloadDone, (id, args) => sent.Add(args));
                // SendEventImmediate delivers to the listener synchronously and passes the
                // arguments unchanged.
                Singleton<EventSystem>.Get().SendEventImmediate((int)ED2EventID.PreloadDone, 3);
                Assert.Equal(new object[] { 3 }, Assert.Single(sent));

                // The UI root takes on the new screen width on the next frame.
                Screen.width = 800;
                FrameLoop.RunFrame(0.02f);
                Assert.Equal(800f, Singleton<GuiManager>.Get().UIRoot.GetComponent<RectTransform>().sizeDelta.x);
                Screen.width = 1280;

                foreach (string state in new[] { "Login", "Main", "Battle", "PreLoading" })
                {
                    Assert.True(Singleton<GameStateManager>.Get().SetCurrentState(state));
                }
                // After cycling through the other states and back to PreLoading, the boot script
                // has run a second time.
                Assert.Equal(2.0, Singleton<LuaManager>.Get().GetTable("Boot")["runs"]);
                GameObject uiRoot = Singleton<GuiManager>.Get().UIRoot;

                Object.Destroy(go);
                Assert.False(GameWorld.IsStarted());
                Assert.Null(GameWorld.Get());
                // Unity's overloaded == reports a destroyed object as null, which Assert.Null
                // would not detect.
                Assert.True(uiRoot == null);
            }
        }

        [Fact]
        public void SkillEditorStartsWithItsOwnLoader()
        {
            using (TempAssets assets = new TempAssets())
            {
                assets.Write("Programs/Skill/Editor/Src/InitSkillMain.lua", BOOT);
                GameObject go = new GameObject("SkillWorld");
                go.AddComponent<D2SkillGameWorld>();
                // This world needs two frames before its Lua manager and state are in place.
                FrameLoop.RunFrames(2, 0.02f);

                Assert.IsType<D2SkillLuaManager>(Singleton<LuaManager>.Get());
                Assert.Equal("SkillEditor", Singleton<GameStateManager>.Get().currentState.GetName());
                LuaTable boot = Singleton<LuaManager>.Get().GetTable("Boot");
                // The test expects fail to be nil here, meaning ED2EventID entries are absent from
                // this world's EventID table.
                Assert.Equal((1.0, null), ((double)boot["runs"], boot["fail"]));
                Object.Destroy(go);
                Assert.False(GameWorld.IsStarted());
            }
        }

        [Fact]
        public void LoadingStateRunsTheMainSceneScript()
        {
            using (TempAssets assets = new TempAssets())
            {
                assets.Write("Media/Main/Script/MainScene/InitMainScene.lua.bytes", "MainScene = { loaded = true }");
                GameStateManager states = Singleton<GameStateManager>.Get();
                try
                {
                    states.RegisterState(new WSWGameStateLoading());
                    // Entering Loading runs the main-scene script, which shows up as the MainScene
                    // table.
                    Assert.True(states.SetCurrentState("Loading"));
                    Assert.Equal(true, Singleton<LuaManager>.Get().GetTable("MainScene")["loaded"]);
                }
                finally
                {
                    Singleton<GameStateManager>.Destroy();
                }
            }
        }

        /// <summary>
        /// Counts its executions so the test can see when a sent frame command actually runs.
        /// </summary>
        private class Command : FrameCommand
        {
            public int runs;
            public override EFrameCommandType GetCommandType() { return EFrameCommandType.FireSKill; }
            public override void ExecCommand() { runs++; }
        }

        [Fact]
        public void BattleStateDrivesALocalBattleInMilliseconds()
        {
            using (TempAssets assets = new TempAssets())
            {
                // Registers prefabs at these paths, one carrying a Camera and one a FreeParallax.
                TempAssets.Prefab("Main/Battle/Camera/BattleCamera.prefab", typeof(Camera));
                TempAssets.Prefab("Main/Battle/Scene/Field.prefab", typeof(FreeParallax));
                assets.Write("Media/Main/Battle/Logic/Duel.lua.bytes", "Duel = { started = true }");
                GameStateManager states = Singleton<GameStateManager>.Get();
                try
                {
                    states.RegisterState(new D2GameStateBattle());
                    states.SetCurrentState("Battle");
                    D2BattleMain battle = Singleton<D2BattleMain>.Get();
                    battle.StartBattle(new D2SceneData { scenePrefabPath = "Main/Battle/Scene/Field.prefab", scenePos = new Vector3(2f, 0f, 0f), sceneLogicPath = "Main/Battle/Logic/Duel" });
                    Assert.Equal(true, Singleton<LuaManager>.Get().GetTable("Duel")["started"]);
                    D2Scene scene = D2Scene.Get();
                    // The scene root is placed at scenePos, so its x is 2.
                    Assert.Equal(2f, scene.parallax.transform.localPosition.x);
                    GameObject layer = new GameObject("layer");
                    scene.parallax.Elements.Add(new FreeParallaxElement { GameObjects = { layer } });
                    scene.parallax.Speed = 1000f;
                    Command command = new Command();
                    battle.frameManager.SendFrameCommand(command);

                    // Two ticks of 0.0155 s add up to 31 ms. The command runs once, and a layer at
                    // parallax speed 1000 moves 1000 × 0.031 = 31 units.
                    states.Tick(0.0155f);
                    states.Tick(0.0155f);
                    Assert.Equal(1, command.runs);
                    Assert.Equal(31f, layer.transform.localPosition.x, 3);

                    Singleton<D2BattleMain>.Destroy();
                    // Destroying the battle singleton also clears the current scene.
                    Assert.Null(D2Scene.Get());
                }
                finally
                {
                    Singleton<GameStateManager>.Destroy();
                    Singleton<FrameCommandFactory>.Destroy();
                }
            }
        }
    }
}
