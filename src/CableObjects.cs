/*
 * Wraps a private List of CableObject in a small typed collection. Each member forwards straight
 * to that list, and foreach uses the list's own enumerator. The constructor creates the list, so a
 * new instance is an empty, usable collection with no further setup. Items keep insertion order
 * unless Insert places one elsewhere.
 */
using System;
using System.Collections.Generic;

namespace VisioConverter
{
    public class CableObjects : System.Collections.Generic.IEnumerable<CableObject>
    {
        /// <summary>
        /// Assigned only by the constructor, and it stays the one backing store for the object's
        /// lifetime.
        /// </summary>
        System.Collections.Generic.List<CableObject> list = null;
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddItem(CableObject item)
        {
            this.list.Add(item);
        }

        /// <summary>
        /// Removes only the first item equal to the argument. If none matches, nothing happens, and
        /// because the list's bool result is discarded the caller cannot tell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveItem(CableObject item)
        {
            this.list.Remove(item);
        }

        /// <summary>
        /// Returns the zero-based position of the first equal item, or -1 when it is absent.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int IndexOf(CableObject item)
        {
            return this.list.IndexOf(item);
        }

        /// <summary>
        /// Read-only, with no setter, so replacing an item takes RemoveAt followed by Insert. An
        /// index outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public CableObject this[int index]
        {
            [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list[index];
            }
        }
        /// <summary>
        /// The index may run from 0 to Count inclusive, and an index equal to Count appends. On a
        /// 3-item collection, Insert(3, x) does the same as AddItem(x).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(int index, CableObject item)
        {
            this.list.Insert(index, item);
        }
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            this.list.RemoveAt(index);
        }

        public int Count
        {
            [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list.Count;
            }
        }
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IEnumerator<CableObject> GetEnumerator()
        {
            // The list's struct enumerator is boxed; changing the list mid-enumeration makes the
            // next MoveNext throw.
            return list.GetEnumerator();
        }
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CableObjects()
        {
            this.list = new System.Collections.Generic.List<CableObject>();
        }
    }
}
