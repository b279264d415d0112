// Stand-in for WPF's System.Windows.Point (WindowsBase), for the tests on Linux: a point of X and Y.
namespace System.Windows
{
    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
