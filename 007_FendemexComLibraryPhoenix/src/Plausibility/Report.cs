using System.Collections.Generic;

namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
    /// <summary>
    /// Collects the issues found by plausibility checks.
    /// </summary>
    public class Report
    {
        private readonly List<Issue> issues = new List<Issue>();


        /// <summary />
        public void Add(Issue issue)
        {
            this.issues.Add(issue);
        }


        /// <summary>
        /// Adds every issue of the other report to this one.
        /// </summary>
        public void Merge(Report report)
        {
            this.issues.AddRange(report.issues);
        }


        /// <summary />
        public int Count()
        {
            return this.issues.Count;
        }
    }
}
