/*
 * Collects issues in its own report and, when disposed, copies them into the original report only
 * if more than maxFailCount were gathered; with maxFailCount 1, a single issue is dropped and two
 * are merged.
 */
using Fendemex.ComLibrary.Phoenix.Plausibility;
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class RelationCountHelper : Report, IDisposable
    {
        private readonly Report original;

        private readonly int maxFailCount;

        public RelationCountHelper(Report original, int maxFailCount)
        {
            this.original = original;
            this.maxFailCount = maxFailCount;
        }

        public void Dispose()
        {
            if (Count() > maxFailCount)
            {
                original.Merge(this);
            }
        }
    }
}
