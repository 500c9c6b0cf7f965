/*
 * Reports an implausible setting value with no further detail; the message carries only the
 * classification and the setting's path.
 */
namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
    /// <summary />
    public class UnspecifiedIssue : Issue
    {
        /// <summary />
        public UnspecifiedIssue(Classification classification, string path)
            : base(classification, path)
        { }


        /// <summary />
        public override string ToString()
        {
            return $"{this.Classification}: Setting '{this.OriginPath}' has an implausible value";
        }
    }
}
