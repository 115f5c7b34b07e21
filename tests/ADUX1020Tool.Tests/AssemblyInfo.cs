using Xunit;

// The program's classes are singletons that share one board and one UI thread, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
