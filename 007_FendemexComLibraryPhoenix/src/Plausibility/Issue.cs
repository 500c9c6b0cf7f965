namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
    /// <summary>
    /// A finding of a plausibility check or of a configuration access. A <c>null</c> Issue means
    /// success.
    /// </summary>
    public abstract class Issue
    {
        private readonly Classification classification;
        private readonly string originPath;


        /// <summary />
        /// <param name="classification"/>
        /// <param name="originPath">Path of the setting the issue was found at.</param>
        protected Issue(Classification classification, string originPath)
        {
            this.classification = classification;
            this.originPath = originPath;
        }


        /// <summary />
        public Classification Classification
        {
            get
            {
                return this.classification;
            }
        }


        /// <summary />
        public string OriginPath
        {
            get
            {
                return this.originPath;
            }
        }
    }
}
