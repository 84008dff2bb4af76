/*
 * A list that also carries one web-service page's paging data: page count, total items, page size,
 * item count on this page, first and last flags, and page number. SetPaging copies these numbers
 * from a REST container or from another paged list without touching the items, so items and paging
 * data are filled in separate steps. ClearPaging resets the numbers to those of a single empty
 * page, and ClearAll also empties the items.
 */
using System.Collections.Generic;
using LiveCaptureCommons.Network;

namespace LiveCaptureCommons.Domain
{
    public class PagedList<T> : List<T>
    {
        private int totalPages;
        private int totalElements;
        private int size;
        private int numberOfElements;
        private bool first;
        private bool last;
        private int _number;

        public int TotalPages
        {
            get => totalPages;
            set => totalPages = value;
        }

        public int TotalElements
        {
            get => totalElements;
            set => totalElements = value;
        }

        public int Size { get => size; set => size = value; }
        public int NumberOfElements
        {
            get => numberOfElements;
            set => numberOfElements = value;
        }

        public bool First { get => first; set => first = value; }
        public bool Last { get => last; set => last = value; }

        public int Number
        {
            get => _number;
            set => _number = value;
        }

        /// <summary>
        /// Set information for paging
        /// </summary>
        /// <param name="restContainer"> /// where we get information for setting paging</param>
        public void SetPaging<U>(RestBase<U> restContainer)
         where U : DomainBase
        {
            // Copies the container's lowercase members one by one; no items are copied here.
            TotalPages = restContainer.totalPages;
            TotalElements = restContainer.totalElements;
            Size = restContainer.size;
            NumberOfElements = restContainer.numberOfElements;
            First = restContainer.first;
            Last = restContainer.last;
            Number = restContainer.number;
        }

        /// <summary>
        /// Set information for paging
        /// </summary>
        /// <param name="list">list where we get information for setting paging</param>
        public void SetPaging<U>(PagedList<U> list)
            where U : DomainBase
        {
            // Copies only the paging numbers, never the other list's items, so U need not match T.
            TotalPages = list.TotalPages;
            TotalElements = list.TotalElements;
            Size = list.Size;
            NumberOfElements = list.NumberOfElements;
            First = list.First;
            Last = list.Last;
            Number = list.Number;
        }

        /// <summary>
        /// Clear paging properties
        /// </summary>
        public void ClearPaging()
        {
            TotalPages = 0;
            TotalElements = 0;
            Size = 0;
            NumberOfElements = 0;
            // Both flags become true, so an empty list counts as both the first and the last page.
            First = true;
            Last = true;
            Number = 0;
        }

        /// <summary>
        /// Clear list and paging properties
        /// </summary>
        public void ClearAll()
        {
            // The items are removed first, and then every counter is reset.
            Clear();
            ClearPaging();
        }
    }
}
