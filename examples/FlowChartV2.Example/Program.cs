/*
 * Five figures are stacked at x = 400, 140 pixels apart, and each is joined to the next by a
 * straight connector. Two side connectors loop back up the chain. Each figure is then filled,
 * labelled and marked over the connectors, and the bitmap is saved as PNG.
 */
using FlowChartV2.Libraries;
using SkiaSharp;
using System.IO;

// Draws a small flowchart, with every kind of figure, to the PNG file named by the first argument.
var figures = new Figure[]
{
    new RoundRec(new Point { x = 400, y = 70 },  "start"),
    new Rect    (new Point { x = 400, y = 210 }, "n = 1"),
    new Hexagon (new Point { x = 400, y = 350 }, "n < 5"),
    new Rhombus (new Point { x = 400, y = 490 }, "n even?"),
    new CurvRect(new Point { x = 400, y = 630 }, "print n"),
};

using var bitmap = new SKBitmap(950, 700);
var canvas = new SKCanvas(bitmap);
var paint  = new SKPaint();
canvas.Clear(SKColors.White);

for (int i = 0; i + 1 < figures.Length; i++)
    new Line { figure1 = figures[i], figure2 = figures[i + 1] }.Draw(ref canvas, paint);

// The left connector runs from the fifth figure back up to the third, and the right one from the
// fourth back up to the second.
new Lines { figure1 = figures[4], figure2 = figures[2] }.DrawLeft(ref canvas, paint);
new Lines { figure1 = figures[3], figure2 = figures[1] }.DrawRight(ref canvas, paint);

// Figures are drawn after all connectors, so their fills paint over connector ends that reach into
// a shape.
foreach (var figure in figures)
{
    figure.Draw(ref canvas, paint);
    figure.DrawText(ref canvas, paint);
    figure.DrawPoints(ref canvas, paint);
}

using var png = File.Create(args[0]);
bitmap.Encode(png, SKEncodedImageFormat.Png, 100);
