/*
 * Each test draws figures or connectors on a white 1000×500 bitmap and checks the exact colours of
 * chosen pixels. The expected values come from the anchors a figure exposes, such as centre, top
 * and left, and from Drawing's settings.
 */
using FlowChartV2.Libraries;
using SkiaSharp;
using System;
using System.Linq;
using Xunit;

public class FigureTests
{
    static readonly SKColor Background = SKColors.White;

    /// <summary>
    /// Flushes before returning so that all drawing reaches the bitmap's pixels. The caller owns
    /// and disposes the bitmap.
    /// </summary>
    static SKBitmap Render(Action<SKCanvas, SKPaint> draw)
    {
        var bitmap = new SKBitmap(1000, 500);
        var canvas = new SKCanvas(bitmap);
        canvas.Clear(Background);
        draw(canvas, new SKPaint());
        canvas.Flush();
        return bitmap;
    }

    /// <summary>
    /// Any FigureTypes value that is not matched above falls through to a CurvRect.
    /// </summary>
    static Figure Make(FigureTypes type, int x, int y) => type switch
    {
        FigureTypes.RoundRect => new RoundRec(new Point { x = x, y = y }, "Hi"),
        FigureTypes.Rectengle => new Rect(new Point { x = x, y = y }, "Hi"),
        FigureTypes.Rhombus   => new Rhombus(new Point { x = x, y = y }, "Hi"),
        FigureTypes.Hexagon   => new Hexagon(new Point { x = x, y = y }, "Hi"),
        _                     => new CurvRect(new Point { x = x, y = y }, "Hi"),
    };

    /// <summary>
    /// Fill colours are cast to uint because they travel as theory data. The tests rebuild them
    /// with new SKColor(colour) before comparing.
    /// </summary>
    public static TheoryData<FigureTypes, uint> Kinds => new()
    {
        { FigureTypes.RoundRect, (uint)Drawing.RoundRectColor },
        { FigureTypes.Rectengle, (uint)Drawing.RectColor },
        { FigureTypes.Rhombus,   (uint)Drawing.RhombusColor },
        { FigureTypes.Hexagon,   (uint)Drawing.HexColor },
        { FigureTypes.CurvRect,  (uint)Drawing.CurvRectColor },
    };

    /// <summary>
    /// For a figure at (300, 200), the centre pixel must be the fill colour. Pixels two pixels
    /// outside each of the four edge anchors must still be background.
    /// </summary>
    [Theory, MemberData(nameof(Kinds))]
    public void Draw_FillsItsColourInsideAndNothingOutsideItsBox(FigureTypes type, uint colour)
    {
        var figure = Make(type, 300, 200);
        using var bitmap = Render((canvas, paint) => figure.Draw(ref canvas, paint));

        Assert.Equal(new SKColor(colour), bitmap.GetPixel(figure.center.x, figure.center.y));
        Assert.Equal(Background, bitmap.GetPixel(figure.left.x - 2, figure.center.y));
        Assert.Equal(Background, bitmap.GetPixel(figure.right.x + 2, figure.center.y));
        Assert.Equal(Background, bitmap.GetPixel(figure.center.x, figure.top.y - 2));
        Assert.Equal(Background, bitmap.GetPixel(figure.center.x, figure.bottom.y + 2));
    }

    [Theory, MemberData(nameof(Kinds))]
    public void DrawText_PutsTheCaptionInsideTheFigure(FigureTypes type, uint colour)
    {
        var figure = Make(type, 300, 200);
        using var bitmap = Render((canvas, paint) => { figure.Draw(ref canvas, paint); figure.DrawText(ref canvas, paint); });
        var text = new SKColor(Drawing.TextClr);

        // Only exact text-colour pixels count, so anti-aliased glyph edges are left out. With x as
        // the outer loop, First() is the leftmost matching column. The scan reads 500,000 pixels.
        var pixels = (from x in Enumerable.Range(0, bitmap.Width)
                      from y in Enumerable.Range(0, bitmap.Height)
                      where bitmap.GetPixel(x, y) == text
                      select (x, y)).ToList();

        Assert.NotEmpty(pixels);
        var first = pixels.First();
        // Two pixels left of the leftmost caption pixel must be fill colour, so the caption sits
        // on the filled shape.
        Assert.Equal(new SKColor(colour), bitmap.GetPixel(first.x - 2, first.y));
        Assert.All(pixels, p => Assert.InRange(p.x, figure.left.x, figure.right.x));
        Assert.All(pixels, p => Assert.InRange(p.y, figure.top.y, figure.bottom.y));
    }

    [Fact]
    public void DrawPoints_MarksTheFiveAnchorsAroundTheStartPoint()
    {
        var figure = Make(FigureTypes.Rectengle, 300, 200);
        using var bitmap = Render((canvas, paint) => figure.DrawPoints(ref canvas, paint));
        var (w, h) = (figure.size.w, figure.size.h);

        // The dots sit at the start point and half a width or height away from it, using integer
        // division.
        foreach (var (x, y) in new[] { (300, 200), (300, 200 - h / 2), (300, 200 + h / 2), (300 - w / 2, 200), (300 + w / 2, 200) })
            Assert.Equal(SKColors.BlueViolet, bitmap.GetPixel(x, y));
        // A quarter of the height above the start must be background, so only dots are drawn, not
        // a filled area.
        Assert.Equal(Background, bitmap.GetPixel(300, 200 - h / 4));
    }

    [Fact]
    public void CurvRect_TopAndBottomAnchorsStandOnItsOutline()
    {
        var figure = Make(FigureTypes.CurvRect, 400, 200);
        using var bitmap = Render((canvas, paint) => figure.Draw(ref canvas, paint));
        // Pixels just inside the top and bottom anchors must be filled. One pixel right of start.x
        // − w/5, at the same heights, must be background, so the outline bends inward there.
        var oldCornerX = figure.start.x - figure.size.w / 5;

        Assert.Equal(Drawing.CurvRectColor, bitmap.GetPixel(figure.top.x, figure.top.y + 2));
        Assert.Equal(Drawing.CurvRectColor, bitmap.GetPixel(figure.bottom.x, figure.bottom.y - 2));
        Assert.Equal(Background, bitmap.GetPixel(oldCornerX + 1, figure.top.y + 2));
        Assert.Equal(Background, bitmap.GetPixel(oldCornerX + 1, figure.bottom.y - 2));
    }

    [Fact]
    public void Line_JoinsTheFirstFiguresBottomToTheSecondsTop()
    {
        var line = new Line { figure1 = Make(FigureTypes.Rectengle, 300, 100), figure2 = Make(FigureTypes.Rhombus, 300, 350) };
        using var bitmap = Render((canvas, paint) => line.Draw(ref canvas, paint));

        // The connector must colour x = 300 between the two anchors and stop within two pixels
        // beyond each end.
        AssertLineColumn(bitmap, 300, line.figure1.bottom.y, line.figure2.top.y);
        Assert.Equal(Background, bitmap.GetPixel(300, line.figure1.bottom.y - 2));
        Assert.Equal(Background, bitmap.GetPixel(300, line.figure2.top.y + 2));
    }

    [Fact]
    public void Lines_DrawTheLoopAtLeftOverTwoAndAHalfAndAtRightTimesTwo()
    {
        var lines = new Lines { figure1 = Make(FigureTypes.Rectengle, 300, 100), figure2 = Make(FigureTypes.Hexagon, 300, 350) };
        using var bitmap = Render((canvas, paint) => { lines.DrawLeft(ref canvas, paint); lines.DrawRight(ref canvas, paint); });

        // The left loop column is left.x / 2.5, truncated: a left.x of 250 gives column 100. The
        // right column is right.x × 2. Both span the two centres, y = 100 to 350.
        AssertLineColumn(bitmap, (int)(lines.figure1.left.x / 2.5), 100, 350);
        AssertLineColumn(bitmap, lines.figure1.right.x * 2, 100, 350);
        Assert.Equal(Background, bitmap.GetPixel(lines.figure1.right.x * 2, 80));
    }

    /// <summary>
    /// Both end rows are skipped. If toY ≤ fromY + 1, no pixel is checked and the assertion passes.
    /// </summary>
    static void AssertLineColumn(SKBitmap bitmap, int x, int fromY, int toY)
    {
        for (int y = fromY + 1; y < toY; y++)
            Assert.Equal(new SKColor(Drawing.LineColor), bitmap.GetPixel(x, y));
    }
}
