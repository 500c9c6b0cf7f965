/*
 * A list of customization sections with a lookup by section type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    internal class TerminalViewModelCollection : List<TerminalViewModelBase>
    {
        public TerminalViewModelCollection(IEnumerable<TerminalViewModelBase> viewModels) : base(viewModels)
        {
        }

        public T Get<T>() where T : TerminalViewModelBase
        {
            // Single throws unless exactly one section is a T or derives from it.
            return this.OfType<T>().Single();
        }
    }
}
