/*
 * Renders one frame of the level and moves the camera that frame uses. Draw runs three sprite
 * batches: screen-space background layers, then a batch translated by the camera where tiles,
 * scenery, pickups, enemies, traps, the player and foregrounds stack in call order, then
 * screen-space overlay layers. ScrollCamera runs between the first and second batch, so the world
 * translation uses this frame's player position. DrawTiles draws only the visible columns and can
 * fade a checkerboard of tiles. IntersectPixels tests per-pixel overlap of two sprites and stores
 * the edges of the first overlap in level fields.
 */
namespace SirBobsAdventure
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using SirBobsAdventure.Main.Traps;

    partial class Level : GameScreen
    {
        /// <summary>
        /// The position where players are respawned when they die
        /// </summary>
        private static readonly Point m_invalidPosition = new Point(-1, -1);

        /// <summary>
        /// Draws the currently playing level
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // First batch draws in screen space with default settings. Background layers are built
            // anew on every draw: indices 200, 201 and 202 replace only layer 2, indices 0 to 29
            // load the matching three-part set for levels 1 to 30, and any other index falls back
            // to the level 1 set. When the map is active, nothing is drawn here, but Begin and End
            // stay paired.
            spriteBatch.Begin();

            // Only show a background if the map is no active
            if (m_IsMapActive == false)
            {
                // Choose which BGs should be drawn according to the current shop or level
                if (m_levelIndex == 200) m_layers[2] = new Layer(this.Content,"Backgrounds/StoreBG", 0.05f);
                else if (m_levelIndex == 201) m_layers[2] = new Layer(this.Content, "Backgrounds/MediumStoreBG", 0.05f);
                else if (m_levelIndex == 202) m_layers[2] = new Layer(this.Content, "Backgrounds/HardStoreBG", 0.05f);
                else if (m_levelIndex + 1 == 1) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level01BG/Level01BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level01BG/Level01BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level01BG/Level01BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 2) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level02BG/Level02BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level02BG/Level02BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level02BG/Level02BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 3) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level03BG/Level03BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level03BG/Level03BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level03BG/Level03BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 4) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level04BG/Level04BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level04BG/Level04BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level04BG/Level04BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 5) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level05BG/Level05BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level05BG/Level05BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level05BG/Level05BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 6) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level06BG/Level06BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level06BG/Level06BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level06BG/Level06BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 7) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level07BG/Level07BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level07BG/Level07BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level07BG/Level07BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 8) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level08BG/Level08BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level08BG/Level08BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level08BG/Level08BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 9) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level09BG/Level09BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level09BG/Level09BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level09BG/Level09BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 10) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level10BG/Level10BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level10BG/Level10BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level10BG/Level10BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 11) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level11BG/Level11BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level11BG/Level11BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level11BG/Level11BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 12) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level12BG/Level12BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level12BG/Level12BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level12BG/Level12BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 13) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level13BG/Level13BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level13BG/Level13BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level13BG/Level13BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 14) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level14BG/Level14BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level14BG/Level14BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level14BG/Level14BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 15) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level15BG/Level15BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level15BG/Level15BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level15BG/Level15BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 16) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level16BG/Level16BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level16BG/Level16BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level16BG/Level16BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 17) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level17BG/Level17BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level17BG/Level17BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level17BG/Level17BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 18) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level18BG/Level18BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level18BG/Level18BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level18BG/Level18BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 19) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level19BG/Level19BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level19BG/Level19BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level19BG/Level19BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 20) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level20BG/Level20BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level20BG/Level20BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level20BG/Level20BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 21) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level21BG/Level21BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level21BG/Level21BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level21BG/Level21BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 22) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level22BG/Level22BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level22BG/Level22BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level22BG/Level22BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 23) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level23BG/Level23BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level23BG/Level23BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level23BG/Level23BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 24) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level24BG/Level24BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level24BG/Level24BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level24BG/Level24BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 25) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level25BG/Level25BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level25BG/Level25BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level25BG/Level25BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 26) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level26BG/Level26BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level26BG/Level26BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level26BG/Level26BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 27) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level27BG/Level27BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level27BG/Level27BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level27BG/Level27BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 28) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level28BG/Level28BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level28BG/Level28BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level28BG/Level28BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 29) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level29BG/Level29BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level29BG/Level29BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level29BG/Level29BG_C", 0.05f); }
                else if (m_levelIndex + 1 == 30) { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level30BG/Level30BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level30BG/Level30BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level30BG/Level30BG_C", 0.05f); }
                else { m_layers[0] = new Layer(this.Content, "Backgrounds/LevelBGs/Level01BG/Level01BG_A", 0.01f); m_layers[1] = new Layer(this.Content, "Backgrounds/LevelBGs/Level01BG/Level01BG_B", 0.025f); m_layers[2] = new Layer(this.Content, "Backgrounds/LevelBGs/Level01BG/Level01BG_C", 0.05f); }

                // Calculate alpha value and position of backgrounds
                for (int i = 0; i <= 2; ++i)
                    this.m_layers[i].Draw(spriteBatch, this.m_cameraPosition, this.m_cameraPositionYAxis);
            }

            // The background batch must be ended before the camera-transformed batch begins,
            // because only one batch can be open at a time.
            spriteBatch.End();
            // The background layers above were drawn with the camera position from before this
            // update, while everything in the next batch uses the updated position.
            ScrollCamera(spriteBatch.GraphicsDevice.Viewport, gameTime);
            // Negating the camera offsets maps world coordinates to screen coordinates: with the
            // camera at x 400, an object at world x 500 appears at screen x 100.
            this.m_cameraTransform = Matrix.CreateTranslation(-this.m_cameraPosition, -this.m_cameraPositionYAxis, 0.0f);

            // Create position and movement (if applicable) of sprite
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, this.m_cameraTransform);

            // With deferred sorting, sprites are drawn in submission order, so each group below
            // covers the groups before it. Backgrounds sit behind the tiles, and foregrounds sit
            // in front of everything else.
            foreach (Background background in m_backgrounds)
                background.Draw(gameTime, spriteBatch);
            // Tiles go after the backgrounds but before middlegrounds, so middleground scenery
            // overlaps the tile terrain.
            DrawTiles(spriteBatch);
            foreach (Middleground middleground in m_middlegrounds)
                middleground.Draw(gameTime, spriteBatch);
            // Event blocks, doors, gems, enemies and traps are all drawn over tiles and
            // middlegrounds but under the player.
            foreach (EventBlock eventblock in m_eventBlocks)
                eventblock.Draw(gameTime, spriteBatch);
            foreach (Door door in m_doors)
                door.Draw(gameTime, spriteBatch);
            foreach (var gem in m_gems)
                gem.Draw(gameTime, spriteBatch);
            foreach (var enemy in m_enemies)
                enemy.Draw(gameTime, spriteBatch);
            foreach (var trap in m_traps)
                trap.Draw(gameTime, spriteBatch);
            // Drawn after enemies and traps so the player stays visible over them. Foregrounds
            // drawn next can still cover the player.
            this.Player.Draw(gameTime, spriteBatch);
            foreach (Foreground foreground in m_foregrounds)
                foreground.Draw(gameTime, spriteBatch);

            // Draw full set of traps based on the spawned positions (only if a certain spawn trigger happens)
            // -------------------------------------
            foreach (Vector2 fallingplatformPos in m_fallingplatformPositions)

                // Draw falling platform traps all at once
                spriteBatch.Draw(this.m_fallingplatformTexture, fallingplatformPos, Color.White);

            // Each positioned trap list draws its single shared texture untinted at every stored
            // world position. An empty list draws nothing.
            foreach (Vector2 risingplatformPos in m_risingplatformPositions)

                // Draw rising platform traps all at once
                spriteBatch.Draw(this.m_risingplatformTexture, risingplatformPos, Color.White);

            // Left-moving platforms are drawn over rising and falling platforms wherever their
            // positions overlap.
            foreach (Vector2 leftplatformPos in m_leftplatformPositions)

                // Draw left-moving platform traps all at once
                spriteBatch.Draw(this.m_leftplatformTexture, leftplatformPos, Color.White);

            // Right-moving platforms follow, so they cover the left-moving ones where the two
            // overlap.
            foreach (Vector2 rightplatformPos in m_rightplatformPositions)

                // Draw right-moving platform traps all at once
                spriteBatch.Draw(this.m_rightplatformTexture, rightplatformPos, Color.White);

            // Falling spikes are the last untinted traps, so they cover any platform sprite they
            // overlap.
            foreach (Vector2 fallingspikePos in m_fallingspikePositions)

                // Draw falling spikes traps all at once
                spriteBatch.Draw(this.m_fallingspikeTexture, fallingspikePos, Color.White);

            // Fog is skipped entirely at zero alpha; the colour scale below takes the alpha as
            // stored, so it must stay within 0 to 255.
            if (this.m_fogAlphaValue > 0)
            {
                // Dividing by 255 turns the stored alpha into a colour scale: an alpha of 128
                // draws the fog at about half opacity, and 255 draws it fully opaque.
                foreach (Vector2 whitefogPos in m_whitefogPositions)

                    // Draw white fog traps all at once
                    spriteBatch.Draw(this.m_whitefogTexture, whitefogPos, Color.White * (this.m_fogAlphaValue / 255f));

                // All three fog colours share the same alpha value, so they fade in and out
                // together.
                foreach (Vector2 blackfogPos in m_blackfogPositions)

                    // Draw black fog traps all at once
                    spriteBatch.Draw(this.m_blackfogTexture, blackfogPos, Color.White * (this.m_fogAlphaValue / 255f));

                // Red fog is drawn last in the world batch, so it covers white and black fog where
                // they overlap.
                foreach (Vector2 redfogPos in m_redfogPositions)

                    // Draw red fog traps all at once
                    spriteBatch.Draw(this.m_redfogTexture, redfogPos, Color.White * (this.m_fogAlphaValue / 255f));
            }
            // -------------------------------------
            spriteBatch.End();

            // Draw final, transparent layers that are applicable at certain points in the game
            spriteBatch.Begin();
            // Layers from index 3 upward are drawn in screen space after the whole world, so they
            // overlay everything. If the array holds only three layers, this loop does nothing.
            for (int i = 3; i < this.m_layers.Length; ++i)
                this.m_layers[i].Draw(spriteBatch, this.m_cameraPosition, this.m_cameraPositionYAxis);
            // Closes the overlay batch, leaving no batch open when Draw returns.
            spriteBatch.End();
        }

        /// <summary>
        /// Scrolls the camera to follow the player and shakes it while insanity is on.
        /// </summary>
        private void ScrollCamera(Viewport viewport, GameTime gameTime)
        {
            // Share of the screen width kept as a margin before the camera scrolls
            const float ViewMargin = 0.35f;

            // Calculate the edges of the screen.
            float marginWidth = viewport.Width * ViewMargin;
            // The player can move freely inside the middle 30% of the screen. With an 800-pixel
            // viewport the margin is 280, so at camera 0 the free zone spans world x 280 to 520.
            float marginLeft = this.m_cameraPosition + marginWidth;
            float marginRight = this.m_cameraPosition + viewport.Width - marginWidth;

            // Calculate the edges of the screen.
            float marginHeight = viewport.Height * 0.3f;
            // Vertically the margin is 30% of the height: a 480-pixel viewport gives 144, so at
            // camera 0 the free zone spans y 144 to 336.
            float marginTop = this.m_cameraPositionYAxis + marginHeight;
            float marginBottom = this.m_cameraPositionYAxis + viewport.Height - viewport.Height * 0.3f;

            // Calculate how far to scroll when the player is near the edges of the screen.
            float cameraMovementX = 0.0f;
            // The camera moves by exactly how far the player has passed a margin. For example, a
            // player at x 600 with the right margin at 520 moves the camera 80 to the right.
            if (this.Player.Position.X < marginLeft)
                cameraMovementX = Player.Position.X - marginLeft;
            else if (this.Player.Position.X > marginRight)
                cameraMovementX = Player.Position.X - marginRight;

            float cameraMovementY = 0.0f;
            // Vertical scrolling uses the same rule: a player above the top margin gives a
            // negative movement, and one below the bottom margin gives a positive movement.
            if (this.Player.Position.Y < marginTop)
                cameraMovementY = Player.Position.Y - marginTop;
            else if (this.Player.Position.Y > marginBottom)
                cameraMovementY = Player.Position.Y - marginBottom;

            //Set the bounds of the level where camera is allowed to move
            float maxCameraPosition = Tile.Width * Width - viewport.Width;
            // The largest camera offsets are the level's pixel size minus the viewport. For
            // example, 100 tiles of 40 pixels with an 800-pixel viewport allows x up to 3200.
            float maxCameraPositionYAxis = Tile.Height * Height - viewport.Height;

            // Shake screen when insanity trap is activated
            //-------
            if(InsanityOn == true)
            {
                // The shake offset is random each frame, from -10 up to but not including
                // 10, and it is added to both axes.
                this.m_screenShakeAmount = m_random.Next(-10, 10);
                // The speed is set to zero just before the comparison, so the check passes
                // whenever the timer is not negative, and the shake applies on every such frame.
                m_screenShakeSpeed = 0.0f;
                // Adds the elapsed frame time in seconds, so the timer is at least zero when
                // compared if it started at zero.
                this.m_shakeTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (m_screenShakeSpeed <= this.m_shakeTimer)
                {
                    // The same offset goes to both axes, so the shake moves diagonally. The clamp
                    // below still keeps the shaken camera inside the level.
                    cameraMovementX += m_screenShakeAmount;
                    cameraMovementY += m_screenShakeAmount;
                    // Resetting the timer makes each shake interval start from zero.
                    m_shakeTimer = 0.0f;
                }
            }
            //-------

            // Update the camera position
            this.m_cameraPosition = MathHelper.Clamp(this.m_cameraPosition + cameraMovementX, 0.0f, maxCameraPosition);
            // Clamping to zero and the maximum offsets keeps the view from showing space outside
            // the level on either axis.
            this.m_cameraPositionYAxis = MathHelper.Clamp(this.m_cameraPositionYAxis + cameraMovementY, 0.0f, maxCameraPositionYAxis);
        }

        /// <summary>
        /// Draws each tile in the tile collection based on the visible part of the level
        /// </summary>
        private void DrawTiles(SpriteBatch spriteBatch)
        {
            // Calculate the visible range of tiles.
            int left = (int)Math.Floor(this.m_cameraPosition / Tile.Width);
            // Integer division picks the visible columns. With the camera at x 130 and 40-pixel
            // tiles, left is 3, and an 800-pixel viewport adds 20, giving right 23, which also
            // covers the partly visible column at the edge.
            int right = left + spriteBatch.GraphicsDevice.Viewport.Width / Tile.Width;
            // Capping at the last column keeps the tile index in range near the level's right end.
            // The left side relies on a camera position that is not negative.
            right = Math.Min(right, Width - 1);

            // For each tile position
            for (int y = 0; y < Height; ++y)
            {
                // Only columns are culled; every row is drawn, whatever the vertical camera
                // position.
                for (int x = left; x <= right; ++x)
                {
                    // If there is a visible tile in that position
                    Texture2D texture = this.m_tiles[x, y].Texture;
                    // A null texture marks an empty tile, which is skipped entirely.
                    if (texture != null)
                    {
                        // Set each movable tile with parity check of 2 to have an alpha value on screen  
                        if (m_invisibleOn == true && m_effectEvenTiles == true)
                            if ((x % 2 == 0 && y % 2 == 0 || x % 2 != 0 && y % 2 != 0) && y < Height-6)
                            {
                                // Draw tile
                                Vector2 position = new Vector2(x, y) * Tile.Size;
                                // The alpha is clamped to 0 to 255 before scaling, so 51 draws at
                                // 0.2 opacity and 300 draws fully opaque. In even mode, tiles
                                // whose x and y share parity, such as (2,4) or (3,5), are faded.
                                // The bottom six rows are never faded.
                                spriteBatch.Draw(texture, position, Color.White * (MathHelper.Clamp(m_alphaValue, 0, 255) / 255f));
                            }
                            else
                            {
                                // Draw tile without alpha
                                Vector2 position = new Vector2(x, y) * Tile.Size;
                                // If both the even and odd flags are set, this even branch is
                                // taken first, so the odd pattern never applies at the same time.
                                spriteBatch.Draw(texture, position, Color.White);
                            }

                        // Set each movable tile with parity check of 2 (opposite order) to have an alpha value on screen 
                        else if (m_invisibleOn == true && m_effectOddTiles == true)
                            if ((x % 2 == 0 && y % 2 != 0 || x % 2 != 0 && y % 2 == 0) && y < Height-6)
                            {
                                // Draw tile
                                Vector2 position = new Vector2(x, y) * Tile.Size;
                                // In odd mode the faded tiles have mixed parity, such as (2,3) or
                                // (3,4): the other half of the same checkerboard.
                                spriteBatch.Draw(texture, position, Color.White * (MathHelper.Clamp(m_alphaValue, 0, 255) / 255f));
                            }
                            else
                            {
                                // Draw tile without alpha
                                Vector2 position = new Vector2(x, y) * Tile.Size;
                                spriteBatch.Draw(texture, position, Color.White);
                            }
                        else
                        {
                            // Draw tile without alpha
                            Vector2 position = new Vector2(x, y) * Tile.Size;
                            // Tiles drawn here have the invisible effect off, or neither pattern
                            // flag set, and are always fully opaque.
                            spriteBatch.Draw(texture, position, Color.White);
                        }
                    }
                }
            }
        }
        #region Rectangle Collision
        // Calculate if an collision occured between the given pixel data
        //-------------
        /// <summary>
        /// Determine if there is overlap between the non-transparent pixels (which are rectangle sprites)
        /// </summary>
        public bool IntersectPixels(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB)
        {
            // These four values form the intersection of the two rectangles. If the rectangles do
            // not overlap, top is not less than bottom or left is not less than right, so the
            // loops never run.
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);

            for (int y = top; y < bottom; ++y)
            {
                for (int x = left; x < right; ++x)
                {
                    // The pixel arrays are row-major and sized to their rectangles. Rectangle A at
                    // (100,50) with width 20 reads pixel (105,52) from index 5 + 2 × 20 = 45.
                    Color colorA = dataA[(x - rectangleA.Left) + (y - rectangleA.Top) * rectangleA.Width];
                    Color colorB = dataB[(x - rectangleB.Left) + (y - rectangleB.Top) * rectangleB.Width];

                    // A collision needs both pixels at this point to have non-zero alpha. Fully
                    // transparent pixels on either sprite never count.
                    if (colorA.A != 0 && colorB.A != 0)
                    {
                        // Rectangle B's edges go into the plain collision fields, and rectangle
                        // A's go into the player fields. Callers should therefore pass the
                        // player's rectangle as A.
                        m_topCollision = rectangleB.Top;
                        m_bottomCollision = rectangleB.Bottom;
                        m_leftCollision = rectangleB.Left;
                        m_rightCollision = rectangleB.Right;
                        m_playerTopCollision = rectangleA.Top;
                        m_playerBottomCollision = rectangleA.Bottom;
                        m_playerLeftCollision = rectangleA.Left;
                        m_playerRightCollision = rectangleA.Right;
                        m_playerX = rectangleA.X;
                        m_playerY = rectangleA.Y;
                        // Rows are scanned top to bottom and columns left to right, so this is the
                        // topmost, then leftmost, overlapping pixel.
                        m_pixelX = x;
                        m_pixelY = y;

                        // Returning at the first overlap means the stored fields always describe
                        // that first pixel.
                        return true;
                    }
                }
            }
            // With no overlap, the stored collision fields keep whatever values an earlier hit
            // left in them.
            return false;
        }
        #endregion
    }
}
