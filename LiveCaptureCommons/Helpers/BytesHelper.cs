/*
 * Declares only a public parameterless constructor that chains to object.
 */
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Helpers
{
    public class BytesHelper
    {
		public BytesHelper() : base() { }
	}
}
