// Stands in for MvvmCross's logging: the provider that hands out named logs.
using System;

namespace MvvmCross.Logging
{
    public interface IMvxLogProvider
    {
        IMvxLog GetLogFor(Type type);
        IMvxLog GetLogFor(string name);
    }
}
