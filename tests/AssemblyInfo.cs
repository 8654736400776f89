using Xunit;

// The library keeps per-process and per-session state (container, sessions, open firm): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
