/*
 * Checks that CableObjects keeps the order of adds and inserts, allows one cable twice, and
 * removes by item and by position.
 */
using System.Linq;
using Xunit;

namespace VisioConverter.Tests
{
    public class CableObjectsTests
    {
        [Fact]
        public void KeepsCablesInInsertionOrderWithInsertAndRemove()
        {
            CableObject a = new CableObject(), b = new CableObject(), c = new CableObject();
            CableObjects list = new CableObjects();
            list.AddItem(a);
            list.AddItem(b);
            list.AddItem(a);
            list.Insert(1, c);

            Assert.Equal(new[] { a, c, b, a }, list.ToArray());
            Assert.Equal(1, list.IndexOf(c));

            // RemoveItem(a) takes the first a out of {a, c, b, a}, leaving {c, b, a}; RemoveAt(0)
            // then drops c.
            list.RemoveItem(a);
            list.RemoveAt(0);
            Assert.Equal(new[] { b, a }, list.ToArray());
            Assert.Equal(-1, list.IndexOf(c));
            Assert.Equal(2, list.Count);
            Assert.Same(a, list[1]);
        }
    }
}
