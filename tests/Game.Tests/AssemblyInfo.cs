using Xunit;

// The engine stand-in is one global world: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
