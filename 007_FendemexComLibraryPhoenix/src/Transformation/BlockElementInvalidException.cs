using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Exception that may be thrown on invalid block element parameters
    /// </summary>
    public class BlockElementInvalidException : Exception
    {
        public BlockElementInvalidException(String message) : base(message)
        {
        }
    }
}
