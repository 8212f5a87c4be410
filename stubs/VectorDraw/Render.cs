// Stand-in for VectorDraw's rendering, not VectorDraw's code: nothing is drawn, and one drawing
// unit maps to one pixel.
using System.Drawing;
using VectorDraw.Geometry;

namespace VectorDraw.Render
{
    public class RenderSelect
    {
        public enum SelectingMode
        {
            CrossingWindowRectangle
        }
    }

    public class vdRender
    {
        public vdRender()
        {
            GlobalProperties = new vdRenderGlobalProperties();
        }

        public vdRenderGlobalProperties GlobalProperties { get; private set; }

        public gPoint Pixel2View(Point pixel) { return new gPoint(pixel.X, pixel.Y); }
    }

    public class vdRenderGlobalProperties
    {
        public vdRenderGlobalProperties()
        {
            PickSize = 10;
        }

        public int PickSize { get; set; }
    }
}
