using Xunit;

// Windows Forms under Mono (libgdiplus text layout) is not safe across threads: the test classes,
// most of which build forms, run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
