/*
 * Wraps a HATEOAS payload of any type under the `_embedded` member, whose property name matches
 * that JSON key.
 */
using Newtonsoft.Json;
namespace LiveCaptureCommons.Network
{
    /// <summary>
    /// Embedded resource for HATEOAS data.
    /// </summary>

    /// <typeparam name="T">
    /// The type of embedded HATEOAS data to represent.
    /// </typeparam>

    public class HateoasEmbedded<T>
    {
        private T embedded;

        public T _embedded
        {
            set
            {
                this.embedded = value;
            }
        }
    }
}
