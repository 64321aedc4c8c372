/*
 * Checks the button through rendered pixels from the shared Host. It tests which tile of a red,
 * lime and blue strip is drawn in the normal, hover and pressed states, that a click counts once,
 * that a disabled button is drawn darker and raises nothing, and that the label stays centred
 * after a move. Pixel (105, 105) is 5 pixels inside the button's corner, so its colour shows which
 * tile is being drawn.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace XNA_GUI_Controls.Tests
{
    public class ButtonTests
    {
        /// <summary>
        /// Host.Game is one static game shared by every test; each Show replaces the control it
        /// hosts.
        /// </summary>
        readonly Host host = Host.Game;

        /// <summary>Normal, pressed and hover tiles: red, lime and blue.</summary>
        TileCollection Tiles(ushort firstGID)
        {
            return new TileCollection(host.Tiles(3, 1, 16, Color.Red, Color.Lime, Color.Blue), 16, 16, firstGID);
        }

        [Fact]
        public void ShowsHoverPressedAndNormalTilesAndClicksOnce()
        {
            // A tile set numbered from 1, as a TMX map numbers it.
            var tiles = Tiles(1);
            // Show first moves the pointer to (799, 479), so the button starts with no hover.
            var button = host.Show(new Button("button", new Rectangle(100, 100, 160, 40), tiles, "OK", host.Font));
            int clicks = 0;
            button.OnClick += (s, e) => clicks++;
            Assert.Equal(Color.Red, host.Pixel(105, 105));

            host.MoveTo(120, 110);
            Assert.Equal(Color.Blue, host.Pixel(105, 105));
            host.Press();
            // Press already runs one frame; two more run before the pressed tile is checked.
            host.Frames(2);
            Assert.Equal(Color.Lime, host.Pixel(105, 105));
            host.Release();
            host.Frames(1);
            Assert.Equal(Color.Blue, host.Pixel(105, 105));
            Assert.Equal(1, clicks);
            host.MoveTo(300, 300);
            Assert.Equal(Color.Red, host.Pixel(105, 105));
        }

        [Fact]
        public void ADisabledButtonIsGreyAndSwallowsClicks()
        {
            var tiles = Tiles(0);
            var button = host.Show(new Button("button", new Rectangle(100, 100, 160, 40), tiles, "OK", host.Font) { Disabled = true });
            int clicks = 0;
            button.OnClick += (s, e) => clicks++;

            host.Click(120, 110);
            Assert.Equal(0, clicks);
            // This is red with each channel roughly halved: the normal tile drawn darker while
            // disabled.
            Assert.Equal(new Color(128, 0, 0), host.Pixel(105, 105));
        }

        [Fact]
        public void ItsTextStaysCentredAfterItIsMoved()
        {
            var tiles = Tiles(0);
            var button = host.Show(new Button("button", new Rectangle(100, 100, 160, 40), tiles, "OK", host.Font) { TextColor = Color.White });
            // With 8x16 glyphs, "OK" is 16 by 16 pixels centred at (180, 120), so it covers x 172
            // to 187 and y 112 to 127, and x 171 still shows the red tile.
            Assert.Equal(Color.White, host.Pixel(172, 112));
            Assert.Equal(Color.White, host.Pixel(187, 127));
            Assert.Equal(Color.Red, host.Pixel(171, 112));

            // Moving the button to x 300 and narrowing it to 80 puts its centre at (340, 220), so
            // the text now spans x 332 to 347 and y 212 to 227.
            button.Position = new Rectangle(300, 200, 80, 40);
            host.Frames(1);
            Assert.Equal(Color.White, host.Pixel(332, 212));
            Assert.Equal(Color.White, host.Pixel(347, 227));
            Assert.Equal(Color.Red, host.Pixel(348, 227));
        }
    }
}
