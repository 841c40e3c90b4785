namespace Zalvozo.Util.Win32
{
	using System;

	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	/// <summary>
	/// Incapsulates the Win32 functions.
	/// </summary>
	/// <remarks>
	/// All the Win32 functions working with unmanaged memory and resistant for it, so the name "SafeNativeMethods" is quite bad,
	/// but is agreed with Microsoft:
	/// http://blogs.msdn.com/fxcop/archive/2005/04/20/410308.aspx
	/// </remarks>
	public static class SafeNativeMethods
	{
		/// <summary>
		/// Message constants
		/// </summary>
		public enum WindowsMessage
		{
			/// <summary>
			/// Processed by window before it's activated ot inactivated
			/// </summary>
			Activate = 6,

			/// <summary>
			/// Processed by window to which the input focus was obtained
			/// </summary>
			SetFocus = 7,

			/// <summary>
			/// Processed by window right before it loses the input focus
			/// </summary>
			KillFocus = 8,

			/// <summary>
			/// Processed by window when it has to be repainted
			/// </summary>
			Paint = 15,

			/// <summary>
			/// Sent when the mouse wheel is rotated
			/// </summary>
			MouseWeel = 522,

			/// <summary>
			/// Contextual help for a window is requested via alt+F1 button
			/// </summary>
			Help = 83
		}

		/// <summary>
		/// Posts message to every window in all the system. If message can not be sent - that doesn't matter
		/// </summary>
		public static readonly IntPtr HWND_BROADCAST = new IntPtr(0xFFFF);

		/// <summary>
		///  Point structure
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct POINT
		{
			/// <summary>
			/// x-coordinate
			/// </summary>
			public int X;

			/// <summary>
			/// y-coordinate
			/// </summary>
			public int Y;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="x">x-coordinate</param>
			/// <param name="y">y-coordinate</param>
			public POINT(int x, int y)
			{
				// Sequential layout keeps X then Y as two 32-bit fields, the shape the native
				// POINT expects when WindowFromPoint takes it by value.
				X = x;
				Y = y;
			}

			/// <summary>
			/// Conversion operator from POINT to Point
			/// </summary>
			/// <param name="p">POINT</param>
			/// <returns>Fills X and Y properties from POINT.X and POINT.Y</returns>
			public static implicit operator System.Drawing.Point(POINT p)
			{
				// Both conversions are implicit, so a System.Drawing.Point can be passed straight
				// to WindowFromPoint, as GetControlAt does.
				return new System.Drawing.Point(p.X, p.Y);
			}

			/// <summary>
			/// Conversion operator from Point to POINT
			/// </summary>
			/// <param name="p">Point</param>
			/// <returns>Fills POINT.X and POINT.Y from X and Y properties</returns>
			public static implicit operator POINT(System.Drawing.Point p)
			{
				return new POINT(p.X, p.Y);
			}

			/// <summary>
			/// Comparison for equalty
			/// </summary>
			/// <param name="obj">Object to compare</param>
			/// <returns>Result of comparison</returns>
			public override bool Equals(object obj)
			{
				// A boxed System.Drawing.Point with the same coordinates is not a POINT and
				// compares unequal here.
				if (obj is POINT)
				{
					POINT p = (POINT)obj;

					return ((p.X == X) && (p.Y == Y));
				}

				return false;
			}

			/// <summary>
			/// Gets the hash code
			/// </summary>
			/// <returns>Returns the XOR of the two coordinates</returns>
			public override int GetHashCode()
			{
				// Points that mirror each other hash alike: (3, 5) and (5, 3) both give 6, and
				// every point with X equal to Y gives 0. This only costs speed in hashed
				// collections, since Equals still tells them apart.
				unchecked
				{
					return (X ^ Y);
				}
			}

			/// <summary>
			/// Equal operator
			/// </summary>
			/// <param name="x">X POINT structure</param>
			/// <param name="y">Y POINT structure</param>
			/// <returns>The result of comparison of two structures</returns>
			public static bool operator ==(POINT x, POINT y)
			{
				// Equality is by value and goes through Equals, which boxes y once per comparison.
				return x.Equals(y);
			}

			/// <summary>
			/// Not Equal operator
			/// </summary>
			/// <param name="x">X POINT structure</param>
			/// <param name="y">Y POINT structure</param>
			/// <returns>The result of comparison of two structures</returns>
			public static bool operator !=(POINT x, POINT y)
			{
				// Defined as the negation of == so the two operators cannot disagree.
				return !(x == y);
			}
		}

		/// <summary>
		/// Retrieves a handle to the window that contains the specified point.
		/// </summary>
		/// <param name="Point">point to check</param>
		/// <returns>A handle to the window containing the specified point
		/// If no window exists at the given point, the return value is NULL.  
		/// If the point is over a static text control, the return value is a handle to the window beneath the static text control.
		/// </returns>
		[DllImport("user32.dll", SetLastError = false)]
		public static extern IntPtr WindowFromPoint(POINT Point);

		/// <summary>
		/// Sends the specified message to a window or windows. 
		/// The SendMessage function calls the window procedure for the specified window and does not return until the window procedure has processed the message.
		/// </summary>
		/// <param name="hWnd">Handle to the window whose window procedure will receive the message</param>
		/// <param name="msg">Specifies the message to be sent</param>
		/// <param name="wParam">Specifies additional message-specific information</param>
		/// <param name="lParam">Specifies additional message-specific information</param>
		/// <returns>The return value specifies the result of the message processing and depends on the message sent</returns>
		[DllImport("user32.dll", SetLastError = false, CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		///  Posts a message to the message queue of the specified window and returns without waiting for the window to process the message.
		/// </summary>
		/// <param name="hWnd">Handle to the window whose window procedure is to receive the message.</param>
		/// <param name="msg">Specifies the message to be posted.</param>
		/// <param name="wParam">Specifies additional message-specific information.</param>
		/// <param name="lParam">Specifies additional message-specific information.</param>
		/// <returns>If the function fails, the return value is zero. To get extended error information, call GetLastError.</returns>
		[DllImport("user32", SetLastError = false)]
		public static extern IntPtr PostMessage(System.IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Retrieves the specified window's parent handle.
		/// </summary>
		/// <param name="hWnd">Handle to the child window whose parent handle is to be retrieved</param>
		/// <returns>If the window has a parent, the return value is the handle to the parent window
		/// If the window is unowned, top-level window, the return value is NULL.
		/// To get extended error information, call GetLastError.
		/// </returns>
		[DllImport("user32.dll", SetLastError = false, CharSet = CharSet.Auto, ExactSpelling = true)]
		public static extern IntPtr GetParent(IntPtr hWnd);

		/// <summary>
		/// Retrieves a handle to the window that contains the specified point.
		/// </summary>
		/// <param name="location">The location to check</param>
		/// <param name="findAny">Find any control at the location?</param>
		/// <returns>Control at the specified point</returns>
		public static Control GetControlAt(System.Drawing.Point location, bool findAny)
		{
			// The handle is discarded; callers that need the window actually hit should use the
			// overload with the out parameter.
			IntPtr temp;
			return GetControlAt(location, findAny, out temp);
		}

		/// <summary>
		/// Retrieves a handle to the window that contains the specified point.
		/// </summary>
		/// <param name="location">The location to check</param>
		/// <param name="findAny">Find any control at the location?</param>
		/// <param name="topMostWindowHandle">Handle of the topmost window</param>
		/// <returns>Control at the specified point</returns>
		public static Control GetControlAt(System.Drawing.Point location, bool findAny, out IntPtr topMostWindowHandle)
		{
			// Stays null when no window is at the point, or when findAny is false and the window
			// hit is not a managed control.
			Control ctrl = null;

			// The out handle is always the window hit at the point, even when the control returned
			// belongs to one of its ancestors.
			topMostWindowHandle = WindowFromPoint(location);
			// A zero handle means no window is at the point, so the walk is skipped and null is
			// returned.
			if (topMostWindowHandle != IntPtr.Zero)
			{
				IntPtr hWnd = topMostWindowHandle;
				do
				{
					// Control.FromHandle returns a control only for windows owned by Windows Forms
					// controls in this process, so native child windows give null here.
					ctrl = Control.FromHandle(hWnd);
					// With findAny the walk climbs through parent windows until one maps to a
					// control, and ends with null once GetParent returns zero above a top-level
					// window. Without findAny the first lookup is the result.
					if (findAny && ctrl == null)
						hWnd = GetParent(hWnd);
					else
						break;
				}
				while (hWnd != IntPtr.Zero);
			}

			return ctrl;
		}

		/// <summary>
		/// Finds the specified window.
		/// </summary>
		/// <param name="className">Name of the class.</param>
		/// <param name="title">The title.</param>
		/// <returns></returns>
		[DllImport("user32.dll", SetLastError = false)]
		public static extern IntPtr FindWindow(string className, string title);

		/// <summary>
		/// Activates the window.
		/// </summary>
		/// <param name="windowHandle">The window handle.</param>
		/// <param name="command">The command.</param>
		/// <returns></returns>
		[DllImport("user32.dll", SetLastError = false)]
		public static extern bool ShowWindow(IntPtr windowHandle, int command);

		/// <summary>
		/// Brings the thread that created the specified window into the foreground and activates the window.
		/// Keyboard input is directed to the window, and various visual cues are changed for the user.
		/// The system assigns a slightly higher priority to the thread that created the foreground window than it does to other threads.
		/// </summary>
		/// <param name="windowHandle">The window handle.</param>
		/// <returns></returns>
		[DllImport("user32.dll", SetLastError = false)]
		public static extern bool SetForegroundWindow(IntPtr windowHandle);

		/// <summary>
		/// Defines a new window message.
		/// </summary>
		/// <param name="messageName">A null-terminated message value.</param>
		/// <returns>If the function succeeds, the return value is a message identifier in the range 0xC000 through 0xFFFF.
		/// If the function fails, the return value is zero. To get extended error information, call GetLastError.</returns>
		[DllImport("user32", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern int RegisterWindowMessage(string messageName);

		/// <summary>
		/// Registers the window message.
		/// </summary>
		/// <param name="messageName">Name of the message.</param>
		/// <param name="vistaBroadcastUnlock">Unlock the broadcast message if OS - Vista and above</param>
		/// <returns></returns>
		public static int RegisterWindowMessage(string messageName, bool vistaBroadcastUnlock)
		{
			// A zero result means registration failed. It is still passed to the filter change
			// below and returned unchanged, so callers must check for zero themselves.
			int result = RegisterWindowMessage(messageName);

			// Major version 6 and above covers the systems with User Interface Privilege
			// Isolation. Without the Allow filter, a process running at higher integrity would not
			// receive this message when it is posted from a lower-integrity process, for example
			// by broadcast. The filter's return value is ignored.
			if (vistaBroadcastUnlock && Environment.OSVersion.Version.Major >= 6)
				ChangeWindowMessageFilter(result, (int)MessageFilterFlags.Allow);

			// Registering the same name gives the same identifier in every process of the session,
			// which is what lets separate processes exchange this message.
			return result;
		}

		/// <summary>
		/// Message filter constants that permit or deny Windows and messages to copy message across a privilege boundary.
		/// </summary>
		private enum MessageFilterFlags
		{
			/// <summary>
			/// Resets the UIPI filter for the specified window
			/// </summary>
			Reset = 0,

			/// <summary>
			/// Allows the message through the message filter. 
			/// If the application is running at a high integrity level, it allows the lower integrity level processes to post the message to it. 
			/// The application can receive the message, but can not prevent the process from exiting. 
			/// Applications can call ChangeWindowMessageFilter several times for a specified message.
			/// </summary>
			Allow = 1,

			/// <summary>
			/// Blocks the message from being posted to the window if it comes from a lower integrity level. 
			/// If the window receives the message from a lower integrity level process, it blocks the message and returns FALSE.
			/// </summary>
			Disallow = 2,
		}

		/// <summary>
		/// Enables or disables the default OS User Interface Privilege Isolation (UIPI) filter for the specified window message.
		/// </summary>
		/// <param name="nMessage">Message filter make changes to.</param>
		/// <param name="nAction">Change the default OS UIPI message filter behavior for the message specified by the message parameter.</param>
		/// <returns>
		/// If the function succeeds, the return value if TRUE.
		/// If the function fails, the return value is FALSE.
		/// </returns>
		[DllImport("user32", SetLastError = false)]
		private static extern int ChangeWindowMessageFilter(int nMessage, int nAction);
	}
}
