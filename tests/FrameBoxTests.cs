/*
 * Renders FrameBoxes from a 3x3 atlas of nine distinct colours and reads back which tile covers
 * each pixel. This pins down where the corners, edges and centre are drawn and the InnerRect that
 * results. Each test takes the shared Host directly.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace XNA_GUI_Controls.Tests
{
    public class FrameBoxTests
    {
        /// <summary>
        /// In the atlas's reading order, Red, Blue, Magenta and Purple are the corners, Lime,
        /// Yellow, Cyan and Orange the edges, and White the centre.
        /// </summary>
        static readonly Color[] Nine = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.White, Color.Cyan, Color.Magenta, Color.Orange, Color.Purple };

        [Fact]
        public void CornersEdgesAndCentreAreDrawnFromTheirTiles()
        {
            var host = Host.Game;
            // A 90x70 box with 16-pixel corners leaves 58 by 38 pixels between the corners.
            var frame = host.Show(new FrameBox("frame", new Rectangle(100, 100, 90, 70), new TileCollection(host.Tiles(3, 3, 16, Nine), 16, 16, 0)));

            Assert.Equal(Color.Red, host.Pixel(100, 100));
            Assert.Equal(Color.Blue, host.Pixel(189, 115));
            Assert.Equal(Color.Magenta, host.Pixel(115, 169));
            Assert.Equal(Color.Purple, host.Pixel(174, 154));
            // Top and bottom: three whole tiles, then one narrower piece up to the right corner.
            foreach (int x in new[] { 116, 163, 164, 173 })
            {
                Assert.Equal(Color.Lime, host.Pixel(x, 108));
                Assert.Equal(Color.Orange, host.Pixel(x, 160));
            }
            foreach (int y in new[] { 116, 153 })
            {
                Assert.Equal(Color.Yellow, host.Pixel(108, y));
                Assert.Equal(Color.Cyan, host.Pixel(180, y));
            }
            Assert.Equal(Color.White, host.Pixel(116, 116));
            Assert.Equal(Color.White, host.Pixel(173, 153));
            // x 190 is one past the box's right edge at 100 + 90.
            Assert.Equal(Color.Black, host.Pixel(190, 130));
            // The inner area starts just past the top-left corner and is exactly the 58x38 between
            // the corners.
            Assert.Equal(new Rectangle(116, 116, 58, 38), frame.InnerRect);
        }

        [Fact]
        public void ABoxNoWiderThanTwoTilesGetsHalfWidthCornersAndNoEdges()
        {
            var host = Host.Game;
            // Width 20 is less than two 16-pixel tiles, so each corner is 10 wide: the left ones
            // cover x 100 to 109 and the right ones x 110 to 119.
            host.Show(new FrameBox("frame", new Rectangle(100, 100, 20, 70), new TileCollection(host.Tiles(3, 3, 16, Nine), 16, 16, 0)));

            Assert.Equal(Color.Red, host.Pixel(109, 100));
            Assert.Equal(Color.Blue, host.Pixel(110, 100));
            Assert.Equal(Color.Yellow, host.Pixel(109, 130));
            Assert.Equal(Color.Cyan, host.Pixel(110, 130));
            Assert.Equal(Color.Magenta, host.Pixel(100, 169));
            Assert.Equal(Color.Purple, host.Pixel(119, 169));
            Assert.Equal(Color.Black, host.Pixel(120, 130));
        }
    }
}
