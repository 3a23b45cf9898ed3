/*
 * Renders one frame of the game, choosing among a plain black clear, a loading screen, the
 * credits, a spinning vortex map, or the playing level. On the level path the level is drawn into
 * an off-screen target and then put back on screen tilted, zoomed and passed through a grayscale
 * effect. Most of the look comes from state kept in fields across calls: a backdrop colour that
 * darkens or brightens one unit per frame, four shrinking and fading vortex layers, mirror angle
 * and zoom values that creep toward targets picked by level.SanityLevel, and the loading-screen
 * fades, dots and tip timer. Apart from the map spin and the tip timer, which use game time, these
 * values move by fixed steps each call, so their speed follows the frame rate. The HUD is drawn
 * last, in two passes placed around base.Draw.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace SirBobsAdventure
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class PlatformerGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called by the XNA game loop each frame it draws. The outer test picks one of three
        /// paths: the game view when loading is finished and all graphics are in, the credits when
        /// m_playCredits is also set, and otherwise a black clear or the loading screen. The two
        /// HUD passes at the end are decided separately from whichever path ran.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {

            // Both flags must agree. m_IsLoading being false is not enough on its own: a frame
            // with graphics still missing falls to the loading branch at the bottom even after
            // loading has ended.
            if (!m_IsLoading && m_AllGraphicsLoaded)
            {
                if (!m_playCredits)
                {

                    // The backdrop colour steps by one unit per channel per frame. With InsanityOn
                    // every channel drops by one, and with SanityMeterReset every channel rises by
                    // one. If both flags are set the two steps cancel and the colour holds.
                    if (level.InsanityOn)
                    {
                        m_redValue -= 1;
                        m_greenValue -= 1;
                        m_blueValue -= 1;
                    }
                    // This rise is how the backdrop climbs back after insanity has darkened it.
                    // For levels in the four ranges below, the clamp stops it at the level's base
                    // colour, so it cannot brighten past that colour.
                    if (level.SanityMeterReset)
                    {
                        m_redValue += 1;
                        m_greenValue += 1;
                        m_blueValue += 1;
                    }
                    // The map view forces a black backdrop, overriding whatever the two steps
                    // above did, and it skips the per-level clamps.
                    if (IsMapActive)
                    {
                        m_redValue = Color.Black.R;
                        m_greenValue = Color.Black.G;
                        m_blueValue = Color.Black.B;
                    }
                    else
                        if (levelIndex >= 0 && levelIndex <= 8)
                        {
                            // With neither flag set, the colour snaps straight to the level's base
                            // colour instead of stepping, so the fade lasts only while one of the
                            // flags is on. Levels 0 to 8 use CornflowerBlue, which in XNA is (100,
                            // 149, 237).
                            if (!level.InsanityOn && !level.SanityMeterReset)
                            {
                                m_redValue = Color.CornflowerBlue.R;
                                m_greenValue = Color.CornflowerBlue.G;
                                m_blueValue = Color.CornflowerBlue.B;
                            }
                            // Each channel is clamped between 0 and the base colour's own
                            // component. Worked example with InsanityOn from the base colour: red
                            // reaches 0 after 100 frames, green after 149 and blue after 237. The
                            // backdrop drifts through darker blues to black and then stays there.
                            m_redValue = (byte)MathHelper.Clamp(m_redValue, 0, Color.CornflowerBlue.R);
                            m_greenValue = (byte)MathHelper.Clamp(m_greenValue, 0, Color.CornflowerBlue.G);
                            m_blueValue = (byte)MathHelper.Clamp(m_blueValue, 0, Color.CornflowerBlue.B);
                        }
                        else
                            if (levelIndex >= 10 && levelIndex <= 18)
                            {
                                // Levels 10 to 18 use PeachPuff as both base and cap. Its red
                                // component is 255, so red has the full byte range, while green
                                // and blue are capped at 218 and 185.
                                if (!level.InsanityOn && !level.SanityMeterReset)
                                {
                                    m_redValue = Color.PeachPuff.R;
                                    m_greenValue = Color.PeachPuff.G;
                                    m_blueValue = Color.PeachPuff.B;
                                }
                                m_redValue = (byte)MathHelper.Clamp(m_redValue, 0, Color.PeachPuff.R);
                                m_greenValue = (byte)MathHelper.Clamp(m_greenValue, 0, Color.PeachPuff.G);
                                m_blueValue = (byte)MathHelper.Clamp(m_blueValue, 0, Color.PeachPuff.B);
                            }
                            else
                                if (levelIndex >= 20 && levelIndex <= 28)
                                {
                                    // Levels 20 to 28 use Green, whose red and blue components are
                                    // 0. The clamp pins those two channels at 0, so only green can
                                    // fade or recover.
                                    if (!level.InsanityOn && !level.SanityMeterReset)
                                    {
                                        m_redValue = Color.Green.R;
                                        m_greenValue = Color.Green.G;
                                        m_blueValue = Color.Green.B;
                                    }
                                    m_redValue = (byte)MathHelper.Clamp(m_redValue, 0, Color.Green.R);
                                    m_greenValue = (byte)MathHelper.Clamp(m_greenValue, 0, Color.Green.G);
                                    m_blueValue = (byte)MathHelper.Clamp(m_blueValue, 0, Color.Green.B);
                                }
                                else
                                    if (levelIndex == 9 || levelIndex == 19 || levelIndex == 29)
                                    {
                                        // Levels 9, 19 and 29 fall between the three ranges and
                                        // use Red. As with Green, the zero components keep two
                                        // channels pinned at 0.
                                        if (!level.InsanityOn && !level.SanityMeterReset)
                                        {
                                            m_redValue = Color.Red.R;
                                            m_greenValue = Color.Red.G;
                                            m_blueValue = Color.Red.B;
                                        }
                                        m_redValue = (byte)MathHelper.Clamp(m_redValue, 0, Color.Red.R);
                                        m_greenValue = (byte)MathHelper.Clamp(m_greenValue, 0, Color.Red.G);
                                        m_blueValue = (byte)MathHelper.Clamp(m_blueValue, 0, Color.Red.B);
                                    }
                                    else
                                    {
                                        // Any other index, such as a negative one or one above 29,
                                        // gets a black backdrop every frame, so neither flag has a
                                        // visible effect there.
                                        m_redValue = Color.Black.R;
                                        m_greenValue = Color.Black.G;
                                        m_blueValue = Color.Black.B;
                                    }

                    // The back buffer is cleared to the backdrop colour. In map view this clear is
                    // what shows behind the spinning textures. On the level path the scene texture
                    // is drawn over it later.
                    graphics.GraphicsDevice.Clear(new Color((byte)m_redValue, (byte)m_greenValue, (byte)m_blueValue));

                    /************************************ if player is viewing Vortex Map *****************************/
                    if (IsMapActive && m_isGameStarted)
                    {
                        // The four spin angles come from total game time rather than a per-frame
                        // count, so the map turns at a steady rate whatever the frame rate. After
                        // 2 seconds the layers have turned 6, 3, 1.6 and 0.4 radians.
                        float rotate1 = (float)gameTime.TotalGameTime.TotalSeconds * 3.0f;
                        float rotate2 = (float)gameTime.TotalGameTime.TotalSeconds * 1.5f;
                        float rotate3 = (float)gameTime.TotalGameTime.TotalSeconds * 0.8f;
                        float rotate4 = (float)gameTime.TotalGameTime.TotalSeconds * 0.2f;

                        // All four copies of the same texture use the viewport centre as position
                        // and the texture centre as origin, at scale 1. They overlap exactly and
                        // differ only in angle. Because they are drawn in this order, the
                        // slowest-turning copy ends up on top.
                        spriteBatch.Begin();
                        //Hypnotic Map Rotates

                        spriteBatch.Draw(m_vortexMapBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexMapBGTexture.Width, m_vortexMapBGTexture.Height), Color.White, rotate1, new Vector2(m_vortexMapBGTexture.Width / 2, m_vortexMapBGTexture.Height / 2), 1.0f, SpriteEffects.None, 0);
                        spriteBatch.Draw(m_vortexMapBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexMapBGTexture.Width, m_vortexMapBGTexture.Height), Color.White, rotate2, new Vector2(m_vortexMapBGTexture.Width / 2, m_vortexMapBGTexture.Height / 2), 1.0f, SpriteEffects.None, 0);
                        spriteBatch.Draw(m_vortexMapBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexMapBGTexture.Width, m_vortexMapBGTexture.Height), Color.White, rotate3, new Vector2(m_vortexMapBGTexture.Width / 2, m_vortexMapBGTexture.Height / 2), 1.0f, SpriteEffects.None, 0);
                        spriteBatch.Draw(m_vortexMapBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexMapBGTexture.Width, m_vortexMapBGTexture.Height), Color.White, rotate4, new Vector2(m_vortexMapBGTexture.Width / 2, m_vortexMapBGTexture.Height / 2), 1.0f, SpriteEffects.None, 0);

                        // Ending the batch here puts the map on the back buffer first. The level
                        // is then drawn over it further down, without a render target.
                        spriteBatch.End();

                    }
                    else
                    {
                        // Whenever the map branch is not taken, each vortex layer shrinks by 0.005
                        // in scale per frame. All four follow the same rules, so only their
                        // current values keep them apart in phase.
                        m_vortexShrink1 -= 0.005f;
                        m_vortexShrink2 -= 0.005f;
                        m_vortexShrink3 -= 0.005f;
                        m_vortexShrink4 -= 0.005f;

                        //Hypnotic Background Fade In/Out

                        if (m_vortexShrink1 >= 0.5f)
                            m_vortexAlpha1 += 2.5f;
                        else if (m_vortexShrink1 < 0.5f)
                            m_vortexAlpha1 -= 2.5f;

                        // Like layer 1 above, each layer gains 2.5 alpha per frame while its scale
                        // is at least 0.5 and loses 2.5 below that. Worked case from a reset at
                        // scale 1.6: the scale takes about 220 frames to reach 0.5, and alpha hits
                        // the 200 cap after 80 of them. The next 100 frames take the scale to 0
                        // while alpha falls, reaching 0 after 80. The layer has faded out before
                        // it vanishes.
                        if (m_vortexShrink2 >= 0.5f)
                            m_vortexAlpha2 += 2.5f;
                        else if (m_vortexShrink2 < 0.5f)
                            m_vortexAlpha2 -= 2.5f;

                        if (m_vortexShrink3 >= 0.5f)
                            m_vortexAlpha3 += 2.5f;
                        else if (m_vortexShrink3 < 0.5f)
                            m_vortexAlpha3 -= 2.5f;

                        if (m_vortexShrink4 >= 0.5f)
                            m_vortexAlpha4 += 2.5f;
                        else if (m_vortexShrink4 < 0.5f)
                            m_vortexAlpha4 -= 2.5f;


                        // When a layer's scale reaches 0, it restarts as a large, fully
                        // transparent layer at scale 1.6. Each layer therefore loops: it fades in
                        // while big, shrinks toward the centre, fades out and restarts. One loop
                        // is about 320 frames, the 1.6 scale divided by the 0.005 step.
                        if (m_vortexShrink1 <= 0.0f)
                        {
                            m_vortexShrink1 = 1.6f;
                            m_vortexAlpha1 = 0.0f;
                        }

                        if (m_vortexShrink2 <= 0.0f)
                        {
                            m_vortexShrink2 = 1.6f;
                            m_vortexAlpha2 = 0.0f;
                        }

                        if (m_vortexShrink3 <= 0.0f)
                        {
                            m_vortexShrink3 = 1.6f;
                            m_vortexAlpha3 = 0.0f;
                        }

                        if (m_vortexShrink4 <= 0.0f)
                        {
                            m_vortexShrink4 = 1.6f;
                            m_vortexAlpha4 = 0.0f;
                        }



                        // The cap of 200 keeps layers partly see-through. It also keeps the value
                        // inside 0..255 for the alpha scale when the layers are drawn.
                        m_vortexAlpha1 = MathHelper.Clamp(m_vortexAlpha1, 0.0f, 200.0f);
                        m_vortexAlpha2 = MathHelper.Clamp(m_vortexAlpha2, 0.0f, 200.0f);
                        m_vortexAlpha3 = MathHelper.Clamp(m_vortexAlpha3, 0.0f, 200.0f);
                        m_vortexAlpha4 = MathHelper.Clamp(m_vortexAlpha4, 0.0f, 200.0f);

                    }


                    // Off the map, the whole scene is drawn into ShaderRenderTarget first and only
                    // then copied to the back buffer. The grayscale, tilt and blackout passes
                    // below can then treat it as one texture.
                    if (!IsMapActive)
                    {

                        // Changing the current target from default to ShaderRenderTarget
                        RenderTargetBinding[] prev = GraphicsDevice.GetRenderTargets();
                        // In XNA, setting a render target also sets the viewport to that target's
                        // size. The centre positions computed from GraphicsDevice.Viewport until
                        // the targets are restored are therefore the target's centre.
                        GraphicsDevice.SetRenderTarget(ShaderRenderTarget);

                        // The target is cleared with the same backdrop colour, so the scene starts
                        // from the backdrop rather than from whatever the target held before.
                        graphics.GraphicsDevice.Clear(new Color((byte)m_redValue, (byte)m_greenValue, (byte)m_blueValue));

                        //Only playable levels recieve the Hypnotic Background

                        if (levelIndex == 9 || levelIndex == 19 || levelIndex == 29)
                        {
                            // Levels 9, 19 and 29 draw the same easy vortex texture as levels 0 to
                            // 8. Each layer is centred, with its texture centre as origin, scaled
                            // by its shrink value and faded by its alpha divided by MAX_ALPHA. A
                            // layer at the 200 cap is drawn at 200 / MAX_ALPHA of full strength.
                            spriteBatch.Begin();
                            spriteBatch.Draw(m_vortexEasyBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexEasyBGTexture.Width, m_vortexEasyBGTexture.Height), Color.White * (m_vortexAlpha1 / MAX_ALPHA), 0.0f, new Vector2(m_vortexEasyBGTexture.Width / 2, m_vortexEasyBGTexture.Height / 2), m_vortexShrink1, SpriteEffects.None, 0);
                            spriteBatch.Draw(m_vortexEasyBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexEasyBGTexture.Width, m_vortexEasyBGTexture.Height), Color.White * (m_vortexAlpha2 / MAX_ALPHA), 0.0f, new Vector2(m_vortexEasyBGTexture.Width / 2, m_vortexEasyBGTexture.Height / 2), m_vortexShrink2, SpriteEffects.None, 0);
                            spriteBatch.Draw(m_vortexEasyBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexEasyBGTexture.Width, m_vortexEasyBGTexture.Height), Color.White * (m_vortexAlpha3 / MAX_ALPHA), 0.0f, new Vector2(m_vortexEasyBGTexture.Width / 2, m_vortexEasyBGTexture.Height / 2), m_vortexShrink3, SpriteEffects.None, 0);
                            spriteBatch.Draw(m_vortexEasyBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexEasyBGTexture.Width, m_vortexEasyBGTexture.Height), Color.White * (m_vortexAlpha4 / MAX_ALPHA), 0.0f, new Vector2(m_vortexEasyBGTexture.Width / 2, m_vortexEasyBGTexture.Height / 2), m_vortexShrink4, SpriteEffects.None, 0);
                            spriteBatch.End();
                        }
                        else
                            if (levelIndex >= 0 && levelIndex <= 8)
                            {
                                // Levels 0 to 8 draw the easy texture as the same four layers in
                                // order 1 to 4, so layer 4 lands on top whatever its size.
                                spriteBatch.Begin();
                                spriteBatch.Draw(m_vortexEasyBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexEasyBGTexture.Width, m_vortexEasyBGTexture.Height), Color.White * (m_vortexAlpha1 / MAX_ALPHA), 0.0f, new Vector2(m_vortexEasyBGTexture.Width / 2, m_vortexEasyBGTexture.Height / 2), m_vortexShrink1, SpriteEffects.None, 0);
                                spriteBatch.Draw(m_vortexEasyBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexEasyBGTexture.Width, m_vortexEasyBGTexture.Height), Color.White * (m_vortexAlpha2 / MAX_ALPHA), 0.0f, new Vector2(m_vortexEasyBGTexture.Width / 2, m_vortexEasyBGTexture.Height / 2), m_vortexShrink2, SpriteEffects.None, 0);
                                spriteBatch.Draw(m_vortexEasyBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexEasyBGTexture.Width, m_vortexEasyBGTexture.Height), Color.White * (m_vortexAlpha3 / MAX_ALPHA), 0.0f, new Vector2(m_vortexEasyBGTexture.Width / 2, m_vortexEasyBGTexture.Height / 2), m_vortexShrink3, SpriteEffects.None, 0);
                                spriteBatch.Draw(m_vortexEasyBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexEasyBGTexture.Width, m_vortexEasyBGTexture.Height), Color.White * (m_vortexAlpha4 / MAX_ALPHA), 0.0f, new Vector2(m_vortexEasyBGTexture.Width / 2, m_vortexEasyBGTexture.Height / 2), m_vortexShrink4, SpriteEffects.None, 0);
                                spriteBatch.End();
                            }
                            else
                                if (levelIndex >= 10 && levelIndex <= 18)
                                {
                                    // Levels 10 to 18 switch to the medium texture. Every other
                                    // argument matches the easy case.
                                    spriteBatch.Begin();
                                    spriteBatch.Draw(m_vortexMediumBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexMediumBGTexture.Width, m_vortexMediumBGTexture.Height), Color.White * (m_vortexAlpha1 / MAX_ALPHA), 0.0f, new Vector2(m_vortexMediumBGTexture.Width / 2, m_vortexMediumBGTexture.Height / 2), m_vortexShrink1, SpriteEffects.None, 0);
                                    spriteBatch.Draw(m_vortexMediumBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexMediumBGTexture.Width, m_vortexMediumBGTexture.Height), Color.White * (m_vortexAlpha2 / MAX_ALPHA), 0.0f, new Vector2(m_vortexMediumBGTexture.Width / 2, m_vortexMediumBGTexture.Height / 2), m_vortexShrink2, SpriteEffects.None, 0);
                                    spriteBatch.Draw(m_vortexMediumBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexMediumBGTexture.Width, m_vortexMediumBGTexture.Height), Color.White * (m_vortexAlpha3 / MAX_ALPHA), 0.0f, new Vector2(m_vortexMediumBGTexture.Width / 2, m_vortexMediumBGTexture.Height / 2), m_vortexShrink3, SpriteEffects.None, 0);
                                    spriteBatch.Draw(m_vortexMediumBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexMediumBGTexture.Width, m_vortexMediumBGTexture.Height), Color.White * (m_vortexAlpha4 / MAX_ALPHA), 0.0f, new Vector2(m_vortexMediumBGTexture.Width / 2, m_vortexMediumBGTexture.Height / 2), m_vortexShrink4, SpriteEffects.None, 0);
                                    spriteBatch.End();
                                }
                                else
                                    if (levelIndex >= 20 && levelIndex <= 28)
                                    {
                                        // Levels 20 to 28 use the hard texture. An index outside
                                        // the four cases draws no vortex at all, leaving only the
                                        // backdrop and the level in the target.
                                        spriteBatch.Begin();
                                        spriteBatch.Draw(m_vortexHardBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexHardBGTexture.Width, m_vortexHardBGTexture.Height), Color.White * (m_vortexAlpha1 / MAX_ALPHA), 0.0f, new Vector2(m_vortexHardBGTexture.Width / 2, m_vortexHardBGTexture.Height / 2), m_vortexShrink1, SpriteEffects.None, 0);
                                        spriteBatch.Draw(m_vortexHardBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexHardBGTexture.Width, m_vortexHardBGTexture.Height), Color.White * (m_vortexAlpha2 / MAX_ALPHA), 0.0f, new Vector2(m_vortexHardBGTexture.Width / 2, m_vortexHardBGTexture.Height / 2), m_vortexShrink2, SpriteEffects.None, 0);
                                        spriteBatch.Draw(m_vortexHardBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexHardBGTexture.Width, m_vortexHardBGTexture.Height), Color.White * (m_vortexAlpha3 / MAX_ALPHA), 0.0f, new Vector2(m_vortexHardBGTexture.Width / 2, m_vortexHardBGTexture.Height / 2), m_vortexShrink3, SpriteEffects.None, 0);
                                        spriteBatch.Draw(m_vortexHardBGTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, m_vortexHardBGTexture.Width, m_vortexHardBGTexture.Height), Color.White * (m_vortexAlpha4 / MAX_ALPHA), 0.0f, new Vector2(m_vortexHardBGTexture.Width / 2, m_vortexHardBGTexture.Height / 2), m_vortexShrink4, SpriteEffects.None, 0);
                                        spriteBatch.End();
                                    }

                        // The level draws into the render target on top of the vortex. The first
                        // two tests already hold inside this branch, so only m_IsDefaultScreenOn
                        // can skip the level here.
                        if (!m_IsLoading && m_AllGraphicsLoaded && !m_IsDefaultScreenOn)
                            level.Draw(gameTime, spriteBatch);

                        /*start mirror update area************************/
                        float mirrorA_Alpha_Final = 50.0f;
                        // The mirror targets are locals rebuilt each frame. mirrorA_Alpha,
                        // mirrorA_Angle, mirrorB_Alpha, mirrorB_Angle and tiltZoomAdjust are
                        // fields that carry over, so each frame moves the fields one step toward
                        // the targets for the current sanity level. Alphas aim at 50, 75 or 100
                        // for sanity levels 2, 3 and 4 or more.
                        float mirrorA_Alpha_Final25 = 75.0f;
                        float mirrorA_Alpha_Final50 = 100.0f;

                        float mirrorB_Alpha_Final = 50.0f;
                        float mirrorB_Alpha_Final25 = 75.0f;
                        float mirrorB_Alpha_Final50 = 100.0f;

                        // A's angle targets rise with sanity: 3, 6 and 12. At 0.005 per frame,
                        // reaching 3 from 0 takes 600 frames.
                        float mirrorA_Angle_Final = 3.0f;
                        float mirrorA_Angle_Final25 = 6.0f;
                        float mirrorA_Angle_Final50 = 12.0f;

                        // B's angle targets are A's negated, and B eases toward them with the same
                        // 0.005 step.
                        float mirrorB_Angle_Final = -3.0f;
                        float mirrorB_Angle_Final25 = -6.0f;
                        float mirrorB_Angle_Final50 = -12.0f;

                        // Per-frame step sizes are 0.1 for alpha and 0.005 for angle. Worked
                        // example at sanity level 4: mirrorA_Angle climbs from 0 to 12 in 2400
                        // frames, and alpha climbs from 0 to 100 in 1000 frames.
                        float mirrorA_Alpha_Speed = 0.1f;
                        float mirrorA_Angle_Speed = 0.005f;

                        float mirrorB_Alpha_Speed = 0.1f;
                        float mirrorB_Angle_Speed = 0.005f;


                        // Sanity level 1 snaps mirrorA_Angle to 0 and the zoom to 1 at once
                        // instead of easing back. The alpha fields and mirror B keep whatever
                        // values they had. A level of 0 or below matches no case, so every mirror
                        // field holds its value.
                        if (level.SanityLevel == 1)
                        {
                            mirrorA_Angle = 0.0f;
                            tiltZoomAdjust = 1.0f;
                        }
                        else
                            if (level.SanityLevel == 2)
                            {
                                // Each step pair moves a field toward its target by one step. The
                                // targets are rarely hit exactly in floating point, so once within
                                // a step the value crosses back and forth each frame, jittering by
                                // one step size around the target.
                                if (mirrorA_Alpha < mirrorA_Alpha_Final)
                                    mirrorA_Alpha += mirrorA_Alpha_Speed;
                                else
                                    if (mirrorA_Alpha > mirrorA_Alpha_Final)
                                        mirrorA_Alpha -= mirrorA_Alpha_Speed;

                                if (mirrorA_Angle < mirrorA_Angle_Final)
                                    mirrorA_Angle += mirrorA_Angle_Speed;
                                else
                                    if (mirrorA_Angle > mirrorA_Angle_Final)
                                        mirrorA_Angle -= mirrorA_Angle_Speed;

                                if (mirrorB_Alpha < mirrorB_Alpha_Final)
                                    mirrorB_Alpha += mirrorB_Alpha_Speed;
                                else
                                    if (mirrorB_Alpha > mirrorB_Alpha_Final)
                                        mirrorB_Alpha -= mirrorB_Alpha_Speed;

                                // Mirror B's angle targets are negative, so the test order is
                                // mirrored: it first checks whether the angle is above the target
                                // and steps down.
                                if (mirrorB_Angle > mirrorB_Angle_Final)
                                    mirrorB_Angle -= mirrorB_Angle_Speed;
                                else
                                    if (mirrorB_Angle < mirrorB_Angle_Final)
                                        mirrorB_Angle += mirrorB_Angle_Speed;

                                // The zoom uses a dead band instead. It rises by 0.0001 while
                                // below 1.1, falls while above 1.102 and stops anywhere between.
                                // The band is wider than the step, so the zoom settles without
                                // jitter. Rising from 1.0 takes about 1000 frames.
                                if (tiltZoomAdjust < 1.1f)
                                    tiltZoomAdjust += 0.0001f;
                                else if (tiltZoomAdjust > 1.102f)
                                    tiltZoomAdjust -= 0.0001f;
                            }
                            else
                                if (level.SanityLevel == 3)
                                {
                                    // Sanity level 3 repeats the same easing toward the middle
                                    // targets: 75 alpha and an angle of 6 or -6.
                                    if (mirrorA_Alpha < mirrorA_Alpha_Final25)
                                        mirrorA_Alpha += mirrorA_Alpha_Speed;
                                    else
                                        if (mirrorA_Alpha > mirrorA_Alpha_Final25)
                                            mirrorA_Alpha -= mirrorA_Alpha_Speed;

                                    if (mirrorA_Angle < mirrorA_Angle_Final25)
                                        mirrorA_Angle += mirrorA_Angle_Speed;
                                    else
                                        if (mirrorA_Angle > mirrorA_Angle_Final25)
                                            mirrorA_Angle -= mirrorA_Angle_Speed;

                                    if (mirrorB_Alpha < mirrorB_Alpha_Final25)
                                        mirrorB_Alpha += mirrorB_Alpha_Speed;
                                    else
                                        if (mirrorB_Alpha > mirrorB_Alpha_Final25)
                                            mirrorB_Alpha -= mirrorB_Alpha_Speed;

                                    if (mirrorB_Angle > mirrorB_Angle_Final25)
                                        mirrorB_Angle -= mirrorB_Angle_Speed;
                                    else
                                        if (mirrorB_Angle < mirrorB_Angle_Final25)
                                            mirrorB_Angle += mirrorB_Angle_Speed;

                                    // The level 3 zoom band is 1.25 to 1.252. Coming down from
                                    // level 4, a zoom of 1.4 takes about 1480 frames to fall back
                                    // into it.
                                    if (tiltZoomAdjust < 1.25f)
                                        tiltZoomAdjust += 0.0001f;
                                    else if (tiltZoomAdjust > 1.252f)
                                        tiltZoomAdjust -= 0.0001f;
                                }
                                else
                                    if (level.SanityLevel >= 4)
                                    {
                                        // Every sanity level of 4 or more shares the strongest
                                        // targets: 100 alpha, an angle of 12 or -12 and a zoom
                                        // band of 1.4 to 1.402.
                                        if (mirrorA_Alpha < mirrorA_Alpha_Final50)
                                            mirrorA_Alpha += mirrorA_Alpha_Speed;
                                        else
                                            if (mirrorA_Alpha > mirrorA_Alpha_Final50)
                                                mirrorA_Alpha -= mirrorA_Alpha_Speed;

                                        if (mirrorA_Angle < mirrorA_Angle_Final50)
                                            mirrorA_Angle += mirrorA_Angle_Speed;
                                        else
                                            if (mirrorA_Angle > mirrorA_Angle_Final50)
                                                mirrorA_Angle -= mirrorA_Angle_Speed;

                                        if (mirrorB_Alpha < mirrorB_Alpha_Final50)
                                            mirrorB_Alpha += mirrorB_Alpha_Speed;
                                        else
                                            if (mirrorB_Alpha > mirrorB_Alpha_Final50)
                                                mirrorB_Alpha -= mirrorB_Alpha_Speed;

                                        if (mirrorB_Angle > mirrorB_Angle_Final50)
                                            mirrorB_Angle -= mirrorB_Angle_Speed;
                                        else
                                            if (mirrorB_Angle < mirrorB_Angle_Final50)
                                                mirrorB_Angle += mirrorB_Angle_Speed;

                                        if (tiltZoomAdjust < 1.4f)
                                            tiltZoomAdjust += 0.0001f;
                                        else if (tiltZoomAdjust > 1.402f)
                                            tiltZoomAdjust -= 0.0001f;
                                    }

                        //alternate rotation pattern between stages
                        float mirrorA_DrawAngle = mirrorA_Angle;
                        // Only the local copy is negated. The stored angle keeps easing toward its
                        // non-negative target, so moving to a level of the other parity flips the
                        // tilt at once rather than sweeping through 0. Example: an angle of 6
                        // draws at -6 on level 4 and at 6 on level 5.
                        if (levelIndex % 2 == 0)
                            mirrorA_DrawAngle = mirrorA_Angle * -1;

                        /*end mirror update area************************/

                        // Restoring the current target to default
                        GraphicsDevice.SetRenderTargets(prev);
                        // retrieving the pre-processed scene as a Texture2D
                        ShaderTexture = ShaderRenderTarget;

                        // BlendState.Opaque writes the scene texture opaquely, replacing the
                        // backdrop cleared on the back buffer. The batch sets device state itself
                        // and does not restore it.
                        // The grayscale effect is given to Begin, so it is applied when the batch
                        // flushes. With Deferred sorting the sprite is only sent to the device at
                        // End.
                        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, null, null, null, grayscaleEffect);
                        // The scene is drawn once, centred, with the texture centre as origin, so
                        // it turns and scales about the middle of the screen. The angle is treated
                        // as degrees and converted to radians with 2 * 3.14 / 360, about 0.017444
                        // per degree, so 12 degrees becomes about 0.2093. tiltZoomAdjust is the
                        // scale, so at 1.4 the scene is drawn 40 percent larger than the target.
                        spriteBatch.Draw(ShaderTexture, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), new Rectangle(0, 0, ShaderTexture.Width, ShaderTexture.Height), Color.White, (float)(mirrorA_DrawAngle * (2 * 3.14 / 360.0)), new Vector2(ShaderTexture.Width / 2, ShaderTexture.Height / 2), tiltZoomAdjust, SpriteEffects.None, 0);
                        spriteBatch.End();

                        //Blackout is on

                        if (level.BlackoutOn)
                        {

                            //The player has a flashlight

                            if (level.PlayerHasFlashlight)
                            {
                                // With blackout on, the scene texture is drawn a second time
                                // through lightenEffect when the player has the flashlight. This
                                // draw is opaque, at the top-left corner, with no rotation or
                                // zoom. Wherever the texture covers the screen, it replaces the
                                // tilted grayscale draw above.
                                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, null, null, null, lightenEffect);

                                spriteBatch.Draw(ShaderTexture, Vector2.Zero, Color.White);

                                spriteBatch.End();
                            }
                            else if (!level.PlayerHasFlashlight)
                            {
                                // Without the flashlight, the same untransformed draw goes through
                                // darkenEffect instead. The else if test is the exact opposite of
                                // the first, so exactly one of the two passes runs while blackout
                                // is on.
                                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, null, null, null, darkenEffect);

                                spriteBatch.Draw(ShaderTexture, Vector2.Zero, Color.White);

                                spriteBatch.End();
                            }
                        }

                    }
                    else
                    {
                        // In map view no render target or effect is used. The level draws straight
                        // onto the back buffer over the spinning map textures, with the same
                        // default-screen check as the other path.
                        if (!m_IsLoading && m_AllGraphicsLoaded && !m_IsDefaultScreenOn)
                            level.Draw(gameTime, spriteBatch);
                    }
                }
                else
                {

                    // The credits path clears to black and leaves all drawing to DrawCredits. The
                    // backdrop, vortex and mirror state are not advanced in this method while it
                    // runs.
                    graphics.GraphicsDevice.Clear(Color.Black);
                    DrawCredits();
                }
            }
            else
            {
                // This branch is reached while loading or while any graphics are still missing.
                // Before the game has started it shows only black. Afterwards it animates the
                // loading screen.
                if (!m_isGameStarted)
                {
                    graphics.GraphicsDevice.Clear(Color.Black);
                }
                else
                {
                    graphics.GraphicsDevice.Clear(Color.Black);

                    // Every loading picture, dot and tip is stretched over this full-viewport
                    // rectangle, so each layer covers the whole screen and later draws sit on top
                    // of earlier ones.
                    Viewport viewport = graphics.GraphicsDevice.Viewport;
                    Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

                    if (m_LoadingScreensAreLoaded)
                    {
                        // The ten picture alphas run a slideshow cascade at one alpha unit per
                        // frame. While pic10 is full, pic01 fades out. Once pic01 reaches 0, pic02
                        // starts to fade, and so on down the chain to pic10. When pic10 drops
                        // below full, pic01 starts fading back in. The moment pic01 is full again,
                        // every other alpha is reset to full, which starts the next round.
                        if (m_loadAlpha_pic10 == MAX_ALPHA)
                                m_loadAlpha_pic01 -= 1;
                        else
                                m_loadAlpha_pic01 += 1;

                        // Each link fires only while the previous alpha is at or below 0, so the
                        // fades run one after another rather than together. About nine times
                        // MAX_ALPHA frames pass before pic10 begins to fade.
                        if (m_loadAlpha_pic01 <= 0) m_loadAlpha_pic02 -= 1;
                        if (m_loadAlpha_pic02 <= 0) m_loadAlpha_pic03 -= 1;
                        if (m_loadAlpha_pic03 <= 0) m_loadAlpha_pic04 -= 1;
                        if (m_loadAlpha_pic04 <= 0) m_loadAlpha_pic05 -= 1;
                        if (m_loadAlpha_pic05 <= 0) m_loadAlpha_pic06 -= 1;
                        if (m_loadAlpha_pic06 <= 0) m_loadAlpha_pic07 -= 1;
                        if (m_loadAlpha_pic07 <= 0) m_loadAlpha_pic08 -= 1;
                        if (m_loadAlpha_pic08 <= 0) m_loadAlpha_pic09 -= 1;
                        if (m_loadAlpha_pic09 <= 0) m_loadAlpha_pic10 -= 1;

                        // This reset is the only thing in this method that raises pic02 to pic10
                        // again. It tests pic01 before the clamp below, so it fires on the frame
                        // pic01 lands exactly on MAX_ALPHA.
                        if (m_loadAlpha_pic01 == MAX_ALPHA)
                        {
                            m_loadAlpha_pic02 = MAX_ALPHA;
                            m_loadAlpha_pic03 = MAX_ALPHA;
                            m_loadAlpha_pic04 = MAX_ALPHA;
                            m_loadAlpha_pic05 = MAX_ALPHA;
                            m_loadAlpha_pic06 = MAX_ALPHA;
                            m_loadAlpha_pic07 = MAX_ALPHA;
                            m_loadAlpha_pic08 = MAX_ALPHA;
                            m_loadAlpha_pic09 = MAX_ALPHA;
                            m_loadAlpha_pic10 = MAX_ALPHA;
                        }

                    }


                    // The clamps keep every alpha within 0..MAX_ALPHA, so the alpha scales in the
                    // draws stay in range and the zero and full checks above stay reachable.
                    m_loadAlpha_pic01 = MathHelper.Clamp(m_loadAlpha_pic01, 0f, MAX_ALPHA);
                    m_loadAlpha_pic02 = MathHelper.Clamp(m_loadAlpha_pic02, 0f, MAX_ALPHA);
                    m_loadAlpha_pic03 = MathHelper.Clamp(m_loadAlpha_pic03, 0f, MAX_ALPHA);
                    m_loadAlpha_pic04 = MathHelper.Clamp(m_loadAlpha_pic04, 0f, MAX_ALPHA);
                    m_loadAlpha_pic05 = MathHelper.Clamp(m_loadAlpha_pic05, 0f, MAX_ALPHA);
                    m_loadAlpha_pic06 = MathHelper.Clamp(m_loadAlpha_pic06, 0f, MAX_ALPHA);
                    m_loadAlpha_pic07 = MathHelper.Clamp(m_loadAlpha_pic07, 0f, MAX_ALPHA);
                    m_loadAlpha_pic08 = MathHelper.Clamp(m_loadAlpha_pic08, 0f, MAX_ALPHA);
                    m_loadAlpha_pic09 = MathHelper.Clamp(m_loadAlpha_pic09, 0f, MAX_ALPHA);
                    m_loadAlpha_pic10 = MathHelper.Clamp(m_loadAlpha_pic10, 0f, MAX_ALPHA);

                    // The five loading dots light one after another in steps of 20. Each test
                    // reads the value just updated above it, so the frame on which dot01 reaches
                    // full already gives dot02 its first step. When dot05 reaches full, all five
                    // go back to 0 in the same frame before drawing, so dot05 is never drawn at
                    // full and the row restarts dark.
                    if (m_loadAlpha_dot01 < MAX_ALPHA) m_loadAlpha_dot01 += 20f;
                    if (m_loadAlpha_dot01 >= MAX_ALPHA) m_loadAlpha_dot02 += 20f;
                    if (m_loadAlpha_dot02 >= MAX_ALPHA) m_loadAlpha_dot03 += 20f;
                    if (m_loadAlpha_dot03 >= MAX_ALPHA) m_loadAlpha_dot04 += 20f;
                    if (m_loadAlpha_dot04 >= MAX_ALPHA) m_loadAlpha_dot05 += 20f;
                    if (m_loadAlpha_dot05 >= MAX_ALPHA)
                    {
                        m_loadAlpha_dot01 = 0f;
                        m_loadAlpha_dot02 = 0f;
                        m_loadAlpha_dot03 = 0f;
                        m_loadAlpha_dot04 = 0f;
                        m_loadAlpha_dot05 = 0f;
                    }

                    // A dot can overshoot MAX_ALPHA by up to 20 in one step. The clamp pulls it
                    // back before the draw.
                    m_loadAlpha_dot01 = MathHelper.Clamp(m_loadAlpha_dot01, 0f, MAX_ALPHA);
                    m_loadAlpha_dot02 = MathHelper.Clamp(m_loadAlpha_dot02, 0f, MAX_ALPHA);
                    m_loadAlpha_dot03 = MathHelper.Clamp(m_loadAlpha_dot03, 0f, MAX_ALPHA);
                    m_loadAlpha_dot04 = MathHelper.Clamp(m_loadAlpha_dot04, 0f, MAX_ALPHA);
                    m_loadAlpha_dot05 = MathHelper.Clamp(m_loadAlpha_dot05, 0f, MAX_ALPHA);

                    //Tip Switching Timer

                    if (m_adviceTimer <= TimeSpan.Zero)
                    {
                        // A new tip is picked every 12 seconds of game time. NextDouble returns a
                        // value in [0, 1), which the ten ranges at the bottom, each 0.1 wide, map
                        // to one of ten tip images.
                        m_adviceTimer = TimeSpan.FromSeconds(12);
                        m_adviceActive = m_adviceRandom.NextDouble();
                    }

                    // The timer counts down by each frame's elapsed game time and may pass below
                    // zero. The check above then resets it on the next frame. At 60 frames a
                    // second, a tip stays for about 720 frames.
                    if (m_adviceTimer > TimeSpan.Zero)
                        m_adviceTimer -= gameTime.ElapsedGameTime;
                    else
                        m_adviceTimer = TimeSpan.Zero;

                    // Until the loading pictures are in, a fixed screen is shown: m_LOAD_pic10,
                    // the dot base and dots, and the first tip image, whatever m_adviceActive
                    // holds.
                    if (!m_LoadingScreensAreLoaded)
                    {
                        spriteBatch.Begin();

                        // pic01 is held at full here, so this single picture draws fully opaque.
                        // The same field is still full when the loaded path takes over.
                        m_loadAlpha_pic01 = MAX_ALPHA;

                        spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));

                        // m_LOAD_default0 is drawn at full strength under the dots, and each dot
                        // image is faded by its own alpha.
                        spriteBatch.Draw(m_LOAD_default0, fullscreen, Color.White);
                        spriteBatch.Draw(m_LOAD_default1, fullscreen, Color.White * (m_loadAlpha_dot01 / MAX_ALPHA));
                        spriteBatch.Draw(m_LOAD_default2, fullscreen, Color.White * (m_loadAlpha_dot02 / MAX_ALPHA));
                        spriteBatch.Draw(m_LOAD_default3, fullscreen, Color.White * (m_loadAlpha_dot03 / MAX_ALPHA));
                        spriteBatch.Draw(m_LOAD_default4, fullscreen, Color.White * (m_loadAlpha_dot04 / MAX_ALPHA));
                        spriteBatch.Draw(m_LOAD_default5, fullscreen, Color.White * (m_loadAlpha_dot05 / MAX_ALPHA));

                        spriteBatch.Draw(m_LOAD_advice01, fullscreen, Color.White);

                        spriteBatch.End();
                    }
                    else
                    {
                        spriteBatch.Begin();

                        // m_loadpicSelection picks one of ten fixed stackings of the ten pictures,
                        // using ranges 0.1 wide. A value of 0.9 or more, or one that fits no
                        // earlier range, falls to the last order. In every order the bottom
                        // picture takes pic10's alpha and the top picture takes pic01's, so the
                        // cascade above uncovers the pictures from the top down.
                        if (m_loadpicSelection >= 0.0 && m_loadpicSelection < 0.1)
                        {
                            // In this first order, picture 01 is at the bottom with the pic10
                            // alpha, so it is the last to fade, and picture 10 sits on top with
                            // the pic01 alpha.
                            spriteBatch.Draw(m_LOAD_pic01, fullscreen, Color.White * (m_loadAlpha_pic10 / MAX_ALPHA));
                            spriteBatch.Draw(m_LOAD_pic02, fullscreen, Color.White * (m_loadAlpha_pic09 / MAX_ALPHA));
                            spriteBatch.Draw(m_LOAD_pic03, fullscreen, Color.White * (m_loadAlpha_pic08 / MAX_ALPHA));
                            spriteBatch.Draw(m_LOAD_pic04, fullscreen, Color.White * (m_loadAlpha_pic07 / MAX_ALPHA));
                            spriteBatch.Draw(m_LOAD_pic05, fullscreen, Color.White * (m_loadAlpha_pic06 / MAX_ALPHA));
                            spriteBatch.Draw(m_LOAD_pic06, fullscreen, Color.White * (m_loadAlpha_pic05 / MAX_ALPHA));
                            spriteBatch.Draw(m_LOAD_pic07, fullscreen, Color.White * (m_loadAlpha_pic04 / MAX_ALPHA));
                            spriteBatch.Draw(m_LOAD_pic08, fullscreen, Color.White * (m_loadAlpha_pic03 / MAX_ALPHA));
                            spriteBatch.Draw(m_LOAD_pic09, fullscreen, Color.White * (m_loadAlpha_pic02 / MAX_ALPHA));
                            spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));
                        }
                        else
                            if (m_loadpicSelection >= 0.1 && m_loadpicSelection < 0.2)
                            {
                                // This order, like each of the others, uses every picture exactly
                                // once. Only the stacking differs between the ten ranges.
                                spriteBatch.Draw(m_LOAD_pic09, fullscreen, Color.White * (m_loadAlpha_pic10 / MAX_ALPHA));
                                spriteBatch.Draw(m_LOAD_pic07, fullscreen, Color.White * (m_loadAlpha_pic09 / MAX_ALPHA));
                                spriteBatch.Draw(m_LOAD_pic05, fullscreen, Color.White * (m_loadAlpha_pic08 / MAX_ALPHA));
                                spriteBatch.Draw(m_LOAD_pic03, fullscreen, Color.White * (m_loadAlpha_pic07 / MAX_ALPHA));
                                spriteBatch.Draw(m_LOAD_pic01, fullscreen, Color.White * (m_loadAlpha_pic06 / MAX_ALPHA));
                                spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic05 / MAX_ALPHA));
                                spriteBatch.Draw(m_LOAD_pic08, fullscreen, Color.White * (m_loadAlpha_pic04 / MAX_ALPHA));
                                spriteBatch.Draw(m_LOAD_pic06, fullscreen, Color.White * (m_loadAlpha_pic03 / MAX_ALPHA));
                                spriteBatch.Draw(m_LOAD_pic04, fullscreen, Color.White * (m_loadAlpha_pic02 / MAX_ALPHA));
                                spriteBatch.Draw(m_LOAD_pic02, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));
                            }
                            else
                                if (m_loadpicSelection >= 0.2 && m_loadpicSelection < 0.3)
                                {
                                    spriteBatch.Draw(m_LOAD_pic02, fullscreen, Color.White * (m_loadAlpha_pic10 / MAX_ALPHA));
                                    spriteBatch.Draw(m_LOAD_pic04, fullscreen, Color.White * (m_loadAlpha_pic09 / MAX_ALPHA));
                                    spriteBatch.Draw(m_LOAD_pic06, fullscreen, Color.White * (m_loadAlpha_pic08 / MAX_ALPHA));
                                    spriteBatch.Draw(m_LOAD_pic08, fullscreen, Color.White * (m_loadAlpha_pic07 / MAX_ALPHA));
                                    spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic06 / MAX_ALPHA));
                                    spriteBatch.Draw(m_LOAD_pic01, fullscreen, Color.White * (m_loadAlpha_pic05 / MAX_ALPHA));
                                    spriteBatch.Draw(m_LOAD_pic03, fullscreen, Color.White * (m_loadAlpha_pic04 / MAX_ALPHA));
                                    spriteBatch.Draw(m_LOAD_pic05, fullscreen, Color.White * (m_loadAlpha_pic03 / MAX_ALPHA));
                                    spriteBatch.Draw(m_LOAD_pic07, fullscreen, Color.White * (m_loadAlpha_pic02 / MAX_ALPHA));
                                    spriteBatch.Draw(m_LOAD_pic09, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));
                                }
                                else
                                    if (m_loadpicSelection >= 0.3 && m_loadpicSelection < 0.4)
                                    {
                                        spriteBatch.Draw(m_LOAD_pic06, fullscreen, Color.White * (m_loadAlpha_pic10 / MAX_ALPHA));
                                        spriteBatch.Draw(m_LOAD_pic01, fullscreen, Color.White * (m_loadAlpha_pic09 / MAX_ALPHA));
                                        spriteBatch.Draw(m_LOAD_pic07, fullscreen, Color.White * (m_loadAlpha_pic08 / MAX_ALPHA));
                                        spriteBatch.Draw(m_LOAD_pic02, fullscreen, Color.White * (m_loadAlpha_pic07 / MAX_ALPHA));
                                        spriteBatch.Draw(m_LOAD_pic08, fullscreen, Color.White * (m_loadAlpha_pic06 / MAX_ALPHA));
                                        spriteBatch.Draw(m_LOAD_pic03, fullscreen, Color.White * (m_loadAlpha_pic05 / MAX_ALPHA));
                                        spriteBatch.Draw(m_LOAD_pic09, fullscreen, Color.White * (m_loadAlpha_pic04 / MAX_ALPHA));
                                        spriteBatch.Draw(m_LOAD_pic04, fullscreen, Color.White * (m_loadAlpha_pic03 / MAX_ALPHA));
                                        spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic02 / MAX_ALPHA));
                                        spriteBatch.Draw(m_LOAD_pic05, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));
                                    }
                                    else
                                        if (m_loadpicSelection >= 0.4 && m_loadpicSelection < 0.5)
                                        {
                                            spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic10 / MAX_ALPHA));
                                            spriteBatch.Draw(m_LOAD_pic07, fullscreen, Color.White * (m_loadAlpha_pic09 / MAX_ALPHA));
                                            spriteBatch.Draw(m_LOAD_pic04, fullscreen, Color.White * (m_loadAlpha_pic08 / MAX_ALPHA));
                                            spriteBatch.Draw(m_LOAD_pic01, fullscreen, Color.White * (m_loadAlpha_pic07 / MAX_ALPHA));
                                            spriteBatch.Draw(m_LOAD_pic08, fullscreen, Color.White * (m_loadAlpha_pic06 / MAX_ALPHA));
                                            spriteBatch.Draw(m_LOAD_pic05, fullscreen, Color.White * (m_loadAlpha_pic05 / MAX_ALPHA));
                                            spriteBatch.Draw(m_LOAD_pic02, fullscreen, Color.White * (m_loadAlpha_pic04 / MAX_ALPHA));
                                            spriteBatch.Draw(m_LOAD_pic09, fullscreen, Color.White * (m_loadAlpha_pic03 / MAX_ALPHA));
                                            spriteBatch.Draw(m_LOAD_pic06, fullscreen, Color.White * (m_loadAlpha_pic02 / MAX_ALPHA));
                                            spriteBatch.Draw(m_LOAD_pic03, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));
                                        }
                                        else
                                            if (m_loadpicSelection >= 0.5 && m_loadpicSelection < 0.6)
                                            {
                                                spriteBatch.Draw(m_LOAD_pic05, fullscreen, Color.White * (m_loadAlpha_pic10 / MAX_ALPHA));
                                                spriteBatch.Draw(m_LOAD_pic09, fullscreen, Color.White * (m_loadAlpha_pic09 / MAX_ALPHA));
                                                spriteBatch.Draw(m_LOAD_pic07, fullscreen, Color.White * (m_loadAlpha_pic08 / MAX_ALPHA));
                                                spriteBatch.Draw(m_LOAD_pic03, fullscreen, Color.White * (m_loadAlpha_pic07 / MAX_ALPHA));
                                                spriteBatch.Draw(m_LOAD_pic06, fullscreen, Color.White * (m_loadAlpha_pic06 / MAX_ALPHA));
                                                spriteBatch.Draw(m_LOAD_pic02, fullscreen, Color.White * (m_loadAlpha_pic05 / MAX_ALPHA));
                                                spriteBatch.Draw(m_LOAD_pic01, fullscreen, Color.White * (m_loadAlpha_pic04 / MAX_ALPHA));
                                                spriteBatch.Draw(m_LOAD_pic04, fullscreen, Color.White * (m_loadAlpha_pic03 / MAX_ALPHA));
                                                spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic02 / MAX_ALPHA));
                                                spriteBatch.Draw(m_LOAD_pic08, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));
                                            }
                                            else
                                                if (m_loadpicSelection >= 0.6 && m_loadpicSelection < 0.7)
                                                {
                                                    spriteBatch.Draw(m_LOAD_pic08, fullscreen, Color.White * (m_loadAlpha_pic10 / MAX_ALPHA));
                                                    spriteBatch.Draw(m_LOAD_pic07, fullscreen, Color.White * (m_loadAlpha_pic09 / MAX_ALPHA));
                                                    spriteBatch.Draw(m_LOAD_pic09, fullscreen, Color.White * (m_loadAlpha_pic08 / MAX_ALPHA));
                                                    spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic07 / MAX_ALPHA));
                                                    spriteBatch.Draw(m_LOAD_pic04, fullscreen, Color.White * (m_loadAlpha_pic06 / MAX_ALPHA));
                                                    spriteBatch.Draw(m_LOAD_pic03, fullscreen, Color.White * (m_loadAlpha_pic05 / MAX_ALPHA));
                                                    spriteBatch.Draw(m_LOAD_pic05, fullscreen, Color.White * (m_loadAlpha_pic04 / MAX_ALPHA));
                                                    spriteBatch.Draw(m_LOAD_pic06, fullscreen, Color.White * (m_loadAlpha_pic03 / MAX_ALPHA));
                                                    spriteBatch.Draw(m_LOAD_pic02, fullscreen, Color.White * (m_loadAlpha_pic02 / MAX_ALPHA));
                                                    spriteBatch.Draw(m_LOAD_pic01, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));
                                                }
                                                else
                                                    if (m_loadpicSelection >= 0.7 && m_loadpicSelection < 0.8)
                                                    {
                                                        spriteBatch.Draw(m_LOAD_pic02, fullscreen, Color.White * (m_loadAlpha_pic10 / MAX_ALPHA));
                                                        spriteBatch.Draw(m_LOAD_pic04, fullscreen, Color.White * (m_loadAlpha_pic09 / MAX_ALPHA));
                                                        spriteBatch.Draw(m_LOAD_pic06, fullscreen, Color.White * (m_loadAlpha_pic08 / MAX_ALPHA));
                                                        spriteBatch.Draw(m_LOAD_pic08, fullscreen, Color.White * (m_loadAlpha_pic07 / MAX_ALPHA));
                                                        spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic06 / MAX_ALPHA));
                                                        spriteBatch.Draw(m_LOAD_pic09, fullscreen, Color.White * (m_loadAlpha_pic05 / MAX_ALPHA));
                                                        spriteBatch.Draw(m_LOAD_pic07, fullscreen, Color.White * (m_loadAlpha_pic04 / MAX_ALPHA));
                                                        spriteBatch.Draw(m_LOAD_pic05, fullscreen, Color.White * (m_loadAlpha_pic03 / MAX_ALPHA));
                                                        spriteBatch.Draw(m_LOAD_pic03, fullscreen, Color.White * (m_loadAlpha_pic02 / MAX_ALPHA));
                                                        spriteBatch.Draw(m_LOAD_pic01, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));
                                                    }
                                                    else
                                                        if (m_loadpicSelection >= 0.8 && m_loadpicSelection < 0.9)
                                                        {
                                                            spriteBatch.Draw(m_LOAD_pic09, fullscreen, Color.White * (m_loadAlpha_pic10 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic07, fullscreen, Color.White * (m_loadAlpha_pic09 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic05, fullscreen, Color.White * (m_loadAlpha_pic08 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic03, fullscreen, Color.White * (m_loadAlpha_pic07 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic01, fullscreen, Color.White * (m_loadAlpha_pic06 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic02, fullscreen, Color.White * (m_loadAlpha_pic05 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic04, fullscreen, Color.White * (m_loadAlpha_pic04 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic06, fullscreen, Color.White * (m_loadAlpha_pic03 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic08, fullscreen, Color.White * (m_loadAlpha_pic02 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));
                                                        }
                                                        else
                                                        {
                                                            spriteBatch.Draw(m_LOAD_pic03, fullscreen, Color.White * (m_loadAlpha_pic10 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic05, fullscreen, Color.White * (m_loadAlpha_pic09 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic09, fullscreen, Color.White * (m_loadAlpha_pic08 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic02, fullscreen, Color.White * (m_loadAlpha_pic07 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic08, fullscreen, Color.White * (m_loadAlpha_pic06 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic01, fullscreen, Color.White * (m_loadAlpha_pic05 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic04, fullscreen, Color.White * (m_loadAlpha_pic04 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic07, fullscreen, Color.White * (m_loadAlpha_pic03 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic10, fullscreen, Color.White * (m_loadAlpha_pic02 / MAX_ALPHA));
                                                            spriteBatch.Draw(m_LOAD_pic06, fullscreen, Color.White * (m_loadAlpha_pic01 / MAX_ALPHA));
                                                        }

                        // The dot base and dots are drawn after the pictures, so they sit above
                        // the slideshow, and the tip image is drawn on top of everything.
                        spriteBatch.Draw(m_LOAD_default0, fullscreen, Color.White);
                        spriteBatch.Draw(m_LOAD_default1, fullscreen, Color.White * (m_loadAlpha_dot01 / MAX_ALPHA));
                        spriteBatch.Draw(m_LOAD_default2, fullscreen, Color.White * (m_loadAlpha_dot02 / MAX_ALPHA));
                        spriteBatch.Draw(m_LOAD_default3, fullscreen, Color.White * (m_loadAlpha_dot03 / MAX_ALPHA));
                        spriteBatch.Draw(m_LOAD_default4, fullscreen, Color.White * (m_loadAlpha_dot04 / MAX_ALPHA));
                        spriteBatch.Draw(m_LOAD_default5, fullscreen, Color.White * (m_loadAlpha_dot05 / MAX_ALPHA));

                        // The tip ranges mirror the picture ranges. Since NextDouble never reaches
                        // 1, the last test, which includes 1.0, covers [0.9, 1). A value outside
                        // [0, 1] would draw no tip.
                        if (m_adviceActive >= 0.0 && m_adviceActive < 0.1)
                            spriteBatch.Draw(m_LOAD_advice01, fullscreen, Color.White);
                        else
                            if (m_adviceActive >= 0.1 && m_adviceActive < 0.2)
                                spriteBatch.Draw(m_LOAD_advice02, fullscreen, Color.White);
                            else
                                if (m_adviceActive >= 0.2 && m_adviceActive < 0.3)
                                    spriteBatch.Draw(m_LOAD_advice03, fullscreen, Color.White);
                                else
                                    if (m_adviceActive >= 0.3 && m_adviceActive < 0.4)
                                        spriteBatch.Draw(m_LOAD_advice04, fullscreen, Color.White);
                                    else
                                        if (m_adviceActive >= 0.4 && m_adviceActive < 0.5)
                                            spriteBatch.Draw(m_LOAD_advice05, fullscreen, Color.White);
                                        else
                                            if (m_adviceActive >= 0.5 && m_adviceActive < 0.6)
                                                spriteBatch.Draw(m_LOAD_advice06, fullscreen, Color.White);
                                            else
                                                if (m_adviceActive >= 0.6 && m_adviceActive < 0.7)
                                                    spriteBatch.Draw(m_LOAD_advice07, fullscreen, Color.White);
                                                else
                                                    if (m_adviceActive >= 0.7 && m_adviceActive < 0.8)
                                                        spriteBatch.Draw(m_LOAD_advice08, fullscreen, Color.White);
                                                    else
                                                        if (m_adviceActive >= 0.8 && m_adviceActive < 0.9)
                                                            spriteBatch.Draw(m_LOAD_advice09, fullscreen, Color.White);
                                                        else
                                                            if (m_adviceActive >= 0.9 && m_adviceActive <= 1.0)
                                                                spriteBatch.Draw(m_LOAD_advice10, fullscreen, Color.White);

                        // Ending the batch submits the whole loading screen in call order, so the
                        // stacking above is the stacking on screen.
                        spriteBatch.End();
                    }
                }

            }

            // The HUD tests only m_IsLoading, not m_AllGraphicsLoaded, so it can draw over the
            // black or loading branch when loading has ended but graphics are still missing. It is
            // hidden on the map, during credits and while any menu screen is active.
            if (m_ShowHUD && !m_IsLoading)
            {
                //Glowing HUD conditions
                if (!IsMapActive && !m_playCredits && MenuScreen.ActiveMenuCount == 0)
                    DrawGlowingHud();
            }


            // base.Draw has the framework draw its drawable game components. The glowing HUD goes
            // before it and DrawHud after, so component drawing lands between the two HUD layers.
            base.Draw(gameTime);

            // These are the same conditions as the glowing pass, so DrawHud appears on exactly the
            // frames the glow does, drawn on top of the components.
            if (m_ShowHUD && !m_IsLoading)
            {
                //HUD conditions
                if (!IsMapActive && !m_playCredits && MenuScreen.ActiveMenuCount == 0)
                    DrawHud();
            }
        }
    }
}
