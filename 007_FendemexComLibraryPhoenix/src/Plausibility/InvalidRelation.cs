/*
 * Describes a plausibility issue where one setting refers to another setting that is invalid or
 * not allowed. It keeps the referenced path beside the base issue's origin path, and its ToString
 * text includes both paths.
 */
namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
    /// <summary />
    public class InvalidRelation : Issue
    {
        /// <summary>
        /// Path of the referenced setting, set once in the constructor and exposed read-only.
        /// </summary>
        private readonly string destinationPath;


        /// <summary />
        /// <param name="classification"/>
        /// <param name="originPath"/>
        /// <param name="destinationPath"/>
        public InvalidRelation(Classification classification, string originPath, string destinationPath)
            : base(classification, originPath)
        {
            this.destinationPath = destinationPath;
        }


        /// <summary />
        public string DestinationPath
        {
            get
            {
                return this.destinationPath;
            }
        }


        /// <summary />
        public override string ToString()
        {
            return $"{this.Classification}: Setting '{this.OriginPath}' points to an invalid/not allowed reference '{this.DestinationPath}'";
        }
    }
}
