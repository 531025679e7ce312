/*
 * Contract for items that can be sanity-checked, given separate error and warning lists.
 */
using System.Collections.Generic;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    public interface IAmCheckable
    {
        void SanityCheck(bool deMode, List<CheckBase> errors, List<CheckBase> warnings);
    }
}
