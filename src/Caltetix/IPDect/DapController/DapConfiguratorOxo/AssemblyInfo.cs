using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DapConfigurator.Tests")]
