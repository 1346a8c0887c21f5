/*
 * Defines flowchart shapes drawn with SkiaSharp and the connectors between them. Each concrete
 * figure gets a center point and a label, fixes its own size, and works out five anchor points
 * (center, top, bottom, left, right) once in its constructor. Draw fills the outline from those
 * anchors, and DrawText centers the label. Line and Lines read the anchors of two figures to draw
 * connectors. Every drawing method changes the SKPaint it is passed, and none restores it, so
 * settings one call leaves behind, such as TextAlign or FakeBoldText, carry over to the next call
 * that shares the paint.
 */
using SkiaSharp;
using System;
using System.Collections.Generic;

#region Namespaces

namespace FlowChartV2
{
    /// <summary>
    /// Tree node that pairs one figure with a list of child nodes; nothing in this code fills in or
    /// walks the tree.
    /// </summary>
    class Stack
    {
        public Libraries.Figure figure    { get;set;}
        public List<Stack> childs  { get;set; }
    }
}

namespace FlowChartV2.Libraries
{
    #region Point 

    public class Point
    {
        public int x { get; set; } 
        public int y { get; set; } 

        /// <summary>
        /// Makes a new SKPoint from the integer coordinates on each call, so changing x or y later
        /// is picked up by the next call.
        /// </summary>
        public SKPoint getPoint() => new SKPoint(x, y);
    }

    #endregion

    #region Size

    public class Size
    {
        public int h { get; set; }
        public int w { get; set; }
    }

    #endregion

    #region Types

    /// <summary>
    /// Numbering starts at 1, so Triangle is 2 through CurvRect at 7, and default(FigureTypes),
    /// which is 0, matches no member.
    /// </summary>
    public enum FigureTypes
    {
        RoundRect = 1,
        Triangle,
        Rectengle,
        Rhombus,
        Hexagon,
        Line,
        CurvRect
    }

    #endregion

    #region Line 

    public class Line
    {
        public Figure figure1 { get; set; }

        public Figure figure2 { get; set; }

        /// <summary>
        /// Draws one straight stroke from the bottom anchor of figure1 to the top anchor of
        /// figure2. Both figures must be set and have their anchors built, or the anchor access
        /// throws.
        /// </summary>
        public void Draw(ref SKCanvas canvas, SKPaint paint)
        {
            paint.Color = new SKColor(Drawing.LineColor);
            paint.IsStroke = true;

            canvas.DrawLine(figure1.bottom.getPoint(), figure2.top.getPoint(), paint);
        }
    }

    #endregion

    #region Lines 

    public class Lines
    {
        public Figure figure1 { get; set; }
        public Figure figure2 { get; set; }

        /// <summary>
        /// Draws a three-segment connector on the left side: out from figure1's left anchor, down
        /// or up a vertical at a shared x, then in to figure2's left anchor. The vertical's x comes
        /// only from figure1; figure2's x is not used.
        /// </summary>
        public void DrawLeft(ref SKCanvas canvas, SKPaint paint)
        {
            paint.Color = new SKColor(Drawing.LineColor);
            paint.IsStroke = true;

            // The vertical runs at figure1.left.x / 2.5, truncated to int. For example, left.x =
            // 300 gives x = 120, and left.x = 301 gives 120.4, which truncates to 120.
            var point1 = new Libraries.Point()
            {
                x = (int) (figure1.left.x / 2.5),
                y = figure1.center.y

            }.getPoint();

            canvas.DrawLine(figure1.left.getPoint(), point1, paint);

            // Uses the same x as point1, so the connecting segment is vertical. It ends level with
            // figure2's center.
            var point2 = new Libraries.Point()
            {
                x = (int)(figure1.left.x / 2.5),
                y = figure2.center.y

            }.getPoint();

            canvas.DrawLine(point1, point2, paint);

            canvas.DrawLine(figure2.left.getPoint(), point2, paint);


        }

        /// <summary>
        /// Mirror of DrawLeft on the right side, but the vertical sits at twice figure1's right x.
        /// For example, right.x = 400 puts it at x = 800.
        /// </summary>
        public void DrawRight(ref SKCanvas canvas, SKPaint paint)
        {
            paint.Color = new SKColor(Drawing.LineColor);
            paint.IsStroke = true;

            var point1 = new Libraries.Point()
            {
                x = figure1.right.x * 2,
                y = figure1.center.y

            }.getPoint();

            canvas.DrawLine(figure1.right.getPoint(), point1, paint);

            var point2 = new Libraries.Point()
            {
                x = figure1.right.x * 2,
                y = figure2.center.y

            }.getPoint();

            canvas.DrawLine(point1, point2, paint);

            canvas.DrawLine(figure2.right.getPoint(), point2, paint);


        }
    }
    #endregion

    #region Figure

    /// <summary>
    /// Base for all shapes. The anchor properties have no logic of their own: each subclass
    /// constructor must fill them in from start and size, and DrawPoints and the connectors rely on
    /// that.
    /// </summary>
    public abstract class Figure
    {
        public int hfont;
        public Point start { get; set; }
        public Size size   { get; set; }

        /// <summary>
        /// Set by each subclass constructor to the matching FigureTypes member; the base never
        /// reads it.
        /// </summary>
        public virtual FigureTypes type { get; set; }

        public virtual Point center 
        {
            get;set;
        }

        public Point top
        {
            get; set;
        }

        public Point bottom
        {
            get; set;
        }

        public Point left
        {
            get; set;
        }

        public Point right
        {
            get; set;
        }

        public string text { get; set; }
        public int tsize { get; set; }


        
        public virtual void Draw(ref SKCanvas canvas, SKPaint paint) { }
        public virtual void DrawText(ref SKCanvas canvas, SKPaint paint) { }
        /// <summary>
        /// Marks the five anchors with 3-pixel dots for debugging. It then sets the paint back to
        /// black at width 1, but leaves IsStroke set to true.
        /// </summary>
        public void DrawPoints(ref SKCanvas canvas, SKPaint paint) 
        {
            paint.StrokeWidth = 3;
            paint.IsStroke = true;
            paint.Color = SKColors.BlueViolet;

            canvas.DrawPoint(center.getPoint(), paint);
            canvas.DrawPoint(top.getPoint(), paint);
            canvas.DrawPoint(bottom.getPoint(), paint);
            canvas.DrawPoint(left.getPoint(), paint);
            canvas.DrawPoint(right.getPoint(), paint);

            paint.Color = SKColors.Black;
            paint.StrokeWidth = 1;
        }

    }
    #endregion

    #region Hexagon

    public class Hexagon : Figure
    {
        /// <summary>
        /// start becomes the center. The anchors lie half the fixed 100×100 size away from it. For
        /// example, start (300,200) gives top (300,150), bottom (300,250), left (250,200) and right
        /// (350,200).
        /// </summary>
        public Hexagon(Point start, string text)
        {
            this.start = start;

            size = new Size
            {
                w = 100,
                h = 100
            };

            this.text = text;
            // The cast drops any fraction of the configured size. tsize is used only to move the
            // text baseline.
            this.tsize = (int)Drawing.HexTextSize;

            type = FigureTypes.Hexagon;

            this.center = new Libraries.Point()
            {
                x = start.x,
                y = start.y,
            };

            this.top = new Libraries.Point()
            {
                x = start.x,
                y = start.y - size.h / 2,
            };

            this.bottom = new Libraries.Point()
            {
                x = start.x,
                y = start.y + size.h / 2,
            };

            this.left = new Libraries.Point()
            {
                x = start.x - size.w / 2,
                y = start.y,
            };

            this.right = new Libraries.Point()
            {
                x = start.x + size.w / 2,
                y = start.y,
            };
        }
        public override void Draw(ref SKCanvas canvas, SKPaint paint)
        {
            paint.IsStroke = false;
            paint.Color = Drawing.HexColor;

            // s is the circumradius, 50. h is the half-height of a regular hexagon with side s:
            // sqrt(2500 - 625) ≈ 43.3, truncated to 43. Because s / 2 is integer division, an odd
            // size.h would shift the result slightly.
            var s = size.h / 2;
            var h= (int)(Math.Sqrt(Math.Pow(s,2) - Math.Pow(s / 2, 2)));
           

            SKPath path = new SKPath();
            // Vertices go clockwise on screen from the left point (center.x-50, y) through the top
            // edge at y-43 to the right point and back along the bottom edge at y+43. Its left and
            // right points line up with the left and right anchors.
            path.MoveTo(center.x - s, center.y);
            path.LineTo(center.x - s / 2, center.y - h);
            path.LineTo(center.x + s / 2, center.y - h);
            path.LineTo(center.x + s, center.y);
            path.LineTo(center.x + s / 2, center.y + h);
            path.LineTo(center.x - s / 2, center.y + h);
            path.Close();

            canvas.DrawPath(path, paint);
        }

        public override void DrawText(ref SKCanvas canvas, SKPaint paint)
        {
            paint.Color = new SKColor(Drawing.TextClr);

            paint.TextAlign = SKTextAlign.Center;
            paint.FakeBoldText = true;
            paint.TextSize = Drawing.HexTextSize;
            // With TextAlign set to Center, the given x is the middle of the string. Dropping the
            // baseline by half the text size roughly centers the glyphs on start.y.
            canvas.DrawText(text, start.x, start.y + tsize / 2, paint);
        }

    }
    #endregion

    #region Rhombus

    public class Rhombus : Figure
    {
        /// <summary>
        /// Same anchor layout as Hexagon on a 100×100 box. The diamond's corners are exactly the
        /// top, right, bottom and left anchors.
        /// </summary>
        public Rhombus(Point start, string text)
        {
            this.start = start;

            this.size = new Size()
            {
                w = 100,
                h = 100,
            };

            type = FigureTypes.Rhombus;

            this.text = text;
            this.tsize = (int)Drawing.RhombusTextSize;

            this.center = new Libraries.Point()
            {
                x = start.x,
                y = start.y,
            };

            this.top = new Libraries.Point()
            {
                x = start.x,
                y = start.y - size.h / 2,
            };

            this.bottom = new Libraries.Point()
            {
                x = start.x,
                y = start.y + size.h / 2,
            };

            this.left = new Libraries.Point()
            {
                x = start.x - size.w / 2,
                y = start.y,
            };

            this.right = new Libraries.Point()
            {
                x = start.x + size.w / 2,
                y = start.y,
            };
        }

        public override void Draw(ref SKCanvas canvas, SKPaint paint)
        {
            paint.IsStroke = false;

            paint.Color = Drawing.RhombusColor;

            SKPath path    = new SKPath();
  
            // Traces the four anchors clockwise. Close adds the edge from left back to top, so any
            // change to an anchor reshapes the diamond directly.
            path.MoveTo(this.top.x, this.top.y);
            path.LineTo(this.right.x, this.right.y);
            path.LineTo(this.bottom.x, this.bottom.y);
            path.LineTo(this.left.x, this.left.y);

            path.Close();
            canvas.DrawPath(path, paint);
        }

        public override void DrawText(ref SKCanvas canvas, SKPaint paint)
        {
            paint.Color = new SKColor(Drawing.TextClr);
            paint.TextAlign = SKTextAlign.Center;
            paint.FakeBoldText = true;
            paint.TextSize = Drawing.RhombusTextSize;
            canvas.DrawText(text, start.x, start.y + tsize / 2, paint);
        }
    }
    #endregion

    #region Rect

    public class Rect : Figure
    {
        /// <summary>
        /// Uses a 200×100 box, so left and right lie 100 from the center and top and bottom lie 50
        /// from it.
        /// </summary>
        public Rect(Point start , string text)
        {
            this.start = start;

            this.size = new Size()
            {
                w = 200,
                h = 100
            };

            this.text = text;
            this.tsize = (int)Drawing.RectTextSize;
            
            type = FigureTypes.Rectengle;

            this.center = new Libraries.Point()
            {
                x = start.x,
                y = start.y,
            };

            this.top = new Libraries.Point()
            {
                x = start.x,
                y = start.y - size.h / 2,
            };

            this.bottom = new Libraries.Point()
            {
                x = start.x,
                y = start.y + size.h / 2,
            };

            this.left = new Libraries.Point()
            {
                x = start.x - size.w / 2,
                y = start.y,
            };

            this.right = new Libraries.Point()
            {
                x = start.x + size.w / 2,
                y = start.y,
            };

        }

        public override void Draw(ref SKCanvas canvas, SKPaint paint)
        {
            paint.IsStroke = false;

            paint.Color    = Drawing.RectColor;

            // Builds the box from the anchors. For example, start (300,200) gives left 200, top
            // 150, right 400, bottom 250.
            SKRect myRect      = new SKRect(this.left.x ,this.top.y ,this.right.x, this.bottom.y);

            canvas.DrawRect(myRect, paint);

        }

        public override void DrawText(ref SKCanvas canvas ,SKPaint paint)
        {
            paint.Color = new SKColor(Drawing.TextClr);
            paint.TextAlign = SKTextAlign.Center;
            paint.FakeBoldText = true;
            paint.TextSize = Drawing.RectTextSize;
            // Uses center.y where Hexagon and Rhombus use start.y. Both equal start.y because the
            // constructor copies it.
            canvas.DrawText(text, start.x , center.y + tsize / 2, paint);



        }



    }
    #endregion

    #region RoundRec

    public class RoundRec : Figure 
    {

        /// <summary>
        /// Same 200×100 anchor layout as Rect; only the drawing adds rounded corners.
        /// </summary>
        public RoundRec(Point start, string text)
        {
            this.start = start;
            this.text  = text;
            this.tsize = (int)Drawing.RoundRectTextSize;

            size = new Size
            {
                w = 200,
                h = 100,
            };

            type = FigureTypes.RoundRect;

            this.center = new Libraries.Point()
            {
                x = start.x,
                y = start.y,
            };

            this.top = new Libraries.Point()
            {
                x = start.x,
                y = start.y - size.h / 2,
            };

            this.bottom = new Libraries.Point()
            {
                x = start.x,
                y = start.y + size.h / 2,
            };

            this.left = new Libraries.Point()
            {
                x = start.x - size.w / 2,
                y = start.y,
            };

            this.right = new Libraries.Point()
            {
                x = start.x + size.w / 2,
                y = start.y,
            };

        }

        public override void Draw(ref SKCanvas canvas, SKPaint paint)
        {
            paint.IsStroke = false;

            paint.Color = Drawing.RoundRectColor;

            SKRect myRect = new SKRect(this.left.x, this.top.y, this.right.x, this.bottom.y);

            // The same padding value is passed as both the x and y corner radius, so the corners
            // are circular.
            canvas.DrawRoundRect(myRect, Drawing.RoundRectPadding, Drawing.RoundRectPadding, paint);
        }
        public override void DrawText(ref SKCanvas canvas, SKPaint paint)
        {
            paint.Color = new SKColor(Drawing.TextClr);
            paint.TextAlign = SKTextAlign.Center;
            paint.FakeBoldText = true;
            paint.TextSize = Drawing.RoundRectTextSize;
            canvas.DrawText(text, start.x, center.y + tsize / 2, paint);
        }
    }
    #endregion

    #region CurvRect

    public class CurvRect : Figure 
    {
        public CurvRect(Point start, string text)
        {
            this.start = start;
            this.size = new Size()
            {
                w = 200,
                h = 100,
            };

            this.text = text;
            this.tsize = (int)Drawing.CurvRectTextSize;

            type = FigureTypes.CurvRect;

            this.center = new Libraries.Point()
            {
                x = start.x,
                y = start.y,
            };

            // u is one fifth of the width, 40 for a 200-wide box. It moves the top and bottom
            // anchors 40 to the right of center, where the straight right part meets the curved
            // left part.
            var u = size.w / 5;

            this.top = new Libraries.Point()
            {
                x = center.x + u,
                y = start.y - (size.h / 2)
            };

            this.bottom = new Libraries.Point()
            {
                x = center.x + u,
                y = start.y + (size.h / 2)
            };

            this.left = new Libraries.Point()
            {
                x = start.x - (size.w / 2),
                y = start.y,
            };

            this.right = new Libraries.Point()
            {
                x = start.x + (size.w / 2),
                y = start.y,
            };
        }

        /// <summary>
        /// Fills a shape that is a triangle on the right (top anchor, right anchor, bottom anchor)
        /// with a half-ellipse on the left.
        /// </summary>
        public override void Draw(ref SKCanvas canvas, SKPaint paint)
        {
            paint.IsStroke = false;
            paint.Color = Drawing.CurvRectColor;

            var path = new SKPath();

            path.MoveTo(this.top.x, this.top.y);
            path.LineTo(this.right.x, this.right.y);
            path.LineTo(this.bottom.x, this.bottom.y);

            // The oval has the box's full size but is shifted right by u. For start.x = 300 it
            // spans x 240 to 440 and is centered at x = 340, the same x as the top and bottom
            // anchors.
            SKRect oval = new SKRect(start.x + size.w / 5 - size.w / 2, start.y - size.h / 2, start.x + size.w / 2 + size.w / 5, start.y + size.h / 2);

            // Angles run clockwise because y points down. The sweep starts at 90°, the oval's
            // bottom point, and goes 180° through its leftmost point at x = start.x - 60 to its
            // top point. Passing true starts the arc as a new contour rather than joining it with
            // a line; the fill still closes each contour.
            path.ArcTo(oval, 90.0f, 180.0f, true);
            path.Close();
            canvas.DrawPath(path, paint);
        }

        public override void DrawText(ref SKCanvas canvas, SKPaint paint)
        {
            paint.Color = new SKColor(Drawing.TextClr);
            paint.TextAlign = SKTextAlign.Center;
            paint.FakeBoldText = true;
            paint.TextSize = Drawing.CurvRectTextSize;
            // Centers the label at start.x + u, the center of the oval, not at the shape's center
            // point.
            canvas.DrawText(text, start.x + size.w / 5, center.y + tsize / 2, paint);
        }

    }

    #endregion
}
#endregion
