using Xunit;

// The parts share one process-wide state that they were not written to share between threads: the
// registry (which Mono keeps in files), the logger cache, the home folder and the IPC channels. The
// test classes therefore run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
