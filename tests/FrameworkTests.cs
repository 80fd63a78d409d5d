/*
 * Checks three runtime pieces by what they visibly do: which Logger modules reach the captured
 * console output, how the handle manager uses an index plus a magic number to spot stale handles,
 * and how loading contexts run their tasks one after another. Each test builds its own objects.
 * The loading tests use StepTask, whose Update advances one step unless an error is set, so each
 * context Update can be counted as one step. Logger state is static, so the order of calls inside
 * the first test matters.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using cs;
using Xunit;

namespace Game.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void ModulesSwitchWhatIsPrinted()
        {
            using (ConsoleCapture console = new ConsoleCapture())
            {
                // "netA" starts disabled and "netB" enabled, so before the switch only the "netB"
                // line reaches the console.
                Logger.RegisterModule("netA", false, ELogColor.Red);
                Logger.RegisterModule("netB", true, ELogColor.Blue);
                Logger.LogEx("netA", "hidden {0}", 1);
                Logger.LogEx("netB", "shown {0}", 2);
                // After this only "netA" prints. The test expects plain Log output (the Temp
                // module) to be silenced too, and logging to an unregistered module to print an
                // error line that names it.
                Logger.DisableAllModulesExcept("netA");
                Logger.LogEx("netA", "now {0}", 3);
                Logger.LogEx("netB", "gone {0}", 4);
                Logger.Log("temp {0}", 5);
                Logger.LogEx("nobody", "x");
                // Re-enabling every module brings Temp back, so "temp 6" appears while "temp 5"
                // does not.
                Logger.SetAllModuleEnable(true);
                Logger.Log("temp {0}", 6);
                Logger.Warning("warn {0}", 7);

                string text = console.Text;
                Assert.DoesNotContain("hidden", text);
                Assert.Contains("【netB】shown 2", text);
                Assert.Contains("【netA】now 3", text);
                Assert.DoesNotContain("gone", text);
                Assert.DoesNotContain("temp 5", text);
                Assert.Contains("【Temp】temp 6", text);
                Assert.Contains("Error: 打印日志，模块名：nobody未注册", text);
                Assert.Contains("Warning: warn 7", text);
            }
        }
    }

    public class HandleTests
    {
        public class Slot
        {
        }

        [Fact]
        public void StaleHandleStopsResolvingWhenItsSlotIsReused()
        {
            HandleManager<Slot> manager = new HandleManager<Slot>();
            Handle first = new Handle();
            // A default Handle reads as null until Acquire fills it in.
            Assert.True(first.IsNull());
            Slot slot = manager.Acquire(first);
            Assert.Same(slot, manager.GetReference(first));
            // The packed value is index × 65536 + magic. For example, index 3 and magic 5 would
            // pack to 196613.
            Assert.Equal(first.GetIndex() * 65536 + first.GetMagic(), first.GetHandle());

            manager.Release(first);
            // Releasing a null handle is expected to do nothing rather than free a slot.
            manager.Release(new Handle());
            Assert.Null(manager.GetReference(first));
            Handle second = new Handle();
            // The freed slot object is handed out again under the same index but with a new magic,
            // so the old handle stops resolving while the new one works.
            Assert.Same(slot, manager.Acquire(second));
            Assert.Equal(first.GetIndex(), second.GetIndex());
            Assert.NotEqual(first, second);
            Assert.Null(manager.GetReference(first));
            Assert.Same(slot, manager.GetReference(second));
            Assert.Equal(1, manager.GetUsedHandleCount());
            // With one slot in use and none free, the next Acquire has to create another slot
            // object.
            Assert.NotSame(slot, manager.Acquire(new Handle()));
        }

        private static Handle _Handle(D2Object a_obj)
        {
            // Reads the private m_handle field by reflection. If that name stops matching the
            // field in D2Object, GetField returns null and the GetValue call fails.
            return (Handle)typeof(D2Object).GetField("m_handle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_obj);
        }

        /// <summary>
        /// NoInlining keeps the new D2Object local to this call, so once the handle is returned
        /// nothing in the test's frame holds the object and the collection below can reclaim it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Handle _DroppedHandle()
        {
            return _Handle(new D2Object());
        }

        [Fact]
        public void D2ObjectResolvesUntilDestroyed()
        {
            D2Object obj = new D2Object();
            Handle handle = _Handle(obj);
            Assert.Same(obj, D2Object.GetObjectRef(handle));
            obj.Destroy();
            Assert.True(obj.isDestroied);
            Assert.Null(D2Object.GetObjectRef(handle));

            // A handle whose object was only garbage-collected, never destroyed, is expected to
            // stop resolving as well.
            Handle dropped = _DroppedHandle();
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            Assert.Null(D2Object.GetObjectRef(dropped));
        }
    }

    public class LoadingTests
    {
        /// <summary>
        /// A fake task with a fixed number of steps. Update does one step per call unless error is
        /// nonzero, so a failing task never completes.
        /// </summary>
        private class StepTask : LoadingTask
        {
            public int steps;
            public int done;
            public int error;
            public float weight = 1f;
            public bool started;
            public bool discarded;

            public override void StartTask() { started = true; }
            public override float GetProgress() { return (float)done / steps; }
            public override float GuessSizeFactor() { return weight; }
            public override bool IsDone() { return done >= steps; }
            public override void Update() { if (error == 0) done++; }
            public override void Discard() { discarded = true; }
            public override int GetError() { return error; }
            public override string GetDesc() { return "step"; }
            protected override void _DisposeImpl(bool a_bDisposeManagedResources) { }
        }

        /// <summary>
        /// Records each finished task in order, and whether the context reported that it was done.
        /// </summary>
        private class Context : LoadingContext
        {
            public List<LoadingTask> finished = new List<LoadingTask>();
            public bool contextDone;
            protected override void _OnTaskDone(LoadingTask a_task) { finished.Add(a_task); }
            protected override void _OnContextDone() { contextDone = true; }
            protected override void _DisposeImpl(bool a_bDisposeManagedResources) { }
        }

        [Fact]
        public void ContextRunsTasksInOrderWithWeightedProgress()
        {
            Context context = new Context();
            StepTask a = new StepTask { steps = 1 };
            StepTask b = new StepTask { steps = 2, weight = 2f };
            StepTask c = new StepTask { steps = 1 };
            context.AddTask(a);
            context.AddTask(b);
            context.AddTask(c);
            // Starting begins only the first task; each later task starts when the one before it
            // finishes.
            context.StartLoading();
            Assert.True(a.started && !b.started);

            // One context Update steps only the current task: a finishes and b becomes current
            // without being stepped yet.
            context.Update();
            Assert.Same(b, context.GetCurrentLoading());
            context.Update();
            // Progress is weighted by GuessSizeFactor: a gives 1 × 1, b gives 0.5 × 2 and c gives
            // 0, over a total weight of 4, which makes 0.5.
            Assert.Equal((1f + 0.5f * 2f) / 4f, context.GetProgress());
            context.PauseLoading();
            // While the context is paused, Update leaves b at one step.
            context.Update();
            Assert.Equal(1, b.done);
            context.ResumeLoading();
            context.Update();
            context.Update();
            Assert.True(context.IsDone() && context.contextDone);
            Assert.Equal(new LoadingTask[] { a, b, c }, context.finished);
            Assert.Equal(1f, context.GetProgress());
            Assert.Equal(0, context.GetUncompleteCount());
        }

        [Fact]
        public void ErrorStopsTheContextAndStopLoadingResets()
        {
            Context context = new Context();
            StepTask broken = new StepTask { steps = 3, error = 2 };
            StepTask never = new StepTask { steps = 1 };
            context.AddTask(broken);
            context.AddTask(never);
            context.StartLoading();
            // broken has error 2, so its first Update does not advance it, and the context stops
            // instead of moving on to never.
            context.Update();
            Assert.Equal(LoadingContext.EState.Stopped, context.LoadState);
            Assert.False(never.started);

            Context other = new Context();
            StepTask running = new StepTask { steps = 5 };
            other.AddTask(running);
            other.StartLoading();
            // Stopping mid-run discards the running task and resets the context to an empty
            // NotStart state, in which the complete count reads -1.
            other.StopLoading();
            Assert.True(running.discarded);
            Assert.Equal(LoadingContext.EState.NotStart, other.LoadState);
            Assert.Equal(0, other.GetTaskCount());
            Assert.Equal(-1, other.GetCompleteCount());
        }

        [Fact]
        public void GroupRunsItsChildrenAsOneTask()
        {
            LoadingTaskGroup group = new LoadingTaskGroup();
            StepTask first = new StepTask { steps = 1 };
            StepTask second = new StepTask { steps = 2 };
            group.AddTask(first);
            group.AddTask(second);
            Context context = new Context();
            context.AddTask(group);
            // The group starts its first child when the group itself starts.
            context.StartLoading();
            Assert.True(first.started);

            context.Update();
            Assert.True(second.started);
            context.Update();
            // Both children have weight 1, so the group's progress is their mean: (1 + 0.5) / 2 =
            // 0.75.
            Assert.Equal((1f + 0.5f) / 2f, group.GetProgress());
            Assert.Equal("step", group.GetDesc());
            context.Update();
            Assert.True(group.IsDone());
            Assert.True(context.IsDone());

            // The group reports a child's error even after that child has finished.
            second.error = 1;
            Assert.Equal(1, group.GetError());
        }
    }
}
