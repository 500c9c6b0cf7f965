namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
    /// <summary />
    public class NotFoundIssue : Issue
    {
        /// <summary />
        public NotFoundIssue(Classification classification, string path)
            : base(classification, path)
        { }


        /// <summary />
        public override string ToString()
        {
            // Message for a path that names no setting.
            return $"{this.Classification}: Setting '{this.OriginPath}' does not exist";
        }
    }
}
