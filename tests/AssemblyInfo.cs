// The stand-ins keep static state (pools, the current event system, the main camera, the store,
// the title), so no two tests run at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
