// Parts share process-wide state (the registry, the Windows Forms thread, static services):
// tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
