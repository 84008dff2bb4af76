/*
 * Receives one page of a server result list when a JSON response is deserialized into it. Each
 * named JSON property is written through its setter into a private field. No property has a
 * getter, so the values are held only in the fields.
 */
using System.Collections.Generic;
using LiveCaptureCommons.Domain;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Network
{
    /// <summary>
    /// Page items must be DomainBase types.
    /// </summary>
    public class RestBase<T> where T : DomainBase
    {
        internal List<T> items;
        internal bool last;
        /// <summary>
        /// Totals and flags are stored as sent; nothing here checks them against the item list.
        /// </summary>
        internal int totalPages;
        internal int totalElements;
        internal int size;
        internal int number;
        private List<RestSort> sort;
        internal int numberOfElements;
        internal bool first;
        
        /// <summary>
        /// Lets Json.NET create the object before it calls the setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestBase()
        {
        }

        /// <summary>
        /// An empty content array gives an empty list, while a missing content entry leaves the
        /// field null.
        /// </summary>
        [JsonProperty("content")]
        public List<T> Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                items = value;
            }
        }
        [JsonProperty("last")]
        public bool Last
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                last = value;
            }
        }
        [JsonProperty("totalPages")]
        public int TotalPages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                totalPages = value;
            }
        }
        [JsonProperty("totalElements")]
        public int TotalElements
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                totalElements = value;
            }
        }
        [JsonProperty("size")]
        public int Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                size = value;
            }
        }
        [JsonProperty("number")]
        public int Number
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                number = value;
            }
        }
        /// <summary>
        /// JsonIgnore makes Json.NET skip this member even though JsonProperty names it, so the
        /// sort field stays null after deserialization.
        /// </summary>
        [JsonProperty("sort"), JsonIgnore]
        public List<RestSort> Sort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                sort = value;
            }
        }
        [JsonProperty("numberOfElements")]
        public int NumberOfElements
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                numberOfElements = value;
            }
        }
        [JsonProperty("first")]
        public bool First
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                first = value;
            }
        }
    }
}
