/*
 * Adds searches to LinkedList<T> that start next to a given node instead of at an end, using the
 * default equality comparer. FindNext follows Next links and FindPrevious follows Previous links.
 * A null node falls back to the list's own Find or FindLast over the whole list. Both throw for a
 * null list or a node from another list, and return null when nothing matches. Passing each result
 * back in visits every match in order.
 */
using System;
using System.Collections.Generic;

namespace ISOTracer.Controls.Zoomable
{
    public static class LinkedListExtensions
    {
        public static LinkedListNode<T> FindNext<T>(this LinkedList<T> _List, LinkedListNode<T> _Node, T _Value)
        {
            // The null-list check comes first, so a null list throws even when the node is also
            // null.
            if (_List == null)
            {
                throw new ArgumentNullException(nameof(_List));
            }
            else if (_Node == null)
            {
                return _List.Find(_Value);
            }
            else if (_List != _Node.List)
            {
                throw new ArgumentException("The list does not contain the given node.");
            }
            else
            {
                EqualityComparer<T> _Comparer = EqualityComparer<T>.Default;
                // The given node itself is skipped, so passing in a match returns the following
                // match, not the same node.
                _Node = _Node.Next;
                while (_Node != null)
                {
                    // A null search value is matched by a direct null test rather than the
                    // comparer. For [a, null, b], starting at a and searching for null returns the
                    // middle node.
                    if (_Value != null)
                    {
                        if (_Comparer.Equals(_Node.Value, _Value))
                        {
                            return _Node;
                        }
                    }
                    else if (_Node.Value == null)
                    {
                        return _Node;
                    }

                    _Node = _Node.Next;
                }

                return null;
            }
        }

        public static LinkedListNode<T> FindPrevious<T>(this LinkedList<T> _List, LinkedListNode<T> _Node, T _Value)
        {
            if (_List == null)
            {
                throw new ArgumentNullException(nameof(_List));
            }
            else if (_Node == null)
            {
                // FindLast searches from the tail, mirroring FindNext's use of Find from the head.
                return _List.FindLast(_Value);
            }
            else if (_List != _Node.List)
            {
                throw new ArgumentException("The list does not contain the given node.");
            }
            else
            {
                EqualityComparer<T> _Comparer = EqualityComparer<T>.Default;
                // Same rules as FindNext, walking towards the head and skipping the starting node.
                _Node = _Node.Previous;
                while (_Node != null)
                {
                    if (_Value != null)
                    {
                        if (_Comparer.Equals(_Node.Value, _Value))
                        {
                            return _Node;
                        }
                    }
                    else if (_Node.Value == null)
                    {
                        return _Node;
                    }

                    _Node = _Node.Previous;
                }

                return null;
            }
        }
    }
}
