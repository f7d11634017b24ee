using Xunit;

// The stand-in engine keeps one scene in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
