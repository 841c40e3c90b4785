using Xunit;

// The tests share process-wide state: the proxy holder, the profiles folder (XDG_CONFIG_HOME),
// the background job thread and log4net's configuration.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
