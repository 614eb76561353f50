/*
 * Draws a parallax background made of stacked layers, each either one texture tiled by the sampler
 * or a grid of 1280×720 panels. For grid layers, BackgroundArt.draw asks getSegments for the four
 * panel pieces that cover a 1280×720 view at the given position, then draws each piece whose panel
 * index lies inside the grid. A layer's scroll factor scales the position before it is mapped into
 * the art, so a smaller factor makes that layer move more slowly.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    #region Panel
    //panels to buid parallax layer in slices
    class Segment
    {
        /// <summary>
        /// dest is where the piece lands, starting from the draw position; source is the part of
        /// the panel texture it copies; index holds the panel's column and row in the layer grid.
        /// </summary>
        public Rectangle dest, source;  
        public Vector2 index;

        public Segment()
        {

        }
    }
    #endregion
    #region Layer
	class Layer
	{
        /// <summary>
        /// Indexed [column, row]; wrapping layers use only element [0, 0].
        /// </summary>
        public Texture2D[,] panelMap;
		public Vector2 scroll = new Vector2();
        public bool wrap;

        public Layer(Texture2D[,] pPanelMap, Vector2 pScroll, bool pWrap)
        {
            panelMap = pPanelMap;
            scroll = pScroll;
            wrap = pWrap;
        }
	}
    #endregion
    #region BackgroundArt
	class BackgroundArt
	{
		public List<Layer> layers = new List<Layer>();

		public BackgroundArt()
		{
		}

		public void draw(SpriteBatch spriteBatch, Vector2 position)
		{
			if (layers == null) return;
            for (int i = 0; i < layers.Count; i++) 
            {
                if (layers[i].wrap) 
                { 
                    spriteBatch.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
                    Rectangle dest = new Rectangle((int)position.X, (int)position.Y, 1280, 720);
                    // The wrap sampler lets the source rectangle run past the texture edge and
                    // repeat it, so a scrolled x of 2000 on a 1280-wide texture samples from x
                    // 720.
                    Rectangle source = new Rectangle((int)(position.X * layers[i].scroll.X), (int)(position.Y * layers[i].scroll.Y), 1280, 720);
                    spriteBatch.Draw(layers[i].panelMap[0, 0], dest, source, Color.White);
                }
                else 
                { 
                    Segment[] panels = getSegments(position, layers[i].panelMap, layers[i].scroll);
			        for (int j = 0; j < panels.Length; j++)
			        {
				        // Pieces to the right of or below the last panel are skipped, so the art
				        // stops at the grid's edge.
				        if (panels[j].index.X < layers[i].panelMap.GetLength(0)
					        && panels[j].index.Y < layers[i].panelMap.GetLength(1))
				        {
					        spriteBatch.Draw(layers[i].panelMap[(int)panels[j].index.X, (int)panels[j].index.Y], panels[j].dest, panels[j].source, Color.White);
				        }
			        }
		        }
	        }
		}

		public Segment[] getSegments(Vector2 position, Texture2D[,] panelMap, Vector2 scroll)
		{
			Segment[] panel = new Segment[4];
			// Example with position.X 1500 and scroll.X 1: index.X is floor(1500/1280) = 1 and
			// offset.X is 1500 − 1280 = 220, so the top-left piece copies x 220–1280 of panel
			// column 1 to a 1060-wide area at x 1500, and the top-right piece copies x 0–220 of
			// column 2 right after it.
			Vector2 index =  new Vector2((int)Math.Floor((position.X * scroll.X)/1280), (int)Math.Floor((position.Y * scroll.Y)/720)); //Keeps track of index.
			Vector2 ir = new Vector2(index.X+1, index.Y); //Right
			Vector2 ib = new Vector2(index.X, index.Y+1); //Vbottom
			Vector2 d = new Vector2(index.X+1, index.Y+1); //Diagonal
			Vector2 offset = new Vector2(((int)position.X*scroll.X)-(((int)index.X)*1280),((int)position.Y*scroll.Y)-((int)index.Y*720)); //Offset of brackground in image relative to target.

			panel[0] = new Segment(); panel[0].dest = new Rectangle((int)position.X, (int)position.Y, (1280-((int)offset.X)), (720-((int)offset.Y))); panel[0].source = new Rectangle((int)offset.X, (int)offset.Y, 1280-((int)offset.X), 720-((int)offset.Y)); //Top Left
			panel[0].index.X = (int)index.X; 
			panel[0].index.Y = (int)index.Y;
			
			panel[1] = new Segment(); panel[1].dest = new Rectangle((int)position.X+(1280-(int)offset.X), (int)position.Y, (int)offset.X, 720-(int)offset.Y); panel[1].source = new Rectangle(0, (int)offset.Y, (int)offset.X, 720-(int)offset.Y); //Top Right	
			panel[1].index.X = (int)ir.X; 
			panel[1].index.Y = (int)ir.Y;

			panel[2] = new Segment(); panel[2].dest = new Rectangle((int)position.X, (int)position.Y+720-(int)offset.Y, (1280-(int)offset.X), (int)offset.Y); panel[2].source = new Rectangle((int)offset.X, 0, (int)(1280-offset.X), (int)offset.Y); //BottomLeft
			panel[2].index.X = (int)ib.X; 
			panel[2].index.Y = (int)ib.Y;

			panel[3] = new Segment(); panel[3].dest = new Rectangle((int)position.X+(1280-(int)offset.X), (int)position.Y+720-(int)offset.Y, (int)offset.X, (int)offset.Y); panel[3].source = new Rectangle(0, 0, (int)offset.X, (int)offset.Y); //BottomRight
			panel[3].index.X = (int)d.X; 
			panel[3].index.Y = (int)ib.Y;

			return panel;
		}	
	}
    #endregion
}
