using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XNA_GUI_Controls
{
    /// <summary>
    /// A <see cref="TileCollection">TileCollection</see> holds uniform, yet independent images in a larger image called a Texture atlas.
    /// </summary>
    public class TileCollection
    {
        /// <summary>
        /// The texture containing all of the <see cref="TileCollection">TileCollection</see>.
        /// </summary>
        public Texture2D texture;

        /// <summary>
        /// The width in pixels of individual tiles within the <see cref="TileCollection">TileCollection</see>.
        /// </summary>
        public ushort tileW;//in pixels

        /// <summary>
        /// The height within the Texture of individual tiles.
        /// </summary>
        public ushort tileH;//in pixels

        /// <summary>
        /// How many fewer elements are located in the <see cref="TileCollection">TileCollection</see> than wTileCount * hTileCount.
        /// </summary>
        public int PaddingCount;

        /// <summary>
        /// The first element id to use in this <see cref="TileCollection">TileCollection</see> this may be used if you use the TMX format to store information.
        /// </summary>
        public ushort firstGID;

        /// <summary>
        /// How many tiles wide the <see cref="TileCollection">TileCollection</see> is.
        /// <para>Read-Only</para>
        /// </summary>
        public int wTileCount
        {
            // Integer division ignores any partial tile at the right or bottom edge of the
            // texture. A tile size of 0 throws.
            get { return texture.Width / tileW; }
        }

        /// <summary>
        /// How many tiles high the <see cref="TileCollection">TileCollection</see> is.
        /// <para>Read-Only</para>
        /// </summary>
        public int hTileCount
        {
            get { return texture.Height / tileH; }
        }

        /// <summary>
        /// How many total elements are located in the <see cref="TileCollection">TileCollection</see> excluding <see cref="PaddingCount">PaddingCount</see>.
        /// <para>Read-Only</para>
        /// </summary>
        public int elementCount
        {
            // PaddingCount lets an atlas whose last row is partly empty report its true tile
            // count.
            get { return wTileCount * hTileCount - PaddingCount; }
        }

        /// <summary>
        /// Creates a <see cref="TileCollection">TileCollection</see> based on the given Texture, tileSize and firstGID.
        /// </summary>
        /// <param name="Texture">See <see cref="TileCollection.texture">texture</see></param>
        /// <param name="TileW">See <see cref="TileCollection.tileW">tileW</see></param>
        /// <param name="TileH">See <see cref="TileCollection.tileH">tileH</see></param>
        /// <param name="FirstGID">See <see cref="TileCollection.firstGID">firstGID</see></param>
        public TileCollection(Texture2D Texture, ushort TileW, ushort TileH, ushort FirstGID)
        {
            texture = Texture;
            tileW = TileW;
            tileH = TileH;
            firstGID = FirstGID;
        }

        /// <summary>
        /// Used to get the actual Texture location for an element in the Tile Collection
        /// </summary>
        /// <param name="gID">The element's ID</param>
        /// <returns></returns>
        public Rectangle GetSourceRect(ushort gID)
        {
            // gID is a global id. Subtracting firstGID wraps around to a large value when gID is
            // below firstGID, which produces a rectangle outside the texture.
            ushort ID = (ushort)(gID - firstGID);
            // Tiles are numbered row by row. Example: 4 tiles across, 16-pixel tiles, id 5 gives
            // (16, 16, 16, 16).
            return new Rectangle(ID % wTileCount * tileW, (ID / wTileCount) * tileH, tileW, tileH);
        }
    }
}
