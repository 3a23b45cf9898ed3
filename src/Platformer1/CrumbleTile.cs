using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Platformer1
{
    class CrumbleTile
    {
        // Texture
        Texture2D bicklevel0r;
        Texture2D bicklevel0c;
        Texture2D bicklevel0l;
        Texture2D bicklevel0f;
        Texture2D curText;

        // Constants for controling movement
        private const float MaxJumpTime = 0.35f;
        private const float GravityAcceleration = 2500.0f;
        private const float MaxFallSpeed = 600.0f;
        private const float MoveSpeed = 128.0f;

        public bool playeron = false;
        public float timeleft = 1.0f;
        public int height;
        public float waittime = 5f;
        private int boarderType;
        private int curentworld;
        Random waittimerand = new Random(354668);
        // Physics state
        private Vector2 position;
        private Vector2  resetpition;
        private Vector2 velocity;
        private bool isOnGround;
        private Rectangle localBounds;

        /// <summary>
        /// Gets or sets the position of this tile in world space.
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }
        /// <summary>
        /// Gets  this state on whether the tile is onground.
        /// </summary>
        public bool IsOnGround
        {
            get { return isOnGround; }
        }

        Level level;
        /// <summary>
        /// Get method that get the object instance Of The Level this tile belongs to
        /// </summary>
        public Level Level
        {
            get { return level; }
        }

        /// <summary>
        /// Gets a rectangle which bounds this tile in world space.
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                // Position is used as the bottom-right of the texture. The same anchor is offset
                // by 32 and 48 in Draw.
                int left = (int)Math.Round(Position.X - curText.Width) + localBounds.X;
                int top = (int)Math.Round(Position.Y - curText.Height) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        /// <summary>
        /// Storage for playerton so the tile knows the player is on it.
        /// </summary>
        public void PlayerOn()
        {
            playeron = true;
        }
        /// <summary>
        /// Storage for playerfalloff so the tile knows the player is off it.
        /// </summary>
        public void PlayerOff()
        {
            playeron = false;
        }

        public void Update(GameTime gameTime)
        {
            // Time runs down only while playeron is set. PlayerOn and PlayerOff are the only
            // methods here that change it.
            if (playeron == true)
            {
                // Decrement the tile timer by the number of seconds that 
                
                // have elapsed since the last game loop
                this.timeleft =
                    Math.Max(0.0f, timeleft - (float)gameTime.ElapsedGameTime.TotalSeconds);
            }
            // The tile falls only when timeleft reaches zero, which takes one second of standing
            // on it. timeleft never refills while the player stays off, so partial standing adds
            // up.
            if (timeleft <= 0.0f)
            {
                ApplyPhysics(gameTime);
            }
            // The reappear countdown only runs while the tile is below its start height, so it
            // begins once the tile has fallen at least one pixel.
            if (this.position.Y > resetpition.Y)
            {
                // Decrement the tile timer by the number of seconds that 

                // have elapsed since the last game loop
                this.waittime =
                    Math.Max(0.0f, waittime - (float)gameTime.ElapsedGameTime.TotalSeconds);
            }
            // Once waittime drops below 4.8, about 0.2 s after the tile first passes its start
            // height, the tile is moved off screen to X = -100 and stays there until ResetFall.
            if (waittime - 4.8 < 0)
            {
                this.position.X = -100f;
            }
            if (waittime <= 0.0f)
            {
                ResetFall();
            }
        }

        public void ApplyPhysics(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            Vector2 previousPosition = Position;

            // Vertical falling speed, limited by _terminal velocity_.
            velocity.Y = MathHelper.Clamp(velocity.Y + GravityAcceleration * elapsed, -MaxFallSpeed, MaxFallSpeed);

            Position += velocity * elapsed;
            // Positions are rounded to whole pixels every step. A move smaller than half a pixel
            // rounds away, and the check below then zeroes velocity.Y.
            Position = new Vector2((float)Math.Round(Position.X), (float)Math.Round(Position.Y));

            // If the position did not change, reset the velocity to zero.
            if (Position.Y == previousPosition.Y)
                velocity.Y = 0;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            Color tint = Color.White;
            if(timeleft < 0.5f)
            {
                tint =Color.LightSalmon;
            }
            if (timeleft < 0.1f)
            {
                tint = Color.Red;
            }
            if(waittime < 5)
            {
                // Alpha is waittime - 4.5 clamped to 0..1, so the tile fades over its first half
                // second of falling. For example, waittime 4.7 gives alpha 0.2. This rule
                // overrides the red warning tints.
                tint = new Color(1f, 1f, 1f, MathHelper.Clamp(waittime - 4.5f,0,1));
            }
            spriteBatch.Draw(curText, new Vector2(position.X - 32, position.Y - 48), tint);
        }
        public CrumbleTile(Level level, Vector2 positions, int boarder, int curWorld)
        {
            curentworld = curWorld;
            // Load the texture
            this.level = level;
            this.position = positions;
            this.resetpition = this.position;
            this.isOnGround = false;
            this.boarderType = boarder;
            // LoadContent must run before curText is chosen, because it fills the textures and
            // localBounds that the selection reads.
            LoadContent();
            
            // Border type 0 is center, 1 is left and 2 is right. Any other value uses the single
            // texture.
            if (this.boarderType == 0)
            {
               this.curText = bicklevel0c ;
            }
            else if (this.boarderType == 1)
            {
                this.curText = bicklevel0l ;
            }
            else if (this.boarderType == 2)
            {
                this.curText = bicklevel0r ;
            }
            else
            {
                this.curText = bicklevel0f;
            }
        }
        public void ResetFall()
        {
            this.waittime = 5.0f;
            this.timeleft = 1.0f;
            // The tile goes back to the spawn point saved by the constructor, at rest.
            this.position = this.resetpition;
            this.velocity = Vector2.Zero;
            this.isOnGround = false;

        }

        public void LoadContent()
        {
            // load textures  for each style
            bicklevel0c = Level.Content.Load<Texture2D>("Tiles/World_"+curentworld+"/Crumble/crumblytilecenter");
            bicklevel0f = Level.Content.Load<Texture2D>("Tiles/World_" + curentworld + "/Crumble/crumblytilesingle");
            bicklevel0l = Level.Content.Load<Texture2D>("Tiles/World_" + curentworld + "/Crumble/crumblytileleft");
            bicklevel0r = Level.Content.Load<Texture2D>("Tiles/World_" + curentworld + "/Crumble/crumblytileright");

            // Calculate bounds within texture size.			
            int width = (int)(bicklevel0c.Width * 1.0);
            // Here width equals the texture width, so left is half the width. For a 64 px texture,
            // left is 32.
            int left = bicklevel0c.Width - width/2;
            height = (int)(bicklevel0c.Height * 1.0);
            // Here height equals the texture height, so top is always 0.
            int top = bicklevel0c.Height -height;
            localBounds = new Rectangle(left, top, width, height);
        }
    }
}
