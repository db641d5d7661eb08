// The engine stand-in is one static world: tests that use it run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
