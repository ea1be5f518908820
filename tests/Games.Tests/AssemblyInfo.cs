using Xunit;

// The engine stand-in is one scene with static state, as in the player: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
