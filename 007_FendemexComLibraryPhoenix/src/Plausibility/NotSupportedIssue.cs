namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
    /// <summary />
    public class NotSupportedIssue : Issue
    {
        private readonly string relatedPath;
        private readonly object value;


        /// <summary />
        /// <param name="classification"/>
        /// <param name="originPath"/>
        /// <param name="relatedPath">Setting that makes the value not supported.</param>
        /// <param name="value"/>
        public NotSupportedIssue(Classification classification, string originPath, string relatedPath, object value)
            : base(classification, originPath)
        {
            this.relatedPath = relatedPath;
            this.value = value;
        }


        /// <summary />
        public override string ToString()
        {
            return $"{this.Classification}: Setting '{this.OriginPath}' has value '{this.value}' which is not supported together with '{this.relatedPath}'";
        }
    }
}
