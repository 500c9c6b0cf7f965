/*
 * Abstract base for a substep whose Result is fixed at construction; subclasses may override the
 * Result getter.
 */
namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
    public abstract class Substep
    {
        private readonly Result result;

        public virtual Result Result
        {
            get
            {
                return this.result;
            }
        }

        protected Substep(Result result)
        {
            this.result = result;
        }
    }
}
