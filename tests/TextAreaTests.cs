/*
 * Checks TextArea layout by scanning window rows for the first and last lit pixel. It covers words
 * wrapped to the area's width, the block centred vertically, each line placed according to
 * Alignment, and the layout being redone after Position changes.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace XNA_GUI_Controls.Tests
{
    public class TextAreaTests
    {
        readonly Host host = Host.Game;

        /// <summary>The first and last lit column of a row of the window, or (-1, -1).</summary>
        (int, int) Span(int y)
        {
            // -1 means no lit pixel was found; any colour other than the black clear colour counts
            // as lit.
            int first = -1, last = -1;
            for (int x = 0; x < 800; x++)
                if (host.Pixel(x, y) != Color.Black)
                {
                    if (first < 0) first = x;
                    last = x;
                }
            return (first, last);
        }

        [Fact]
        public void WrapsWordsToItsWidthCentresTheBlockAndPlacesEachLineByAlignment()
        {
            // 8-pixel glyphs: "aaa bb" is 48 pixels wide and "cccc dd" 56, so an 80-pixel area takes two lines.
            var area = host.Show(new TextArea("area", new Rectangle(100, 100, 80, 100), "aaa bb cccc dd", host.Font) { Color = Color.White });
            Assert.Equal((-1, -1), Span(133));
            // Two 16-pixel lines centred in a 100-high area start at y 134 and end at 165; the
            // 48-pixel line centred in 80 spans x 116 to 163, and the 56-pixel line spans 112 to
            // 167.
            Assert.Equal((116, 163), Span(134));
            Assert.Equal((112, 167), Span(165));
            Assert.Equal((-1, -1), Span(166));

            area.Alignment = TextAlignment.Left;
            host.Frames(1);
            Assert.Equal((100, 147), Span(140));
            Assert.Equal((100, 155), Span(160));

            area.Alignment = TextAlignment.Right;
            host.Frames(1);
            Assert.Equal((132, 179), Span(140));
            // Right alignment ends both lines at x 179, the area's last column.
            Assert.Equal((124, 179), Span(160));
        }

        [Fact]
        public void MovingOrResizingTheAreaLaysTheTextOutAgain()
        {
            var area = host.Show(new TextArea("area", new Rectangle(100, 100, 80, 100), "aaa bb cccc dd", host.Font) { Color = Color.White });
            // At 200 wide, all 14 characters (112 pixels) fit on one line centred at (400, 330),
            // so it covers x 344 to 455 and y 322 to 337.
            area.Position = new Rectangle(300, 300, 200, 60);
            host.Frames(1);
            Assert.Equal((-1, -1), Span(321));
            Assert.Equal((344, 455), Span(322));
            Assert.Equal((344, 455), Span(337));
            Assert.Equal((-1, -1), Span(338));
        }
    }
}
