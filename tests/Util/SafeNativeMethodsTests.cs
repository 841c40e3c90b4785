/*
 * Checks the Win32 wrappers: RegisterWindowMessage gives a stable id for each name, GetControlAt
 * at a point with no window gives null and a zero handle, and POINT converts to and from
 * System.Drawing.Point and compares by value.
 */
using System;
using System.Drawing;
using Xunit;
using Zalvozo.Util.Win32;

namespace Zalvozo.Tests.Util
{
    public class SafeNativeMethodsTests
    {
        [Fact]
        public void RegisterWindowMessageGivesOneIdForEachName()
        {
            int first = SafeNativeMethods.RegisterWindowMessage("Zalvozo.Tests.First", true);
            int second = SafeNativeMethods.RegisterWindowMessage("Zalvozo.Tests.Second", true);

            // Registering the same name again returns the same id, and a different name gets a
            // different id.
            Assert.Equal(first, SafeNativeMethods.RegisterWindowMessage("Zalvozo.Tests.First", true));
            Assert.NotEqual(first, second);
            // Registered messages fall in the range starting at 0xC000, above the fixed system
            // messages.
            Assert.True(first >= 0xC000 && second >= 0xC000);
        }

        [Fact]
        public void GetControlAtFindsNoWindow()
        {
            IntPtr handle;

            // The test expects no window at (10, 20). In that case the out handle must be
            // IntPtr.Zero as well as the result being null.
            Assert.Null(SafeNativeMethods.GetControlAt(new Point(10, 20), true, out handle));
            Assert.Equal(IntPtr.Zero, handle);
        }

        [Fact]
        public void PointConvertsToDrawingPointAndComparesByValue()
        {
            SafeNativeMethods.POINT point = new Point(3, 5);
            Point back = point;

            Assert.Equal(new Point(3, 5), back);
            Assert.True(point == new SafeNativeMethods.POINT(3, 5));
            // Swapping the coordinates gives a different value, so x and y are compared
            // separately.
            Assert.True(point != new SafeNativeMethods.POINT(5, 3));
        }
    }
}
