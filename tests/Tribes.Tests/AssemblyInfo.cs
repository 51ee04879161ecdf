using Xunit;

// the programs share the game port 10001 and the working folder: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]
