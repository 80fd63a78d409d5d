using Xunit;

// The engine stand-in, the singletons and the Lua state are global, as in the game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
