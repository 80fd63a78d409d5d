/*
 * Runs Lua chunks and script files through the game's LuaManager and checks what C# sees back. The
 * tests cover a scripted game state that forwards to its Lua table, direct calls into Lua
 * functions and tables, file loading through the two manager types, and the generated wraps of a
 * proto message and enums, including the errors wrong use raises. Script files are written with
 * Write before they are loaded, and each test reads its results from globals the chunk sets.
 */
using System;
using System.IO;
using cs;
using fight.proto;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LuaTests : TempAssets
    {
        [Fact]
        public void ScriptedStateForwardsToItsLuaTable()
        {
            LuaManager lua = RunLua("Base/States", @"
LoginState = {}
function LoginState:GetName() return 'Login' end
function LoginState:OnEnterState(pre) self.pre = pre return true end
function LoginState:OnLeaveState(nxt) self.nxt = nxt return false end
function LoginState:Tick(dt) self.time = (self.time or 0) + dt end");
            // Entering the loading state runs this file, seen through the MainScene global it
            // defines.
            Write("Media/Main/Script/MainScene/InitMainScene.lua.bytes", "MainScene = { entered = true }");
            GameState loading = new WSWGameStateLoading();
            Assert.True(loading.OnEnterState(null));
            Assert.Equal(true, lua.GetTable("MainScene")["entered"]);

            // Each state call is forwarded to the matching function in table; the other state
            // arrives in Lua as its name, "Loading".
            GameStateScript state = new GameStateScript();
            state.table = lua.GetTable("LoginState");
            Assert.Equal("Login", state.GetName());
            Assert.True(state.OnEnterState(loading));
            Assert.False(state.OnLeaveState(loading));
            state.Tick(0.25f);
            state.Tick(0.5f);
            Assert.Equal("Loading", state.table["pre"]);
            Assert.Equal("Loading", state.table["nxt"]);
            // Tick adds the step to self.time: 0.25 + 0.5 = 0.75, read back as a Lua number, so a
            // double.
            Assert.Equal(0.75, state.table["time"]);

            using (ConsoleCapture console = new ConsoleCapture())
            {
                // A script state with no table returns false and writes its message to the
                // console, captured here.
                Assert.False(new GameStateScript().OnEnterState(loading));
                Assert.Contains("游戏状态，没有初始化", console.Text);
            }
        }

        [Fact]
        public void CSharpCallsLuaFunctionsAndTables()
        {
            LuaManager lua = RunLua("Base/Calls", @"
function Add(a, b) return a + b end
function Fail(msg) error('failed: ' .. msg) end
function Store(t, n) t.sum = t.Login + n end
Events = {}");
            LuaFunction add = lua.GetFunction("Add");
            // The type arguments are the two argument types followed by the result type, so 2 + 3
            // comes back as the int 5.
            Assert.Equal(5, add.Invoke<int, int, int>(2, 3));
            // A Lua error() surfaces in C# as a LuaException carrying the message.
            LuaException e = Assert.Throws<LuaException>(() => lua.GetFunction("Fail").Call("boom"));
            Assert.Contains("failed: boom", e.Message);

            LuaTable events = lua.GetTable("Events");
            events["Login"] = 7;
            LuaFunction store = lua.GetFunction("Store");
            // The explicit call sequence is BeginPCall, one Push per argument in order, PCall and
            // EndPCall; Store reads Login = 7 set from C# and writes sum = 7 + 3, read back as the
            // double 10.0.
            store.BeginPCall();
            store.Push(events);
            store.Push(3);
            store.PCall();
            store.EndPCall();
            Assert.Equal(10.0, events["sum"]);
        }

        [Fact]
        public void FilesAreReadThroughTheGameLoaders()
        {
            Write("Media/Base/Scripts/Util.lua.bytes", "return { name = 'util' }");
            // require with a dotted name finds the file written under Media with the .lua.bytes
            // suffix.
            Write("Media/Base/Scripts/InitGameBase.lua.bytes", "Loaded = { util = require('Base.Scripts.Util').name }");
            LuaManager lua = Singleton<LuaManager>.Get();
            lua.DoFile("Base/Scripts/InitGameBase.lua");
            Assert.Equal("util", lua.GetTable("Loaded")["util"]);
            LuaException missing = Assert.Throws<LuaException>(() => lua.DoFile("Base/Scripts/Nope"));
            // A missing file raises a LuaException with this exact message.
            Assert.Equal("load lua file filed, no file Base/Scripts/Nope！", missing.Message);
            // The default manager is destroyed before a second manager type is fetched through
            // GetByType.
            Singleton<LuaManager>.Destroy();

            Write("Programs/Skill/Init.lua", "Skill = { ok = true }");
            LuaManager skill = Singleton<LuaManager>.GetByType(typeof(D2SkillLuaManager));
            // This manager reads plain .lua files under Programs, given a path that starts with
            // Assets and has no extension.
            skill.DoFile("Assets/Programs/Skill/Init");
            Assert.Equal(true, skill.GetTable("Skill")["ok"]);
            using (ConsoleCapture console = new ConsoleCapture())
            {
                LuaException e = Assert.Throws<LuaException>(() => skill.DoFile("Assets/Programs/Nope"));
                Assert.Equal("load lua file filed, no file Assets/Programs/Nope！", e.Message);
                // The failed load also writes a line naming the missing .lua file to the console.
                Assert.Contains("Programs/Nope.lua 不存在", console.Text);
            }
        }

        [Fact]
        public void WrapsAreUsableFromLua()
        {
            // A new FightTestReq reads Cmd 10001, setting it to 5 is seen from Lua and C#,
            // tostring gives the full type name, and ResetCmd brings Cmd back to 10001;
            // IntToEnum(3) gives SceneUI and IntToEnum(16) equals ELogColor.Red.
            LuaTable result = RunLua("Base/Wraps", @"
local r = fight.proto.FightTestReq.New()
Result = { before = r.Cmd, req = r }
r.Cmd = 5
Result.set, Result.text = r.Cmd, tostring(r)
local other = fight.proto.FightTestReq.New()
other.Cmd = 7
other:ResetCmd()
Result.reset = other.Cmd
Result.ui, Result.scene = cs.EGuiObjectType.UI, cs.EGuiObjectType.IntToEnum(3)
Result.same = cs.ELogColor.IntToEnum(16) == cs.ELogColor.Red
Result.count = cs.ELogColor.Count").GetTable("Result");
            Assert.Equal(10001.0, result["before"]);
            Assert.Equal(5.0, result["set"]);
            Assert.Equal("fight.proto.FightTestReq", result["text"]);
            Assert.Equal(10001.0, result["reset"]);
            // The request kept in the Lua table comes back as the same C# type with Cmd 5, which
            // ShouldSerializeCmd then reports as set.
            FightTestReq req = Assert.IsType<FightTestReq>(result["req"]);
            Assert.True(req.ShouldSerializeCmd());
            Assert.Equal(5, req.Cmd);
            Assert.Equal(EGuiObjectType.UI, result["ui"]);
            Assert.Equal(EGuiObjectType.SceneUI, result["scene"]);
            Assert.Equal(true, result["same"]);
            Assert.Equal(ELogColor.Count, result["count"]);
        }

        [Fact]
        public void WrongUseOfAWrapIsALuaError()
        {
            // select(2, pcall(...)) keeps only the error message of each failed call.
            LuaTable errors = RunLua("Base/Errors", @"
local T = fight.proto.FightTestReq
local r = T.New()
Errors = {}
Errors.ctor = select(2, pcall(T.New, 1))
Errors.cmd = select(2, pcall(function() r.Cmd = 'x' end))
Errors.self = select(2, pcall(r.ResetCmd, 5))
Errors.static = select(2, pcall(function() return T.Cmd end))
Errors.field = select(2, pcall(function() r.Nope = 1 end))").GetTable("Errors");
            Assert.Contains("invalid arguments to ctor method: fight.proto.FightTestReq.New", (string)errors["ctor"]);
            Assert.Contains("bad argument #2 (number expected, got string)", (string)errors["cmd"]);
            Assert.Contains("bad argument #1 (fight.proto.FightTestReq expected, got number)", (string)errors["self"]);
            Assert.Contains("attempt to index Cmd on a nil value", (string)errors["static"]);
            Assert.Contains("field or property Nope does not exist", (string)errors["field"]);

            LuaException e = Assert.Throws<LuaException>(() => RunLua("Base/Bad", "local r = fight.proto.FightTestReq.New()\nr:ResetCmd(1)"));
            Assert.StartsWith("Base/Bad:2: no overload for method takes '2' arguments", e.Message);
        }
    }
}
