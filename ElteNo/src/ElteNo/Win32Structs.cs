/*
 * Plain structs that follow the Win32 point, rectangle and window position layouts. RECT stores
 * unsigned edges; its Location, Width and Height setters move or resize it by adjusting the right
 * and bottom edges. WINDOWPOS prints its fields, with the flags shown as SWP_Flags names.
 */
using System;
using System.Drawing;

namespace ElteNo
{
    public struct POINT
    {
        public int x;
        public int y;

        public POINT(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public POINT(Point point)
        {
            x = point.X;
            y = point.Y;
        }
    }

    public struct RECT
    {
        public uint left;
        public uint top;
        public uint right;
        public uint bottom;

        public POINT Location
        {
            get { return new POINT((int)left, (int)top); }
            // Moves the rectangle without resizing it: right and bottom shift by the same amount
            // as left and top. With left 10 and right 110, moving to x 30 gives right 130, because
            // the unsigned subtraction wraps around and cancels out.
            set
            {
                right -= left - (uint)value.x;
                bottom -= top - (uint)value.y;
                left = (uint)value.x;
                top = (uint)value.y;
            }
        }

        public uint Width
        {
            get { return right - left; }
            set { right = left + value; }
        }

        public uint Height
        {
            get { return bottom - top; }
            set { bottom = top + value; }
        }

        public override string ToString()
        {
            return left + ":" + top + ":" + right + ":" + bottom;
        }
    }

    public struct WINDOWPOS
    {
        public IntPtr hwnd;
        public IntPtr hwndAfter;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public uint flags;

        public override string ToString()
        {
            return x + ":" + y + ":" + cx + ":" + cy + ":" + ((SWP_Flags)flags).ToString();
        }
    }
}
