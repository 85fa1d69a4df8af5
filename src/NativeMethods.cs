/*
 * Declares Win32 imports from User32 and Gdi32 for window handles, device contexts, class names,
 * visibility and rectangles, plus plain structs that mirror native layouts. Each member forwards
 * straight to the native call, so return values and failures follow the Win32 conventions.
 */
using System;
using System.Runtime.InteropServices;

sealed class NativeMethods
{
    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    public static extern IntPtr GetWindowDC(IntPtr hWnd);

    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
    public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

    /// <summary>
    /// Copies at most nMaxCount characters, terminator included, into the buffer and returns the
    /// number copied, or 0 on failure.
    /// </summary>
    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    public static extern int GetClassName(IntPtr hWnd, char[] lpClassName, int nMaxCount);

    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);

    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    public static extern bool IsWindowVisible(IntPtr hWnd);

    /// <summary>
    /// NativeRect receives the client area as edges; left and top are 0, so Right and Bottom give
    /// the width and height.
    /// </summary>
    [DllImport("user32", CharSet = CharSet.Auto)]
    public static extern int GetClientRect(IntPtr hWnd, ref NativeRect rect);

    /// <summary>
    /// The four native ints land in X, Y, Width and Height in that order, which gives the client
    /// size because the origin is 0,0.
    /// </summary>
    [DllImport("user32", CharSet = CharSet.Auto)]
    public static extern int GetClientRect(IntPtr hWnd,
       [In, Out] ref System.Drawing.Rectangle rect);

    [DllImport("user32", CharSet = CharSet.Auto)]
    public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth,
                       int nHeight, bool bRepaint);

    [DllImport("user32", CharSet = CharSet.Auto)]
    public static extern bool UpdateWindow(IntPtr hWnd);

    [DllImport("user32", CharSet = CharSet.Auto)]
    public static extern bool InvalidateRect(IntPtr hWnd, ref System.Drawing.Rectangle lpRect, bool bErase);

    [DllImport("user32", CharSet = CharSet.Auto)]
    public static extern bool ValidateRect(IntPtr hWnd, ref System.Drawing.Rectangle lpRect);

    /// <summary>
    /// Field order matches the Win32 RECT, which holds edges, not a size.
    /// </summary>
    public struct NativeRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }


    # region 窗体控制

    /// <summary>
    /// The same mapping here puts the right and bottom screen edges into Width and Height; for
    /// example, a window spanning x 100 to 400 gives Width 400, not 300.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    internal static extern bool GetWindowRect(IntPtr hwnd,
                               [In, Out] ref System.Drawing.Rectangle lpRect);

    #endregion


    [StructLayout(LayoutKind.Sequential)]
    public struct NativeWindowInfo
    {
        public IntPtr WindowHandle;
        public IntPtr ParentHandle;
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public uint StyleFlags;
    }

    public struct NativeWindowState
    {
        public NativeRect Bounds;
        public NativeWindowInfo Info;
    }
}
