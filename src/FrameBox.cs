using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XNA_GUI_Controls
{
    /// <summary>
    /// A <see cref="Control">Control</see> that is seperate into 9 pieces using a <see cref="TileCollection">TileCollection</see>.
    /// <para>
    /// Used to create un-distorted borders around other Controls.
    /// </para>
    /// </summary>
    public class FrameBox : Control
    {
        /// <summary>
        /// The TileCollection to use as a border.
        /// </summary>
        public TileCollection Collection;

        private int borderW;

        private int borderH;

        /// <summary>
        /// The width of the border
        /// <para>Default: Same size as <see cref="TileCollection">TileCollection</see>.TileW.</para>
        /// </summary>
        public int BorderW
        {
            get { return borderW; }
            set { borderW = value; }
        }

        /// <summary>
        /// The height of the border, see <see cref="BorderW">BorderW</see>
        /// </summary>
        public int BorderH
        {
            get { return borderH; }
            set { borderH = value; }
        }

        /// <summary>
        /// If border sizes are changed the effective viewport is also changed, this is the property you should draw inside.
        /// </summary>
        public Rectangle InnerRect
        {
            // Width or height goes negative when the box is smaller than twice the border; no
            // clamping is done.
            get { return new Rectangle(Position.X + borderW, Position.Y + borderH, Position.Width - borderW * 2, Position.Height - borderH * 2); }
        }

        /// <summary>
        /// Creates a <see cref="FrameBox">FrameBox</see> using a texture atlas as a border.
        /// </summary>
        /// <param name="name">The name to use for the <see cref="Control.Name">Name</see> property.</param>
        /// <param name="dest">Destination See <see cref="Control.Position">Position</see></param>
        /// <param name="texture">See <see cref="Collection">Collection</see></param>
        public FrameBox(string name, Rectangle dest, TileCollection texture)
            : base(name, dest)
        {
            Collection = texture;
            // The border defaults to the tile size. Draw always uses the tile size itself, so
            // changing BorderW or BorderH only affects InnerRect.
            BorderW = texture.tileW;
            BorderH = texture.tileH;
        }

        /// <summary>
        /// Draws the <see cref="FrameBox">FrameBox</see> along with any of it's children.
        /// </summary>
        /// <param name="spriteBatch">The <see cref="SpriteBatch">SpriteBatch</see> to use, this should already be using <see cref="SpriteBlendMode.AlphaBlend">SpriteBlendMode.AlphaBlend</see> and
        /// <see cref="SpriteSortMode.BackToFront">SpriteSortMode.BackToFront</see></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (!Enabled) return;
            bool wFit = true;
            bool hFit = true;
            // Corners start at full tile size, and the edges below are sized from cornerW and
            // cornerH, so both must be final before any edge is drawn.
            int cornerW = Collection.tileW;
            int cornerH = Collection.tileH;

            #region Corners

            // When the box is no wider than two corner tiles, each corner shrinks to half the
            // width so the left and right corners meet without overlapping. Example: width 20 with
            // 16-pixel tiles gives 10-pixel corners and no top or bottom edge pieces.
            if (Position.Width <= cornerW * 2)
            {
                cornerW = Position.Width / 2;
                wFit = false;
            }
            if (Position.Height <= cornerH * 2)
            {
                cornerH = Position.Height / 2;
                hFit = false;
            }
            #region TopLeft
            // GetSourceRect is called with 0 to 8 in reading order (0 1 2 top row, 3 4 5 middle
            // row, 6 7 8 bottom row), which assumes a 3x3 atlas whose firstGID is 0.
            spriteBatch.Draw(Collection.texture, new Rectangle(Position.X, Position.Y, cornerW, cornerH), Collection.GetSourceRect(0), Color);//topleft
            #endregion

            #region TopRight

            spriteBatch.Draw(Collection.texture, new Rectangle(Position.Right - (cornerW), Position.Y, cornerW, cornerH), Collection.GetSourceRect(2), Color);//topright
            #endregion

            #region BottomLeft
            spriteBatch.Draw(Collection.texture, new Rectangle(Position.X, Position.Bottom - cornerH, cornerW, cornerH), Collection.GetSourceRect(6), Color);//bottomleft
            #endregion

            #region Bottomright

            spriteBatch.Draw(Collection.texture, new Rectangle(Position.Right - cornerW, Position.Bottom - cornerH, cornerW, cornerH), Collection.GetSourceRect(8), Color);//bottomright 
            #endregion

            #endregion

            // Edge runs are drawn only when the corners kept their full size; otherwise the
            // corners already cover the whole width or height.
            if (wFit)
            {
                #region Middle Piece Widths

                //Middle Piece Widths
                int pixelsToBeFilled = (Position.Width - cornerW * 2);
                // Whole tiles are laid out unscaled, and any remainder becomes one narrower piece.
                // Example: width 90 with 16-pixel tiles leaves 58 pixels to fill, so 3 tiles plus
                // 10 pixels of padding.
                int wCount = pixelsToBeFilled / Collection.tileW;
                int paddingW = pixelsToBeFilled % Collection.tileW;

                for (int i = 0; i < wCount; i++)
                {
                    spriteBatch.Draw(Collection.texture, new Rectangle(Position.X + cornerW + i * Collection.tileW, Position.Y, Collection.tileW, cornerH),
                        Collection.GetSourceRect(1), Color);//top

                    spriteBatch.Draw(Collection.texture, new Rectangle(Position.X + cornerW + i * Collection.tileW, Position.Bottom - cornerH, Collection.tileW, cornerH),
    Collection.GetSourceRect(7), Color);//bottom
                }

                if (paddingW != 0)
                {
                    // The padding piece squeezes a full tile into the leftover width rather than
                    // cropping it, so it is slightly compressed.
                    int x = Position.X + cornerW + wCount * Collection.tileW;
                    int paddingW2 = Position.Right - cornerW - x;
                    spriteBatch.Draw(Collection.texture, new Rectangle(x, Position.Y, paddingW2, cornerH), Collection.GetSourceRect(1), Color);//top

                    spriteBatch.Draw(Collection.texture, new Rectangle(x, Position.Bottom - cornerH, paddingW2, cornerH), Collection.GetSourceRect(7), Color);//bottom
                }
                #endregion
            }

            if (hFit)
            {
                #region Middle Piece Heights

                //Middle Piece Heights
                int pixelsToBeFilled = (Position.Height - cornerH * 2);
                // Same tiling rule as the widths, applied vertically to the left and right edges.
                int hCount = pixelsToBeFilled / Collection.tileH;
                int paddingH = pixelsToBeFilled % Collection.tileH;
                for (int i = 0; i < hCount; i++)
                {
                    spriteBatch.Draw(Collection.texture, new Rectangle(Position.X, Position.Y + cornerH + i * Collection.tileH, cornerW, Collection.tileH),
Collection.GetSourceRect(3), Color);//left
                    spriteBatch.Draw(Collection.texture, new Rectangle(Position.Right - cornerW, Position.Y + cornerH + i * Collection.tileH, cornerW, Collection.tileH),
   Collection.GetSourceRect(5), Color);//Right
                }

                if (paddingH != 0)
                {
                    int y = Position.Y + cornerH + hCount * Collection.tileH;
                    int paddingH2 = Position.Bottom - cornerH - y;
                    spriteBatch.Draw(Collection.texture, new Rectangle(Position.X, y, cornerW, paddingH2),
    Collection.GetSourceRect(3), Color);//left
                    spriteBatch.Draw(Collection.texture, new Rectangle(Position.Right - cornerW, y, cornerW, paddingH2),
   Collection.GetSourceRect(5), Color);//Right
                }
                #endregion
            }

            // The center tile is stretched over the whole interior in a single draw, so it should
            // be a texture that scales cleanly. It is skipped whenever either dimension had to
            // shrink its corners.
            if (wFit && hFit)
            {
                #region Center

                spriteBatch.Draw(Collection.texture, new Rectangle(Position.X + cornerW, Position.Y + cornerH, Position.Width - cornerW * 2, Position.Height - cornerH * 2), Collection.GetSourceRect(4), Color);//center 
                #endregion
            }

            // Children are drawn after the frame so that they appear on top of it.
            base.Draw(spriteBatch);
        }
    }
}
