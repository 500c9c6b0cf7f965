/*
 * Describes a plausibility issue for a setting whose value has an illegal format; it keeps only
 * what the base Issue holds and adds a readable text.
 */
namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
    /// <summary />
    public class FormatIssue : Issue
    {
        /// <summary />
        public FormatIssue(Classification classification, string path)
            : base(classification, path)
        { }


        /// <summary />
        public override string ToString()
        {
            return $"{this.Classification}: Setting '{this.OriginPath}' has a value of illegal format";
        }
    }
}
