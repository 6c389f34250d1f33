using Xunit;

// The tests share process-wide state (the user's certificate trust store, the jni4net stand-in's JVM,
// serial ports and servers of the stand-ins), so they run one class at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
