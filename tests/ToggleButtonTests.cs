/*
 * Checks which tile of a four-tile strip a ToggleButton draws as it is hovered, pressed and
 * clicked twice, that each click flips it and raises OnClick once, and that a disabled toggle
 * stays at State 0, raises nothing and is drawn darker. The text and font are null, so only tiles
 * are drawn.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace XNA_GUI_Controls.Tests
{
    public class ToggleButtonTests
    {
        readonly Host host = Host.Game;

        /// <summary>Off, on, off with hover and on with hover: red, lime, blue and yellow.</summary>
        TileCollection Tiles(ushort firstGID)
        {
            return new TileCollection(host.Tiles(4, 1, 16, Color.Red, Color.Lime, Color.Blue, Color.Yellow), 16, 16, firstGID);
        }

        [Fact]
        public void EachClickFlipsItOnceWithTheHoverTiles()
        {
            var tiles = Tiles(1);
            var toggle = host.Show(new ToggleButton("toggle", new Rectangle(100, 100, 160, 40), tiles, null, null));
            int clicks = 0;
            toggle.OnClick += (s, e) => clicks++;

            host.MoveTo(120, 110);
            Assert.Equal(Color.Blue, host.Pixel(105, 105));
            host.Press();
            host.Frames(2);
            // Pressing while off shows the on tile, Lime.
            Assert.Equal(Color.Lime, host.Pixel(105, 105));
            host.Release();
            // After the release it is on and hovered, Yellow; no extra frame is needed because
            // Release runs one.
            Assert.Equal(Color.Yellow, host.Pixel(105, 105));
            Assert.Equal(1, clicks);

            host.Press();
            host.Frames(1);
            // Pressing while on shows the off tile, Red.
            Assert.Equal(Color.Red, host.Pixel(105, 105));
            host.Release();
            Assert.Equal(Color.Blue, host.Pixel(105, 105));
            Assert.Equal(2, clicks);
            host.MoveTo(300, 300);
            // Moving away leaves it off with no hover: Red.
            Assert.Equal(Color.Red, host.Pixel(105, 105));
        }

        [Fact]
        public void ADisabledToggleStaysAsItIsGreyAndSwallowsClicks()
        {
            var tiles = Tiles(0);
            var toggle = host.Show(new ToggleButton("toggle", new Rectangle(100, 100, 160, 40), tiles, null, null) { Disabled = true });
            int clicks = 0;
            toggle.OnClick += (s, e) => clicks++;

            host.Click(120, 110);
            Assert.Equal(0, clicks);
            // State 0 is off without hover, the state a new toggle starts in.
            Assert.Equal(0, toggle.State);
            Assert.Equal(new Color(128, 0, 0), host.Pixel(105, 105));
        }
    }
}
