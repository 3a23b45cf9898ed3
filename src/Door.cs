/*
 * Loads and draws one door in a level, and its integer type picks the look. Exit doors open once
 * the player has a key, the boss is dead or the map is active. Store gates 201 to 203 and numbered
 * level gates 1 to 30 each switch to a plain closed gate when their completion flag is set; an
 * unfinished level gate shows seven counter-rotating rings behind a number plate. Types 100 to 199
 * show a looping portal, and 901 to 910 draw nothing. The constructor stores the level, position
 * and type, then calls LoadContent, which loads every texture and sizes the collision box. Draw
 * reads flags, keys, boss and map state from the level on each call, and BoundingRectangle maps
 * the box into world space.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SirBobsAdventure
{
    /// <summary>
    /// Apart from the sprite player, the door keeps no state that changes between frames.
    /// Everything Draw shows is chosen from IsDoorType and from values read off the owning level at
    /// the moment of drawing, so other code changes a door's look by changing the level, never by
    /// calling into the door.
    /// </summary>
    class Door
    {
        #region Fields

        // Animations
        private Animation openingAnimation;
        /// <summary>
        /// Played by every door typed 100 to 199. All of them share this one animation, so portals
        /// differ only in where they stand.
        /// </summary>
        private Animation portalAnimation;
        /// <summary>
        /// Shown for store gates 201, 202 and 203 until the matching StoreGate01Completed,
        /// StoreGate02Completed or StoreGate03Completed flag is true. After that the static closed
        /// gate texture takes its place.
        /// </summary>
        private Animation storegateAnimation;
        /// <summary>
        /// Set once by the constructor and read-only outside the class. Its value alone picks the
        /// branch in Draw: 1 to 30 are level gates, 100 to 199 portals, 201 to 203 store gates, and
        /// 901 to 910 draw nothing. Every other value, including 0, negatives, 31 to 99, 200, 204
        /// to 900 and 911 upward, falls through to the exit door.
        /// </summary>
        public int IsDoorType { get; private set; }
        /// <summary>
        /// Renders the animated looks: store gates, portals and the opening exit. BoundingRectangle
        /// also reads its Origin, so the collision box is placed relative to whatever origin this
        /// player reports.
        /// </summary>
        private AnimationPlayer sprite;

        // textures
        Texture2D easylevelgateTexture;
        /// <summary>
        /// With easylevelgateTexture above, these are the three ring images: easy for types 1 to
        /// 10, medium for 11 to 20, hard for 21 to 30. An unfinished gate draws its ring image
        /// seven times, each at a different angle and scale.
        /// </summary>
        Texture2D mediumlevelgateTexture;
        Texture2D hardlevelgateTexture;
        /// <summary>
        /// Number plates drawn on top of the rings, one per level gate. The digits in each name
        /// match the IsDoorType value whose branch draws it, so easy01Texture goes with type 1 and
        /// hard30Texture with type 30. Nothing checks this pairing, so a new gate needs its plate,
        /// flag and branch added by hand.
        /// </summary>
        Texture2D easy01Texture;
        Texture2D easy02Texture;
        Texture2D easy03Texture;
        Texture2D easy04Texture;
        Texture2D easy05Texture;
        Texture2D easy06Texture;
        Texture2D easy07Texture;
        Texture2D easy08Texture;
        Texture2D easy09Texture;
        Texture2D easy10Texture;
        /// <summary>
        /// Medium plates pair with types 11 to 20 and with the medium ring texture.
        /// </summary>
        Texture2D medium11Texture;
        Texture2D medium12Texture;
        Texture2D medium13Texture;
        Texture2D medium14Texture;
        Texture2D medium15Texture;
        Texture2D medium16Texture;
        Texture2D medium17Texture;
        Texture2D medium18Texture;
        Texture2D medium19Texture;
        Texture2D medium20Texture;
        /// <summary>
        /// Hard plates pair with types 21 to 30 and with the hard ring texture.
        /// </summary>
        Texture2D hard21Texture;
        Texture2D hard22Texture;
        Texture2D hard23Texture;
        Texture2D hard24Texture;
        Texture2D hard25Texture;
        Texture2D hard26Texture;
        Texture2D hard27Texture;
        Texture2D hard28Texture;
        Texture2D hard29Texture;
        Texture2D hard30Texture;
        /// <summary>
        /// Static exit door, drawn while the player has no collected keys, the boss is not dead and
        /// the map is not active.
        /// </summary>
        Texture2D closedTexture;
        /// <summary>
        /// Never drawn by Draw. LoadContent reads only its width and height, which set origin.
        /// </summary>
        Texture2D openTexture;
        /// <summary>
        /// Replaces the whole ring-and-plate stack of a level gate, or the animation of a store
        /// gate, once that gate's completion flag is true. It is drawn at scale 1 with no rotation.
        /// </summary>
        Texture2D closedlevelgateTexture;
        /// <summary>
        /// Bottom-centre pivot shared by every static texture here: closed exit, closed gate and
        /// all thirty number plates. It is computed from openTexture's size, so another texture is
        /// centred on Position only if it has the same width. A plate 100 pixels wide against a
        /// 64-pixel openTexture gives x 32 and sits 18 pixels right of centre.
        /// </summary>
        Vector2 origin;
        /// <summary>
        /// Tint passed to every SpriteBatch.Draw call in this class. White leaves textures in their
        /// own colours. Because the field is readonly, only the constructor can set it.
        /// </summary>
        public readonly Color Color;

        /// <summary>
        /// Owning level. It supplies the content loader, the per-gate completion flags, the player
        /// and the boss state. It is assigned only in the constructor.
        /// </summary>
        private Level level;
        public Level Level
        {
            get { return level; }
        }


        /// <summary>
        /// Collision box relative to the top-left corner of an animation frame. LoadContent sets it
        /// from openingAnimation's frame size, and BoundingRectangle only moves it, never resizes
        /// it.
        /// </summary>
        private Rectangle localBounds;
        /// <summary>
        /// Gets a rectangle which bounds this door in world space.
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                // The drawn sprite's top-left corner in world space is Position minus the sprite
                // player's origin, rounded to a whole pixel; the local box is then offset from
                // that corner. Example: Position (200, 300), origin (32, 64) and localBounds (21,
                // 20, 22, 44) give left 168 + 21 = 189 and top 236 + 20 = 256.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                // Width and height come straight from localBounds. The result is therefore a
                // fixed-size, axis-aligned box whatever is being drawn, and the rings' rotation
                // and scale have no effect on it.
                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        // Position in world space of the bottom center of this exit.
        private Vector2 position;
        /// <summary>
        /// Anchor point for every draw and for the bounding box. Setting it moves the door at once,
        /// because BoundingRectangle and Draw both read it fresh on each call and nothing derived
        /// from it is cached. It is passed to SpriteBatch unrounded, so fractional positions reach
        /// the draw calls as they are.
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Constructs a new Exit.
        /// </summary>
        public Door(Level level, Vector2 position, int isDoorType)
        {
            // Must be set before LoadContent runs below, because every load goes through
            // Level.Content. A null level makes the very first load throw a
            // NullReferenceException.
            this.level = level;
            this.position = position;
            // Assigned only here. Nothing later in the class changes it, so a door never moves
            // from one category to another.
            this.IsDoorType = isDoorType;
            // Color is readonly, so this constructor is the one place that can set it. White draws
            // every texture and animation untinted.
            this.Color = Color.White;
            // Runs last, once level, position and type are in place. Nothing here catches a failed
            // load, so any asset that cannot be loaded stops the constructor and no Door is
            // produced.
            LoadContent();
        }

        /// <summary>
        /// Loads the door sprite sheet and sounds.
        /// </summary>
        public void LoadContent()
        {
          
            // Load animations.
            closedTexture = Level.Content.Load<Texture2D>("Tiles/NewExit2");
            // Loaded only so that its width and height can set origin further down.
            openTexture = Level.Content.Load<Texture2D>("Tiles/NewExit5");
            // Used in two ways: Draw plays it when an exit opens, and the end of this method sizes
            // localBounds from its frame width and height.
            openingAnimation = new Animation(Level.Content.Load<Texture2D>("Tiles/ExitOpen"), 0.08f, false);
            // One ring image per difficulty band. Each is reused for all seven rings of every gate
            // in its band.
            easylevelgateTexture = Level.Content.Load<Texture2D>("Levels/EasyLevelGate");
            mediumlevelgateTexture = Level.Content.Load<Texture2D>("Levels/MediumLevelGate");
            hardlevelgateTexture = Level.Content.Load<Texture2D>("Levels/HardLevelGate");
            // All thirty number plates are loaded for every door, whatever its type. A store gate,
            // portal or exit door therefore holds references to plates it never draws.
            easy01Texture = Level.Content.Load<Texture2D>("Levels/Easy01");
            easy02Texture = Level.Content.Load<Texture2D>("Levels/Easy02");
            easy03Texture = Level.Content.Load<Texture2D>("Levels/Easy03");
            easy04Texture = Level.Content.Load<Texture2D>("Levels/Easy04");
            easy05Texture = Level.Content.Load<Texture2D>("Levels/Easy05");
            easy06Texture = Level.Content.Load<Texture2D>("Levels/Easy06");
            easy07Texture = Level.Content.Load<Texture2D>("Levels/Easy07");
            easy08Texture = Level.Content.Load<Texture2D>("Levels/Easy08");
            easy09Texture = Level.Content.Load<Texture2D>("Levels/Easy09");
            easy10Texture = Level.Content.Load<Texture2D>("Levels/Easy10");
            // Plates for medium types 11 to 20.
            medium11Texture = Level.Content.Load<Texture2D>("Levels/Medium11");
            medium12Texture = Level.Content.Load<Texture2D>("Levels/Medium12");
            medium13Texture = Level.Content.Load<Texture2D>("Levels/Medium13");
            medium14Texture = Level.Content.Load<Texture2D>("Levels/Medium14");
            medium15Texture = Level.Content.Load<Texture2D>("Levels/Medium15");
            medium16Texture = Level.Content.Load<Texture2D>("Levels/Medium16");
            medium17Texture = Level.Content.Load<Texture2D>("Levels/Medium17");
            medium18Texture = Level.Content.Load<Texture2D>("Levels/Medium18");
            medium19Texture = Level.Content.Load<Texture2D>("Levels/Medium19");
            medium20Texture = Level.Content.Load<Texture2D>("Levels/Medium20");
            // Plates for hard types 21 to 30. Across the three groups the asset numbers run from
            // 01 to 30 without gaps, matching the level-gate branches in Draw.
            hard21Texture = Level.Content.Load<Texture2D>("Levels/Hard21");
            hard22Texture = Level.Content.Load<Texture2D>("Levels/Hard22");
            hard23Texture = Level.Content.Load<Texture2D>("Levels/Hard23");
            hard24Texture = Level.Content.Load<Texture2D>("Levels/Hard24");
            hard25Texture = Level.Content.Load<Texture2D>("Levels/Hard25");
            hard26Texture = Level.Content.Load<Texture2D>("Levels/Hard26");
            hard27Texture = Level.Content.Load<Texture2D>("Levels/Hard27");
            hard28Texture = Level.Content.Load<Texture2D>("Levels/Hard28");
            hard29Texture = Level.Content.Load<Texture2D>("Levels/Hard29");
            hard30Texture = Level.Content.Load<Texture2D>("Levels/Hard30");
            // Shared by every portal door. The number given here differs between the three
            // animations: 0.02 here, 0.03 for the store gate and 0.08 for the opening exit.
            portalAnimation = new Animation(Level.Content.Load<Texture2D>("Levels/Portal"), 0.02f, true);
            // Shown in place of any completed level gate or store gate.
            closedlevelgateTexture = Level.Content.Load<Texture2D>("Levels/ClosedLevelGate");
            storegateAnimation = new Animation(Level.Content.Load<Texture2D>("Levels/StoreGate"), 0.03f, true);
            origin = new Vector2(closedTexture.Width / 2.0f, closedTexture.Height / 1.0f);
            // Overwrites the value set on the line above, so the origin kept is half of
            // openTexture's width and all of its height. For a 64 by 128 texture that gives (32,
            // 128), which puts the texture's bottom-centre on Position.
            origin = new Vector2(openTexture.Width / 2.0f, openTexture.Height / 1.0f);
            // Calculate bounds within texture size.
            int width = (int)(openingAnimation.FrameWidth * 0.35);
            // Integer division drops a leftover half pixel. A 65-wide frame gives width 22, then
            // (65 - 22) / 2 = 21, so the box sits one pixel nearer the left edge than the right.
            int left = (openingAnimation.FrameWidth - width) / 2; 
            // The height is taken from FrameWidth, so a frame that is wider than it is tall gets a
            // box taller than the frame proportions would suggest.
            int height = (int)(openingAnimation.FrameWidth * 0.7);
            // Placing the top at FrameHeight minus height keeps the box's bottom on the frame's
            // bottom. If height exceeds FrameHeight, top goes negative: a 64 by 32 frame gives
            // height 44 and top -12, so the box reaches 12 pixels above the frame.
            int top = openingAnimation.FrameHeight - height;
            // Stored as frame-relative coordinates. BoundingRectangle adds the world offset each
            // time it is read.
            localBounds = new Rectangle(left, top, width, height);
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Draws the door sprite in screen space.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {

                // Each angle is total game time in seconds times a fixed rate, in radians as
                // SpriteBatch.Draw expects. The rings therefore keep the same speed however often
                // Draw is called. The rates double from ring to ring and alternate in sign: 0.1,
                // -0.2, 0.4, -0.8, 1.6, -3.2 and 6.4. At 10 seconds the angles are 1, -2, 4, -8,
                // 16, -32 and 64 radians, and a negative angle turns the other way.
                float axisspinPositive = (float)gameTime.TotalGameTime.TotalSeconds * 0.1f;
                // The cast applies to TotalSeconds before the multiply, so each product is
                // computed in float.
                float axisspinNegative = (float)gameTime.TotalGameTime.TotalSeconds * -0.2f;
                // At game start every angle is 0, so all rings begin aligned and spread apart as
                // time passes.
                float axisspinPositive2 = (float)gameTime.TotalGameTime.TotalSeconds * 0.4f;
                float axisspinNegative2 = (float)gameTime.TotalGameTime.TotalSeconds * -0.8f;
                float axisspinPositive3 = (float)gameTime.TotalGameTime.TotalSeconds * 1.6f;
                float axisspinNegative3 = (float)gameTime.TotalGameTime.TotalSeconds * -3.2f;
                // Fastest ring: 6.4 radians per second is just over one full turn per second,
                // since a turn is about 6.28 radians.
                float axisspinPositive4 = (float)gameTime.TotalGameTime.TotalSeconds * 6.4f;

                // These seven values go into the scale argument of
                // SpriteBatch.Draw, not the colour. They set the size of the rings and do not fade
                // them. They step down by 0.09 from full size: 1.0, 0.9, 0.81, 0.72, 0.63, 0.54,
                // 0.45. All three gate difficulties share this one set, so changing a value
                // resizes that ring on every level gate.
                float ringScale1 = 1.0f;
                float ringScale2 = 0.9f;
                float ringScale3 = 0.81f;
                float ringScale4 = 0.72f;
                float ringScale5 = 0.63f;
                float ringScale6 = 0.54f;
                float ringScale7 = 0.45f;

                // Halving the texture size puts the pivot at the ring's centre, so rotation and
                // scaling happen in place around one point. The halves use integer division: a
                // 121-pixel width gives 60, half a pixel left of the true centre.
                Vector2 easyorigin = new Vector2(easylevelgateTexture.Width / 2, easylevelgateTexture.Height / 2);
                // The offset vectors are added to Position rather than passed as origins. They
                // move the ring centre a sixth of the texture width to the right and half a
                // texture height above the door's anchor. A 120x120 texture gives an offset of
                // (20, -60).
                Vector2 easyoffset = new Vector2(easylevelgateTexture.Width / 6, (easylevelgateTexture.Height / 2) * -1);
                // All three origin and offset pairs are computed on every call, whatever the door
                // type. They depend only on texture sizes, so their values stay the same from
                // frame to frame.
                Vector2 mediumorigin = new Vector2(mediumlevelgateTexture.Width / 2, mediumlevelgateTexture.Height / 2);
                Vector2 mediumoffset = new Vector2(mediumlevelgateTexture.Width / 6, (mediumlevelgateTexture.Height / 2) * -1);
                // Hard gates use this pair. If the three ring textures differ in size, each band's
                // ring centre sits at a different height above Position.
                Vector2 hardorigin = new Vector2(hardlevelgateTexture.Width / 2, hardlevelgateTexture.Height / 2);
                Vector2 hardoffset = new Vector2(hardlevelgateTexture.Width / 6, (hardlevelgateTexture.Height / 2) * -1);

                #region Exit Doors
                // Types 901 to 910 match this empty branch and draw nothing. Because it is tested
                // first, those values never reach the final else, which would otherwise draw them
                // as exit doors.
                if (IsDoorType >= 901 && IsDoorType <= 910)
                {
                }
                else if (IsDoorType == 201)
                {

 
                    // Store gate 201 switches to the static closed gate once
                    // level.StoreGate01Completed is true. The flag is read on every call, so
                    // setting it elsewhere changes the gate on the next Draw with no reset needed
                    // here.
                    if (level.StoreGate01Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        // PlayAnimation is called before sprite.Draw so that the player holds the
                        // store gate animation when this door renders. All three store gates share
                        // storegateAnimation.
                        sprite.PlayAnimation(storegateAnimation);
                        // The animated gate is drawn at Position with no flip. Its anchor comes
                        // from the sprite player, not from the origin field.
                        sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
                    }
 
                
                }
                else if (IsDoorType == 202)
                {


                    // Store gate 202 reads StoreGate02Completed and otherwise behaves exactly like
                    // gate 201 above.
                    if (level.StoreGate02Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        sprite.PlayAnimation(storegateAnimation);
                        sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
                    }

                }
                else if (IsDoorType == 203)
                {


                    // Store gate 203 reads StoreGate03Completed. These three store types are the
                    // only ones in the 200s given a look of their own; 200 and 204 to 299 fall
                    // through to the exit door.
                    if (level.StoreGate03Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        sprite.PlayAnimation(storegateAnimation);
                        sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
                    }

                
                }
                #endregion
                #region Level Doors (Easy)
                else if (IsDoorType == 1)
                {
                    // Type 1 is the first easy gate. Once LevelGate01Completed is true it draws
                    // only the closed gate at Position. Until then it draws seven rings around
                    // Position plus easyoffset, then the number plate at Position.
                    if (level.LevelGate01Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        // Rings go from largest to smallest. Every layer depth is 0, so in a batch
                        // that keeps call order each smaller ring covers the one drawn before it.
                        // All seven share easyorigin and so spin about one common centre.
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive, easyorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative, easyorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive2, easyorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative2, easyorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive3, easyorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative3, easyorigin, ringScale6, 0, 0.0f);
                        // The smallest ring, at ringScale7, is also the fastest, using the 6.4
                        // radians-per-second angle.
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive4, easyorigin, ringScale7, 0, 0.0f);
                        // The plate is drawn last, unrotated and at full scale, anchored at
                        // Position by origin rather than at the ring centre, so it stays still
                        // while the rings turn around it.
                        spriteBatch.Draw(easy01Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                    }

                
                else if (IsDoorType == 2)
                {
                    // Type 2 repeats the type 1 pattern with LevelGate02Completed and
                    // easy02Texture. No code is shared between gate branches, so a change to the
                    // ring layout has to be made in each of the thirty branches.
                    if (level.LevelGate02Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive, easyorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative, easyorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive2, easyorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative2, easyorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive3, easyorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative3, easyorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive4, easyorigin, ringScale7, 0, 0.0f);
                        // Plate for type 2. It sits over the rings but is not centred on them,
                        // because the rings are shifted by easyoffset and the plate is not.
                        spriteBatch.Draw(easy02Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 3)
                {
                    // Worked position for any easy gate: with Position (400, 500) and a 120 by 120
                    // ring texture, the rings centre at (420, 440) while the plate's bottom-centre
                    // stays at (400, 500).
                    if (level.LevelGate03Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive, easyorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative, easyorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive2, easyorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative2, easyorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive3, easyorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative3, easyorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive4, easyorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(easy03Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 4)
                {
                    // Type 4 reads level.LevelGate04Completed on every call. Marking that level
                    // done elsewhere swaps this gate to the closed texture on the next Draw,
                    // without any call into Door.
                    if (level.LevelGate04Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive, easyorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative, easyorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive2, easyorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative2, easyorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive3, easyorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative3, easyorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive4, easyorigin, ringScale7, 0, 0.0f);
                        // Plate for type 4, using easy04Texture.
                        spriteBatch.Draw(easy04Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 5)
                {
                    // Each ring's angle comes from the shared values computed at the top, so every
                    // unfinished gate of any type shows its rings at the same angles at the same
                    // moment.
                    if (level.LevelGate05Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive, easyorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative, easyorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive2, easyorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative2, easyorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive3, easyorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative3, easyorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive4, easyorigin, ringScale7, 0, 0.0f);
                        // Plate for type 5, using easy05Texture.
                        spriteBatch.Draw(easy05Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 6)
                {
                    // Type 6 pairs LevelGate06Completed with easy06Texture. The flag, texture and
                    // type digits must agree, because nothing checks that they do.
                    if (level.LevelGate06Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive, easyorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative, easyorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive2, easyorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative2, easyorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive3, easyorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative3, easyorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive4, easyorigin, ringScale7, 0, 0.0f);
                        // Plate for type 6.
                        spriteBatch.Draw(easy06Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 7)
                {
                    // The literal 0 passed as the SpriteEffects argument converts to the enum's
                    // None value, so neither rings nor plate are flipped.
                    if (level.LevelGate07Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive, easyorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative, easyorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive2, easyorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative2, easyorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive3, easyorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative3, easyorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive4, easyorigin, ringScale7, 0, 0.0f);
                        // Plate for type 7, using easy07Texture.
                        spriteBatch.Draw(easy07Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 8)
                {
                    // A completed gate ignores every ring value computed above. Only
                    // closedlevelgateTexture, origin and Position affect what appears.
                    if (level.LevelGate08Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive, easyorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative, easyorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive2, easyorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative2, easyorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive3, easyorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative3, easyorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive4, easyorigin, ringScale7, 0, 0.0f);
                        // Plate for type 8, using easy08Texture.
                        spriteBatch.Draw(easy08Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 9)
                {
                    // Every call here passes layer depth 0, so depth sets no order among rings and
                    // plate; what shows on top depends on call order and the batch's sort mode.
                    if (level.LevelGate09Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive, easyorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative, easyorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive2, easyorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative2, easyorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive3, easyorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative3, easyorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive4, easyorigin, ringScale7, 0, 0.0f);
                        // Plate for type 9, using easy09Texture.
                        spriteBatch.Draw(easy09Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 10)
                {
                    // Type 10 is the last gate that uses the easy ring texture and offset. From
                    // type 11 the medium set takes over.
                    if (level.LevelGate10Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive, easyorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative, easyorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive2, easyorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative2, easyorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive3, easyorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinNegative3, easyorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(easylevelgateTexture, Position + easyoffset, null, Color, axisspinPositive4, easyorigin, ringScale7, 0, 0.0f);
                        // Plate for type 10, the last of the easy plates.
                        spriteBatch.Draw(easy10Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }
                #endregion
                #region Level Doors (Medium)
                else if (IsDoorType == 11)
                {
                    // Medium gates swap in mediumlevelgateTexture, mediumoffset and mediumorigin.
                    // A 90 by 90 medium ring texture, for example, gives an offset of (15, -45),
                    // so its rings centre lower than those of a 120-pixel easy texture.
                    if (level.LevelGate11Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        // Same seven angles and scales as the easy rings. Only the texture, centre
                        // offset and pivot change between bands.
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive, mediumorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative, mediumorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive2, mediumorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative2, mediumorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive3, mediumorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative3, mediumorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive4, mediumorigin, ringScale7, 0, 0.0f);
                        // The medium plate still uses origin, taken from openTexture, not
                        // mediumorigin, so it is bottom-anchored like every other plate.
                        spriteBatch.Draw(medium11Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                    }

                
                else if (IsDoorType == 12)
                {
                    // Type 12 pairs LevelGate12Completed with medium12Texture.
                    if (level.LevelGate12Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive, mediumorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative, mediumorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive2, mediumorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative2, mediumorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive3, mediumorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative3, mediumorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive4, mediumorigin, ringScale7, 0, 0.0f);
                        // Plate for type 12.
                        spriteBatch.Draw(medium12Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 13)
                {
                    // Type 13 pairs LevelGate13Completed with medium13Texture.
                    if (level.LevelGate13Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        // A scale of 1.0 draws the ring at the texture's own size. Scales below 1
                        // shrink it around the pivot, which stays on the offset point.
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive, mediumorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative, mediumorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive2, mediumorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative2, mediumorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive3, mediumorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative3, mediumorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive4, mediumorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(medium13Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 14)
                {
                    // Type 14 pairs LevelGate14Completed with medium14Texture.
                    if (level.LevelGate14Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive, mediumorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative, mediumorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive2, mediumorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative2, mediumorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive3, mediumorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative3, mediumorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive4, mediumorigin, ringScale7, 0, 0.0f);
                        // Plate for type 14.
                        spriteBatch.Draw(medium14Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 15)
                {
                    // Type 15 pairs LevelGate15Completed with medium15Texture.
                    if (level.LevelGate15Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        // Position plus offset is passed as it is, without the rounding
                        // BoundingRectangle applies, so ring centres can fall between pixels.
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive, mediumorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative, mediumorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive2, mediumorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative2, mediumorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive3, mediumorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative3, mediumorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive4, mediumorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(medium15Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 16)
                {
                    // Type 16 pairs LevelGate16Completed with medium16Texture.
                    if (level.LevelGate16Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        // The null source rectangle tells SpriteBatch to draw the whole texture
                        // for each ring.
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive, mediumorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative, mediumorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive2, mediumorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative2, mediumorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive3, mediumorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative3, mediumorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive4, mediumorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(medium16Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 17)
                {
                    // Type 17 pairs LevelGate17Completed with medium17Texture.
                    if (level.LevelGate17Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive, mediumorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative, mediumorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive2, mediumorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative2, mediumorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive3, mediumorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative3, mediumorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive4, mediumorigin, ringScale7, 0, 0.0f);
                        // Plate for type 17.
                        spriteBatch.Draw(medium17Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 18)
                {
                    // Type 18 pairs LevelGate18Completed with medium18Texture.
                    if (level.LevelGate18Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        // Color tints every ring and the plate alike. It is fixed at White, so the
                        // rings keep their texture colours.
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive, mediumorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative, mediumorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive2, mediumorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative2, mediumorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive3, mediumorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative3, mediumorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive4, mediumorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(medium18Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 19)
                {
                    // Type 19 pairs LevelGate19Completed with medium19Texture.
                    if (level.LevelGate19Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive, mediumorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative, mediumorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive2, mediumorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative2, mediumorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive3, mediumorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative3, mediumorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive4, mediumorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(medium19Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 20)
                {
                    // Type 20 is the last medium gate. Type 21 moves to the hard ring set.
                    if (level.LevelGate20Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive, mediumorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative, mediumorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive2, mediumorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative2, mediumorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive3, mediumorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinNegative3, mediumorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(mediumlevelgateTexture, Position + mediumoffset, null, Color, axisspinPositive4, mediumorigin, ringScale7, 0, 0.0f);
                        // Plate for type 20, the last of the medium plates.
                        spriteBatch.Draw(medium20Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }
                #endregion
                #region Level Doors (Hard)
                else if (IsDoorType == 21)
                {
                    // Hard gates use hardlevelgateTexture, hardoffset and hardorigin, with the
                    // same angles and scales as the other bands.
                    if (level.LevelGate21Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        // An unfinished gate makes eight Draw calls per frame, seven rings and one
                        // plate, while a completed gate makes one.
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive, hardorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative, hardorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive2, hardorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative2, hardorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive3, hardorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative3, hardorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive4, hardorigin, ringScale7, 0, 0.0f);
                        // Plate for type 21, using hard21Texture.
                        spriteBatch.Draw(hard21Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 22)
                {
                    // Type 22 pairs LevelGate22Completed with hard22Texture.
                    if (level.LevelGate22Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive, hardorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative, hardorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive2, hardorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative2, hardorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive3, hardorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative3, hardorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive4, hardorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(hard22Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 23)
                {
                    // Type 23 pairs LevelGate23Completed with hard23Texture.
                    if (level.LevelGate23Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive, hardorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative, hardorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive2, hardorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative2, hardorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive3, hardorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative3, hardorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive4, hardorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(hard23Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 24)
                {
                    // Type 24 pairs LevelGate24Completed with hard24Texture.
                    if (level.LevelGate24Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive, hardorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative, hardorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive2, hardorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative2, hardorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive3, hardorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative3, hardorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive4, hardorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(hard24Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 25)
                {
                    // Type 25 pairs LevelGate25Completed with hard25Texture.
                    if (level.LevelGate25Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive, hardorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative, hardorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive2, hardorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative2, hardorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive3, hardorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative3, hardorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive4, hardorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(hard25Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 26)
                {
                    // Type 26 pairs LevelGate26Completed with hard26Texture.
                    if (level.LevelGate26Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive, hardorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative, hardorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive2, hardorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative2, hardorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive3, hardorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative3, hardorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive4, hardorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(hard26Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 27)
                {
                    // Type 27 pairs LevelGate27Completed with hard27Texture.
                    if (level.LevelGate27Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive, hardorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative, hardorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive2, hardorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative2, hardorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive3, hardorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative3, hardorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive4, hardorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(hard27Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 28)
                {
                    // Type 28 pairs LevelGate28Completed with hard28Texture.
                    if (level.LevelGate28Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive, hardorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative, hardorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive2, hardorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative2, hardorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive3, hardorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative3, hardorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive4, hardorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(hard28Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 29)
                {
                    // Type 29 pairs LevelGate29Completed with hard29Texture.
                    if (level.LevelGate29Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive, hardorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative, hardorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive2, hardorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative2, hardorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive3, hardorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative3, hardorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive4, hardorigin, ringScale7, 0, 0.0f);
                        spriteBatch.Draw(hard29Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }

                else if (IsDoorType == 30)
                {
                    // Type 30 is the last level gate. Type 31 and the other values up to 99 fall
                    // through to the exit door branch.
                    if (level.LevelGate30Completed)
                        spriteBatch.Draw(closedlevelgateTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);
                    else
                    {
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive, hardorigin, ringScale1, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative, hardorigin, ringScale2, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive2, hardorigin, ringScale3, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative2, hardorigin, ringScale4, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive3, hardorigin, ringScale5, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinNegative3, hardorigin, ringScale6, 0, 0.0f);
                        spriteBatch.Draw(hardlevelgateTexture, Position + hardoffset, null, Color, axisspinPositive4, hardorigin, ringScale7, 0, 0.0f);
                        // Plate for type 30, the last of the hard plates.
                        spriteBatch.Draw(hard30Texture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }

                }
                #endregion

                else if (IsDoorType >= 100 && IsDoorType <= 199)
                {
                    // Every door typed 100 to 199 plays the same portalAnimation. Which value in
                    // that range a door has makes no visual difference here.
                    sprite.PlayAnimation(portalAnimation);
                    // No flag or player state is checked, so a portal is drawn the same way in
                    // every level state.
                    sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);

                }
                else
                {
                    // Any one of three conditions opens the exit: at least one collected key, a
                    // dead boss, or an active map. A key count of 0 or below counts as none. The
                    // test runs on every call, so if all three later become false the door is
                    // drawn closed again.
                    if (level.Player.CollectedKeys > 0 || level.IsBossDead == true || level.Player.MapActive == true)
                    {
                        // The opening animation is handed to the sprite player first so that the
                        // next call renders it for this door.
                        sprite.PlayAnimation(openingAnimation);
                        sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
                    }
                    else
                    {
                        // Closed exit, drawn unrotated at full scale with its bottom-centre on
                        // Position through origin.
                        spriteBatch.Draw(closedTexture, Position, null, Color, 0.0f, origin, 1.0f, 0, 0.0f);

                    }
                }

        }

        #endregion
    }
}
