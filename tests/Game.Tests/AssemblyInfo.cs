// The game keeps static state (events, current instances, the save tree): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
