/*
 * Declares an asynchronous callback type that takes a list of DialogExcetpionItem values and
 * returns a Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UAM_WPF.Helpers
{
    public delegate Task DialogExceptionDelegate(List<DialogExcetpionItem> exceptions);
}
