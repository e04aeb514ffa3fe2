// Stand-in for the OCR SDK's .NET wrapper (IDRSNET): point, rectangle and colour values.
namespace IDRSNET
{
    public class CIDRSPoint
    {
        public int X { get; set; }
        public int Y { get; set; }

        public CIDRSPoint()
        {
        }

        internal CIDRSPoint(IDRS_POINT point)
        {
            Update(point);
        }

        internal void Update(IDRS_POINT point)
        {
            X = point.x;
            Y = point.y;
        }
    }

    public class CIDRSRect
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        public CIDRSRect()
        {
        }

        internal CIDRSRect(IDRS_RECT rect)
        {
            Update(rect);
        }

        internal void Update(IDRS_RECT rect)
        {
            Left = rect.left;
            Top = rect.top;
            Right = rect.right;
            Bottom = rect.bottom;
        }
    }

    public class CIDRSColor
    {
        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }

        public CIDRSColor()
        {
        }

        internal CIDRSColor(IDRS_COLOR2 color)
        {
            Red = color.r;
            Green = color.g;
            Blue = color.b;
        }

        internal void Update(IDRS_COLOR color)
        {
            Red = color.r;
            Green = color.g;
            Blue = color.b;
        }
    }
}
