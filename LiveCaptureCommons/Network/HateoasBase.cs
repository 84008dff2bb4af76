/*
 * Base for list results whose items derive from DomainBase; Items is virtual so each subclass can
 * bind it to its own JSON array name.
 */
using System.Collections.Generic;

using LiveCaptureCommons.Domain;

namespace LiveCaptureCommons.Network
{
    /// <summary>
    /// Base class to represent HATEOAS objects.
    /// </summary>

    /// <typeparam name="T">
    /// The type of HATEOAS object to represent.
    /// </typeparam>

    public class HateoasBase<T>
    where T : DomainBase
    {
        #region "Properties"

        private List<T> items;
        public virtual List<T> Items
        {
            set
            {
                this.items = value;
            }
        }

        #endregion
    }
}
