/*
 * Reports a setting whose value refers to a target that does not exist. It keeps the origin path
 * through Issue and an optional destination path, which stays null when omitted and then appears
 * as empty text in the ToString message.
 */
namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
    /// <summary />
    public class UndefinedRelation : Issue
    {
        private readonly string destinationPath;


        /// <summary />
        /// <param name="classification"/>
        /// <param name="originPath"/>
        /// <param name="destinationPath"/>
        public UndefinedRelation(Classification classification, string originPath, string destinationPath = null)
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
            return $"{this.Classification}: Setting '{this.OriginPath}' points to an undefined reference '{this.DestinationPath}'";
        }
    }
}
