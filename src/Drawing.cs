/*
 * Holds static, settable colours, caption sizes and a padding value that every figure reads when
 * it draws. A change affects all drawing done after it. The tests also read these properties at
 * run time, so their expected colours follow any change.
 */
using SkiaSharp;

namespace FlowChartV2.Libraries
{
    #region Drawing

    public static class Drawing
    {
        /// <summary>
        /// Line and text colours are raw 32-bit ARGB values. Callers wrap them in new SKColor(...)
        /// before comparing, unlike the fill colours below.
        /// </summary>
        public static uint LineColor { get; set; } = 0xFF000000;
        public static uint TextClr   { get; set; } = 0xFF000000;

        public static SKColor RoundRectColor { get; set; } = new SKColor(0xFF90EE90);
        public static SKColor RectColor      { get; set; } = new SKColor(0xFF87CEFA);
        public static SKColor RhombusColor   { get; set; } = new SKColor(0xFFFFD700);
        public static SKColor HexColor       { get; set; } = new SKColor(0xFFFFA07A);
        public static SKColor CurvRectColor  { get; set; } = new SKColor(0xFFDDA0DD);

        public static float RoundRectTextSize { get; set; } = 16;
        public static float RectTextSize      { get; set; } = 16;
        public static float RhombusTextSize   { get; set; } = 14;
        public static float HexTextSize       { get; set; } = 14;
        public static float CurvRectTextSize  { get; set; } = 16;

        public static float RoundRectPadding  { get; set; } = 20;
    }

    #endregion
}
