// Stands in for Dasync.Collections' ParallelForEachException: the failures of a ParallelForEachAsync loop, together.
using System;
using System.Collections.Generic;

namespace Dasync.Collections
{
    public class ParallelForEachException : AggregateException
    {
        public ParallelForEachException(IEnumerable<Exception> innerExceptions)
            : base(innerExceptions)
        {
        }
    }
}
