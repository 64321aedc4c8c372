/*
 * Checks that a global id counts tiles row by row from the first id and that padding tiles are
 * left out of elementCount.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace XNA_GUI_Controls.Tests
{
    public class TileCollectionTests
    {
        [Fact]
        public void AGlobalIdGivesItsTileRowByRowAndPaddingIsNotCounted()
        {
            var texture = Host.Game.Tiles(4, 2, 16, Color.White);
            var tiles = new TileCollection(texture, 16, 16, 10) { PaddingCount = 3 };

            Assert.Equal(new Rectangle(0, 0, 16, 16), tiles.GetSourceRect(10));
            // Id 15 is 5 tiles past the first id 10; in a sheet four tiles wide that is row 1,
            // column 1, at (16, 16).
            Assert.Equal(new Rectangle(16, 16, 16, 16), tiles.GetSourceRect(15));
            // The 4x2 sheet holds 8 tiles; leaving out 3 padding tiles gives 5.
            Assert.Equal(5, tiles.elementCount);
        }
    }
}
