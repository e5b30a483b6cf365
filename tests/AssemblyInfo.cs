using Xunit;

// The tests share the program's singletons (settings, history, recorder), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
