/*
 * Keeps a bounded, least-recently-used cache of pages of string values. Store adds or replaces a
 * page by its page index, marks it most recent and evicts the oldest pages while the count exceeds
 * the limit. TryGetValue finds the page whose item range covers an item index and marks that page
 * as used. A linked list holds the use order, and a dictionary maps each index to its list node.
 */
using System.Collections.Generic;

namespace eZReportor
{
    internal sealed class BoundedClassValuePageCache
    {
        private readonly int m_iMaxPageCount;
        private readonly Dictionary<int, ClassValuePage> m_dicPages = new Dictionary<int, ClassValuePage>();
        /// <summary>
        /// Page indexes from least to most recently used; the first node is evicted next.
        /// </summary>
        private readonly LinkedList<int> m_lruPageIndexes = new LinkedList<int>();
        private readonly Dictionary<int, LinkedListNode<int>> m_dicLruNodes = new Dictionary<int, LinkedListNode<int>>();

        public BoundedClassValuePageCache(int maxPageCount)
        {
            m_iMaxPageCount = maxPageCount;
        }

        public bool TryGetValue(int itemIndex, out string value)
        {
            value = null;

            // Scans every page, because pages are keyed by page index, not item index; overlapping
            // pages resolve to whichever is enumerated first.
            foreach(KeyValuePair<int, ClassValuePage> pair in m_dicPages)
            {
                ClassValuePage page = pair.Value;
                int relativeIndex = itemIndex - page.FirstItemIndex;
                if(relativeIndex >= 0 && relativeIndex < page.Values.Length)
                {
                    // Touch changes only the list, not the dictionary being enumerated, and the
                    // method returns right after.
                    Touch(page.PageIndex);
                    value = page.Values[relativeIndex];
                    return true;
                }
            }

            return false;
        }

        public bool ContainsPage(int pageIndex)
        {
            return m_dicPages.ContainsKey(pageIndex);
        }

        public void Store(ClassValuePage page)
        {
            // An existing page index is replaced and becomes most recent.
            m_dicPages[page.PageIndex] = page;
            Touch(page.PageIndex);

            // With a limit of 2, storing pages 0, 1, 2 evicts page 0; a limit of zero or less
            // evicts even the page just stored.
            while(m_dicPages.Count > m_iMaxPageCount)
            {
                LinkedListNode<int> node = m_lruPageIndexes.First;
                if(node == null)
                    break;

                m_lruPageIndexes.RemoveFirst();
                m_dicLruNodes.Remove(node.Value);
                m_dicPages.Remove(node.Value);
            }
        }

        public void Clear()
        {
            m_dicPages.Clear();
            m_lruPageIndexes.Clear();
            m_dicLruNodes.Clear();
        }

        private void Touch(int pageIndex)
        {
            LinkedListNode<int> node;
            if(m_dicLruNodes.TryGetValue(pageIndex, out node))
                m_lruPageIndexes.Remove(node);

            node = m_lruPageIndexes.AddLast(pageIndex);
            m_dicLruNodes[pageIndex] = node;
        }
    }
}
