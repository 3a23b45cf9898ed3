/*
 * Draws the in-game heads-up display inside one SpriteBatch Begin/End pair: the time, the coin
 * score, the level number, lives, keys, a sanity portrait, a health bar, the trap selector with
 * item counts, money, and one centered status overlay. Drawing it also changes game state: a score
 * above 99 becomes an extra life, ExtraLives drain into livesIndex, newly owned items are marked
 * discovered with a five-second popup timer, and a selection sound plays when the chosen trap
 * changes. Every position is a base coordinate multiplied by m_posAdjustX or m_posAdjustY and
 * added to the title-safe top-left corner, and every sprite is scaled by m_scaleAdjust. Because
 * Begin() uses the default deferred sort, later draws land on top of earlier ones, so the order of
 * the blocks below sets the layering.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace SirBobsAdventure
{
	public partial class PlatformerGame : Microsoft.Xna.Framework.Game
	{
		
		/// <summary>
		/// Called once per drawn frame. Any state it changes (score, lives, discovery flags,
		/// timers, m_previousItemSel, m_trapSelPostion) carries over to the next call, so the order
		/// of the steps inside matters.
		/// </summary>
		private void DrawHud()
		{
			// Begin with default settings batches every draw until End at the bottom in submission
			// order. Any spriteBatch.Draw or DrawShadowedString placed after End would throw,
			// because SpriteBatch rejects draws outside a Begin/End pair.
			spriteBatch.Begin();
			// Anchoring to the title-safe rectangle, not the raw viewport, keeps the HUD inside
			// the part of the screen that is reliably visible.
			Rectangle titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;
			// All HUD offsets below are added to this corner. A base offset of (135, 10) with both
			// adjust factors at 1 lands 135 pixels right of and 10 pixels below it.
			Vector2 hudLocation = new Vector2(titleSafeArea.X, titleSafeArea.Y);
						
			
			// Used only at the end to center the status overlay. For a 1280x720 safe area starting
			// at (0,0) it is (640, 360).
			Vector2 center = new Vector2(
				titleSafeArea.X + titleSafeArea.Width / 2.0f,
				titleSafeArea.Y + titleSafeArea.Height / 2.0f);
			
			/************ Time remaining ************/ 
			string timeString = "Time: " + level.TimeRemaining.Minutes.ToString("00") + ":" + level.TimeRemaining.Seconds.ToString("00");
			// Under WarningTime the clock blinks. Whole seconds that are even draw yellow and odd
			// ones red: 25.7 s left truncates to 25, so red, while 24.3 s truncates to 24, so
			// yellow. Above the warning, or once the exit is reached, it stays yellow.
			Color timeColor;
			if (level.TimeRemaining > WarningTime ||
				level.ReachedExit ||
				(int)level.TimeRemaining.TotalSeconds % 2 == 0)
			{
				timeColor = Color.Yellow;
			}
			else
			{
				timeColor = Color.Red;
			}
			// Level indices of 90 and above hide the clock. The level number at 65 and the story
			// overlays further down use the same bound.
			if (levelIndex < 90)
			DrawShadowedString(hudFont, timeString, hudLocation + new Vector2(135f*m_posAdjustX, 10f*m_posAdjustY), timeColor);
			
			
			// The coin counter rolls over here. Once Score passes 99 it is set back to 0, not
			// reduced by 100, and one life is added with a sound. A score of 103 therefore shows 0
			// afterwards, not 3.
			if (level.Score > 99)
			{
				level.Score = 0;
				// livesIndex is the count drawn next to the lives icon. The status overlay checks
				// at the end also test it, so changing it here affects the message chosen in the
				// same call.
				livesIndex = livesIndex + 1;
				freelifeSound.Play();
			}
			
			// Moves one extra life a frame into livesIndex until ExtraLives reaches zero.
			if (level.Player.ExtraLives > 0)
			{
				// Only one life moves per call. With ExtraLives at 3, the lives display climbs by
				// one on each of the next three frames, and ExtraLives is 0 after the third.
				livesIndex = livesIndex + 1;
				level.Player.ExtraLives = level.Player.ExtraLives - 1;
			}
			
			/************ Draw Coins Icon ************/ 
			spriteBatch.Draw(hudcoinsTexture, hudLocation + new Vector2(335f*m_posAdjustX, 10f*m_posAdjustY), null, Color.Yellow, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			// Shows the same Score that the rollover above may have just reset, so the number
			// stays between 0 and 99 after that check.
			DrawShadowedString(hudFont, " x " + level.Score.ToString(), hudLocation + new Vector2(365f*m_posAdjustX, 10f*m_posAdjustY), Color.Yellow);
			
			// levelIndex is zero-based, so the label adds one: index 0 is shown as "Level: 1".
			if (levelIndex < 90)
			DrawShadowedString(hudFont, "Level: " + (levelIndex + 1), hudLocation + new Vector2(535f*m_posAdjustX, 10f*m_posAdjustY), Color.Yellow);
			
			/************ Draw Lives Icon ************/
			spriteBatch.Draw(hudlivesTexture, hudLocation + new Vector2(735f*m_posAdjustX, 10f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			// Draws the value of livesIndex as it is after this call's score rollover and
			// ExtraLives transfer.
			DrawShadowedString(hudFont, " x " + livesIndex, hudLocation + new Vector2(775f*m_posAdjustX, 10f*m_posAdjustY), Color.Yellow);

			/************ Draw Keys Icon ************/
			spriteBatch.Draw(hudkeysTexture, hudLocation + new Vector2(935f*m_posAdjustX, 10f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			// Key count from the player, drawn next to the keys icon at base x 980.
			DrawShadowedString(hudFont, " x " + level.Player.CollectedKeys, hudLocation + new Vector2(980f*m_posAdjustX, 10f*m_posAdjustY), Color.Yellow);
			
			/************ Draw Sanity phase icons ************/
			DrawShadowedString(hudFont, "Sanity", hudLocation + new Vector2(1035f*m_posAdjustX, 65f*m_posAdjustY), Color.Yellow);
			
			// Only sanity levels 1, 2 and 3 have a portrait. Any other value leaves the space
			// under the "Sanity" label empty.
			if(level.SanityLevel == 1)
			spriteBatch.Draw(bobphase1Texture, hudLocation + new Vector2(1025f*m_posAdjustX, 85f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			
			else if(level.SanityLevel == 2)
			spriteBatch.Draw(bobphase2Texture, hudLocation + new Vector2(1025f*m_posAdjustX, 85f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			
			else if(level.SanityLevel == 3)
			spriteBatch.Draw(bobphase3Texture, hudLocation + new Vector2(1025f*m_posAdjustX, 85f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			
			/************ Draw Health bar ************/
		
			
			DrawShadowedString(hudFont, "HP", hudLocation + new Vector2(75f*m_posAdjustX, 65f*m_posAdjustY), Color.Yellow);
			//Player HP = 3
			if(level.Player.MaxHealth == 3)
			{
				// PlayerHealthIncrease follows MaxHealth minus three across the four handled
				// sizes: 3 gives 0, 4 gives 1, 5 gives 2, 6 gives 3. A MaxHealth outside 3 to 6
				// leaves it unchanged and draws no bar at all.
				PlayerHealthIncrease = 0;
				
				// Each bar texture is picked by the pair (MaxHealth, Health). With MaxHealth 3 and
				// Health 2 the healthbar32 texture is drawn. A Health outside 0 to MaxHealth
				// matches no branch and draws nothing.
				if(level.Player.Health == 0)
				spriteBatch.Draw(healthbar30Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			
				else if(level.Player.Health == 1)
				spriteBatch.Draw(healthbar31Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			
				else if(level.Player.Health == 2)
				spriteBatch.Draw(healthbar32Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
				
				else if(level.Player.Health == 3)
				spriteBatch.Draw(healthbar33Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			}
			//Player Hp = 4
			else if(level.Player.MaxHealth == 4)
			{
				// Same layout as the three-point bar at the same position (40, 95), with one more
				// state: Health 0 to 4 maps to healthbar40 through healthbar44.
				PlayerHealthIncrease = 1;
				
				if(level.Player.Health == 0)
				spriteBatch.Draw(healthbar40Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			
				else if(level.Player.Health == 1)
				spriteBatch.Draw(healthbar41Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
				
				else if(level.Player.Health == 2)
				spriteBatch.Draw(healthbar42Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
				
				else if(level.Player.Health == 3)
				spriteBatch.Draw(healthbar43Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				
				else if(level.Player.Health == 4)
				spriteBatch.Draw(healthbar44Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			}
			//Player HP = 5
			else if(level.Player.MaxHealth == 5)
			{
				// Five-point bar. Health 0 to 5 maps to healthbar50 through healthbar55, all drawn
				// at the same spot.
				PlayerHealthIncrease = 2;
				
				if(level.Player.Health == 0)
				spriteBatch.Draw(healthbar50Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			
				else if(level.Player.Health == 1)
				spriteBatch.Draw(healthbar51Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
				
				else if(level.Player.Health == 2)
				spriteBatch.Draw(healthbar52Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
				
				else if(level.Player.Health == 3)
				spriteBatch.Draw(healthbar53Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				
				else if(level.Player.Health == 4)
				spriteBatch.Draw(healthbar54Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
				
				else if(level.Player.Health == 5)
				spriteBatch.Draw(healthbar55Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			}
			//Player Max Hp = 6
			else if(level.Player.MaxHealth == 6)
			{
				// Six-point bar. Health 0 to 6 maps to healthbar60 through healthbar66. This is
				// the largest size handled.
				PlayerHealthIncrease = 3;
				
				if(level.Player.Health == 0)
				spriteBatch.Draw(healthbar60Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			
				else if(level.Player.Health == 1)
				spriteBatch.Draw(healthbar61Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
				
				else if(level.Player.Health == 2)
				spriteBatch.Draw(healthbar62Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
				
				else if(level.Player.Health == 3)
				spriteBatch.Draw(healthbar63Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				
				else if(level.Player.Health == 4)
				spriteBatch.Draw(healthbar64Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
				
				else if(level.Player.Health == 5)
				spriteBatch.Draw(healthbar65Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				
				else if(level.Player.Health == 6)
				spriteBatch.Draw(healthbar66Texture, hudLocation + new Vector2(40f*m_posAdjustX, 95f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			}
						
			
			
			/************ Draw Trap select icon and play sfx************/
			if(level.Trap != null)
			{	
				// Each branch below does three things for the trap the level currently selects. It
				// draws that trap's info popup when the trap is discovered and m_displayTrapInfo
				// is set. It plays the select sound once on change. It moves the selector marker
				// to that trap's slot. If Trap is null or no branch matches, m_trapSelPostion
				// keeps last frame's value.
				if(level.Trap.SelectTrap == BRAINRECHARGE)
				{
					// The popup sits at base (300, 150), the same spot as the timed discovery
					// popups drawn near the end. It is drawn before the bottom bar and icons, so
					// anything they cover hides it.
					if(m_brainrechargeDiscovered && m_displayTrapInfo)
					spriteBatch.Draw(m_discoveredbrainrechargeTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
					
					// Comparing against m_previousItemSel and then storing the new choice makes
					// the sound fire only on the first frame of a new selection, not on every
					// frame the selection is held.
					if(m_previousItemSel != BRAINRECHARGE)
					m_trapSelectSound.Play();
					m_previousItemSel = BRAINRECHARGE;
					
					// The marker position is kept without hudLocation, which is added when it is
					// drawn after the icons. Its y of 645 sits just above the icon row at 656.
					m_trapSelPostion = new Vector2(10f*m_posAdjustX, 645f*m_posAdjustY);

				}
				else if(level.Trap.SelectTrap == PHASESHIFT)
				{
					// Same popup rule as brain recharge, gated by m_phaseshiftDiscovered and
					// m_displayTrapInfo.
					if(m_phaseshiftDiscovered && m_displayTrapInfo)
					spriteBatch.Draw(m_discoveredphaseshiftTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
					
					if(m_previousItemSel != PHASESHIFT)
					m_trapSelectSound.Play();
					m_previousItemSel = PHASESHIFT;
					
					// Slots are spaced 110 base units apart: 10, 120, 230, 340, 450, 560, 670,
					// 780, 890, 1000. That order matches the icon x positions drawn below.
					m_trapSelPostion = new Vector2(120f*m_posAdjustX, 645f*m_posAdjustY);
				}
				else if(level.Trap.SelectTrap == FAN)
				{
					if(m_fanDiscovered && m_displayTrapInfo)
					spriteBatch.Draw(m_discoveredfanTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
					
					if(m_previousItemSel != FAN)
					m_trapSelectSound.Play();
					m_previousItemSel = FAN;
					
					// Fan slot, the third position at 230.
					m_trapSelPostion = new Vector2(230f*m_posAdjustX, 645f*m_posAdjustY);
				}
				else if(level.Trap.SelectTrap == FLASHLIGHT)
				{
					if(m_flashlightDiscovered && m_displayTrapInfo)
					spriteBatch.Draw(m_discoveredflashlightTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

					
					if(m_previousItemSel != FLASHLIGHT)
					m_trapSelectSound.Play();
					m_previousItemSel = FLASHLIGHT;

					
					// Flashlight slot at 340, matching its icon position further down.
					m_trapSelPostion = new Vector2(340f*m_posAdjustX, 645f*m_posAdjustY);
				}
				else if(level.Trap.SelectTrap == HOVERBOARD)
				{
					if(m_hoverboardDiscovered && m_displayTrapInfo)
					spriteBatch.Draw(m_discoveredhoverboardTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

					
					if(m_previousItemSel != HOVERBOARD)
					m_trapSelectSound.Play();
					m_previousItemSel = HOVERBOARD;

					// Hoverboard slot at 450.
					m_trapSelPostion = new Vector2(450f*m_posAdjustX, 645f*m_posAdjustY);
				}
				
				else if(level.Trap.SelectTrap == CLOUD)
				{
					if(m_cloudDiscovered && m_displayTrapInfo)
					spriteBatch.Draw(m_discoveredcloudTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

					
					if(m_previousItemSel != CLOUD)
					m_trapSelectSound.Play();
					m_previousItemSel = CLOUD;

					// Cloud slot at 560.
					m_trapSelPostion = new Vector2(560f*m_posAdjustX, 645f*m_posAdjustY);
				}
				
				else if(level.Trap.SelectTrap == UMBRELLA)
				{
					if(m_umbrellaDiscovered && m_displayTrapInfo)
					spriteBatch.Draw(m_discoveredumbrellaTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

					
					if(m_previousItemSel != UMBRELLA)
					m_trapSelectSound.Play();
					m_previousItemSel = UMBRELLA;
					
					// Umbrella slot at 670.
					m_trapSelPostion = new Vector2(670f*m_posAdjustX, 645f*m_posAdjustY);
				}
				
				else if(level.Trap.SelectTrap == STOP)
				{
					if(m_stopDiscovered && m_displayTrapInfo)
					spriteBatch.Draw(m_discoveredstopTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

					
					if(m_previousItemSel != STOP)
					m_trapSelectSound.Play();
					m_previousItemSel = STOP;
					
					// Stop slot at 780.
					m_trapSelPostion = new Vector2(780f*m_posAdjustX, 645f*m_posAdjustY);
				}
				
				else if(level.Trap.SelectTrap == LADDER)
				{
					if(m_ladderDiscovered && m_displayTrapInfo)
					spriteBatch.Draw(m_discoveredladderTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

					
					if(m_previousItemSel != LADDER)
					m_trapSelectSound.Play();
					m_previousItemSel = LADDER;
					
					// Ladder slot at 890.
					m_trapSelPostion = new Vector2(890f*m_posAdjustX, 645f*m_posAdjustY);
				}
				
				else if(level.Trap.SelectTrap == BOMB)
				{
					if(m_bombDiscovered && m_displayTrapInfo)
					spriteBatch.Draw(m_discoveredbombTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

					
					if(m_previousItemSel != BOMB)
					m_trapSelectSound.Play();
					m_previousItemSel = BOMB;
					
					// Bomb is the last slot at 1000. After this block m_trapSelPostion holds
					// whichever slot matched.
					m_trapSelPostion = new Vector2(1000f*m_posAdjustX, 645f*m_posAdjustY);
				}
			}
			
			// Draw Hud bottom bar above trap icons
			spriteBatch.Draw(hudBGbottom, hudLocation + new Vector2(0f*m_posAdjustX, 650f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
						

			/************ Brain Recharge************/
			
			if(!m_brainrechargeDiscovered && level.Player.BrainrechargeAmmo > 0)
			{
				// The first frame this item has ammo, the flag is set and a five-second popup
				// timer starts. Because of the else-if, the icon itself first appears on the
				// following frame. This method only sets the timer and never lowers it.
				m_discoveredBrainrechargeTimer = TimeSpan.FromSeconds(5);
				m_brainrechargeDiscovered = true;
			}
			
			else if(m_brainrechargeDiscovered)
			{
				// A full icon when at least one charge is held and an empty one otherwise, both at
				// the slot's x with y 656, just below the selector marker.
				if(level.Player.BrainrechargeAmmo >= 1)
					spriteBatch.Draw(hudBrainrechargeFull, hudLocation + new Vector2(10f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else if(level.Player.BrainrechargeAmmo < 1)
					spriteBatch.Draw(hudBrainrechargeEmpty, hudLocation + new Vector2(10f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

				// Brain recharge has no in-use state here, so its count is always drawn, in red,
				// 40 base units right of the icon.
				DrawShadowedString(hudFont, " x " + level.Player.BrainrechargeAmmo, hudLocation + new Vector2(50f*m_posAdjustX, 675f*m_posAdjustY), Color.Red);
			}
			
			/************ Phaseshift************/
			if(!m_phaseshiftDiscovered && level.Player.PhaseshiftAmmo > 0)
			{
				// Same discovery step as brain recharge. From now on the phaseshift icon stays
				// visible even when its ammo later drops to zero.
				m_discoveredPhaseshiftTimer = TimeSpan.FromSeconds(5);
				m_phaseshiftDiscovered = true;
			}
			else if(m_phaseshiftDiscovered)
			{
				// The full or empty icon for phaseshift at slot x 120.
				if(level.Player.PhaseshiftAmmo >= 1)

					spriteBatch.Draw(hudPhaseshiftFull, hudLocation + new Vector2(120f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	


				else if(level.Player.PhaseshiftAmmo < 1)
					spriteBatch.Draw(hudPhaseshiftEmpty, hudLocation + new Vector2(120f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

				// While the item is active, the in-use overlay covers the icon and the ammo count
				// is not drawn. The count returns once IsPhaseshiftInUse is false.
				if(level.IsPhaseshiftInUse)
					spriteBatch.Draw(hudItemInUse, hudLocation + new Vector2(120f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else
					DrawShadowedString(hudFont, " x " + level.Player.PhaseshiftAmmo, hudLocation + new Vector2(160f*m_posAdjustX, 675f*m_posAdjustY), Color.Red);
				
			}
			
			/************ Fan************/
			if(!m_fanDiscovered && level.Player.FanAmmo > 0)
			{
				// First fan pickup: the flag is set and the five-second popup timer starts.
				m_discoveredFanTimer = TimeSpan.FromSeconds(5);
				m_fanDiscovered = true;
			}
			else if(m_fanDiscovered)
			{
				// Fan icon at slot x 230, full when FanAmmo is at least 1.
				if(level.Player.FanAmmo >= 1)
					spriteBatch.Draw(hudFanFull, hudLocation + new Vector2(230f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				
				else if(level.Player.FanAmmo < 1)
					spriteBatch.Draw(hudFanEmpty, hudLocation + new Vector2(230f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			
				// The in-use overlay and the count are mutually exclusive. The count goes at x
				// 270, which is the slot x plus 40.
				if(level.IsFanInUse)
					spriteBatch.Draw(hudItemInUse, hudLocation + new Vector2(230f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);		
				else
					DrawShadowedString(hudFont, " x " + level.Player.FanAmmo, hudLocation + new Vector2(270f*m_posAdjustX, 675f*m_posAdjustY), Color.Red);
			}
			
			/************ Flashlight************/
			if(!m_flashlightDiscovered && level.Player.FlashlightAmmo > 0)
			{
				// First flashlight pickup: the flag is set and the five-second popup timer starts.
				m_discoveredFlashlightTimer = TimeSpan.FromSeconds(5);
				m_flashlightDiscovered = true;
			}
			else if(m_flashlightDiscovered)
			{
				// Flashlight icon at slot x 340.
				if(level.Player.FlashlightAmmo >= 1)
					spriteBatch.Draw(hudFlashlightFull, hudLocation + new Vector2(340f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else if(level.Player.FlashlightAmmo < 1)
					spriteBatch.Draw(hudFlashlightEmpty, hudLocation + new Vector2(340f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			
				// Either the in-use overlay or the red count at x 380 is drawn, never both.
				if(level.IsFlashlightInUse)
					spriteBatch.Draw(hudItemInUse, hudLocation + new Vector2(340f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else
					DrawShadowedString(hudFont, " x " + level.Player.FlashlightAmmo, hudLocation + new Vector2(380f*m_posAdjustX, 675f*m_posAdjustY), Color.Red);
				
			}
			
			/************ Hoverboard************/
			if(!m_hoverboardDiscovered && level.Player.HoverboardAmmo > 0)
			{
				// First hoverboard pickup: the flag is set and the five-second popup timer starts.
				m_discoveredHoverboardTimer = TimeSpan.FromSeconds(5);
				m_hoverboardDiscovered = true;
			}
			else if(m_hoverboardDiscovered)
			{
				// Hoverboard icon at slot x 450.
				if(level.Player.HoverboardAmmo >= 1)
					spriteBatch.Draw(hudHoverboardFull, hudLocation + new Vector2(450f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else if(level.Player.HoverboardAmmo < 1)	
					spriteBatch.Draw(hudHoverboardEmpty, hudLocation + new Vector2(450f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			
				// The in-use overlay or the count at x 490.
				if(level.IsHoverboardInUse)
					spriteBatch.Draw(hudItemInUse, hudLocation + new Vector2(450f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else
					DrawShadowedString(hudFont, " x " + level.Player.HoverboardAmmo, hudLocation + new Vector2(490f*m_posAdjustX, 675f*m_posAdjustY), Color.Red);
				
			}
			
			/************ Cloud************/
			if(!m_cloudDiscovered && level.Player.CloudAmmo > 0)
			{
				// First cloud pickup: the flag is set and the five-second popup timer starts.
				m_discoveredCloudTimer = TimeSpan.FromSeconds(5);
				m_cloudDiscovered = true;
			}
			else if(m_cloudDiscovered)
			{
				// Cloud icon at slot x 560.
				if(level.Player.CloudAmmo >= 1)
					spriteBatch.Draw(hudCloudFull, hudLocation + new Vector2(560f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else if(level.Player.CloudAmmo < 1)	
					spriteBatch.Draw(hudCloudEmpty, hudLocation + new Vector2(560f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			
				// The in-use overlay or the count at x 600.
				if(level.IsCloudInUse)
					spriteBatch.Draw(hudItemInUse, hudLocation + new Vector2(560f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else
					DrawShadowedString(hudFont, " x " + level.Player.CloudAmmo, hudLocation + new Vector2(600f*m_posAdjustX, 675f*m_posAdjustY), Color.Red);
								
			}
			
			/************ Umbrella************/
			if(!m_umbrellaDiscovered && level.Player.UmbrellaAmmo > 0)
			{
				// First umbrella pickup: the flag is set and the five-second popup timer starts.
				m_discoveredUmbrellaTimer = TimeSpan.FromSeconds(5);
				m_umbrellaDiscovered = true;
			}
			else if(m_umbrellaDiscovered)
			{
				// Umbrella icon at slot x 670.
				if(level.Player.UmbrellaAmmo >= 1)
					spriteBatch.Draw(hudUmbrellaFull, hudLocation + new Vector2(670f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else if(level.Player.UmbrellaAmmo < 1)	
					spriteBatch.Draw(hudUmbrellaEmpty, hudLocation + new Vector2(670f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			
				// The in-use overlay or the count at x 710.
				if(level.IsUmbrellaInUse)
					spriteBatch.Draw(hudItemInUse, hudLocation + new Vector2(670f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else
					DrawShadowedString(hudFont, " x " + level.Player.UmbrellaAmmo, hudLocation + new Vector2(710f*m_posAdjustX, 675f*m_posAdjustY), Color.Red);
											
			}
			
			/************ Stop************/
			if(!m_stopDiscovered && level.Player.StopAmmo > 0)
			{
				// First stop pickup: the flag is set and the five-second popup timer starts.
				m_discoveredStopTimer = TimeSpan.FromSeconds(5);
				m_stopDiscovered = true;
			}
			else if(m_stopDiscovered)
			{
				
				// Stop icon at slot x 780.
				if(level.Player.StopAmmo >= 1)
					spriteBatch.Draw(hudStopFull, hudLocation + new Vector2(780f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else if(level.Player.StopAmmo < 1)	
					spriteBatch.Draw(hudStopEmpty, hudLocation + new Vector2(780f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			
				// The in-use overlay or the count at x 820.
				if(level.IsStopInUse)
					spriteBatch.Draw(hudItemInUse, hudLocation + new Vector2(780f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else
					DrawShadowedString(hudFont, " x " + level.Player.StopAmmo, hudLocation + new Vector2(820f*m_posAdjustX, 675f*m_posAdjustY), Color.Red);
												
			}
			
			/************ Ladder************/
			if(!m_ladderDiscovered && level.Player.LadderAmmo > 0)
			{
				// First ladder pickup: the flag is set and the five-second popup timer starts.
				m_discoveredLadderTimer = TimeSpan.FromSeconds(5);
				m_ladderDiscovered = true;
			}
			else if(m_ladderDiscovered)
			{
				// Ladder icon at slot x 890.
				if(level.Player.LadderAmmo >= 1)
					spriteBatch.Draw(hudLadderFull, hudLocation + new Vector2(890f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else if(level.Player.LadderAmmo < 1)	
					spriteBatch.Draw(hudLadderEmpty, hudLocation + new Vector2(890f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			
				// The in-use overlay or the count at x 930.
				if(level.IsLadderInUse)
					spriteBatch.Draw(hudItemInUse, hudLocation + new Vector2(890f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else
					DrawShadowedString(hudFont, " x " + level.Player.LadderAmmo, hudLocation + new Vector2(930f*m_posAdjustX, 675f*m_posAdjustY), Color.Red);
				
			}
			
			/************ Bomb ************/
			if(!m_bombDiscovered && level.Player.BombAmmo > 0)
			{
				// First bomb pickup: the flag is set and the five-second popup timer starts.
				m_discoveredBombTimer = TimeSpan.FromSeconds(5);
				m_bombDiscovered = true;
			}
			
			else if(m_bombDiscovered)
			{
				// Bomb icon at the last slot, x 1000.
				if(level.Player.BombAmmo >= 1)
					spriteBatch.Draw(hudBombFull, hudLocation + new Vector2(1000f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else if(m_bombDiscovered && level.Player.BombAmmo < 1)
					spriteBatch.Draw(hudBombEmpty, hudLocation + new Vector2(1000f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			
				// The in-use overlay or the count at x 1040.
				if(level.IsBombInUse)
					spriteBatch.Draw(hudItemInUse, hudLocation + new Vector2(1000f*m_posAdjustX, 656f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				else
					DrawShadowedString(hudFont, " x " + level.Player.BombAmmo, hudLocation + new Vector2(1040f*m_posAdjustX, 675f*m_posAdjustY), Color.Red);
				
			}
			
			// 'hack-ish' drawing of all traps to avoid being overwritten by hud
			
			if(m_discoveredBrainrechargeTimer > TimeSpan.Zero)
			spriteBatch.Draw(m_discoveredbrainrechargeTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			
			// These timed popups are drawn after the bottom bar and item icons, so they appear
			// over them. Any timer above zero draws its popup at the shared spot (300, 150). If
			// two items are discovered in the same frame, both are drawn and the later one in this
			// list covers the earlier.
			if(m_discoveredPhaseshiftTimer > TimeSpan.Zero)
			spriteBatch.Draw(m_discoveredphaseshiftTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				
			// The fan popup stays drawn for as long as its timer, set to five seconds on
			// discovery, is still positive.
			if(m_discoveredFanTimer > TimeSpan.Zero)
			spriteBatch.Draw(m_discoveredfanTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				
			// The flashlight popup uses the same timed rule.
			if(m_discoveredFlashlightTimer > TimeSpan.Zero)
			spriteBatch.Draw(m_discoveredflashlightTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
				
			// The hoverboard popup uses the same timed rule.
			if(m_discoveredHoverboardTimer > TimeSpan.Zero)
			spriteBatch.Draw(m_discoveredhoverboardTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

			// The cloud popup uses the same timed rule.
			if(m_discoveredCloudTimer > TimeSpan.Zero)
			spriteBatch.Draw(m_discoveredcloudTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

			// The umbrella popup uses the same timed rule.
			if(m_discoveredUmbrellaTimer > TimeSpan.Zero)
			spriteBatch.Draw(m_discoveredumbrellaTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

			// The stop popup uses the same timed rule.
			if(m_discoveredStopTimer > TimeSpan.Zero)
			spriteBatch.Draw(m_discoveredstopTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

			// The ladder popup uses the same timed rule.
			if(m_discoveredLadderTimer > TimeSpan.Zero)
			spriteBatch.Draw(m_discoveredladderTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

			// The bomb popup is last in the list, so it ends up on top of any other popup active
			// at the same time.
			if(m_discoveredBombTimer > TimeSpan.Zero)
			spriteBatch.Draw(m_discoveredbombTexture, hudLocation + new Vector2(300f*m_posAdjustX, 150f*m_posAdjustY), null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	

			
			// Draw Trap Select yellow dots
			spriteBatch.Draw(trapSelectTexture, hudLocation + m_trapSelPostion, null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);	
			
			// Money is drawn at the far right of the bottom bar at base (1175, 675). No icon is
			// drawn for it in this method.
			DrawShadowedString(hudFont, " x " + level.Money, hudLocation + new Vector2(1175f*m_posAdjustX, 675f*m_posAdjustY), Color.Yellow);

			// Determine the status overlay message to show.
			Texture2D status = null;
			// Picks at most one overlay, in priority order. When the clock has reached zero: a
			// story screen if the exit was reached, otherwise the lose screen if a life remains,
			// otherwise game over. If time remains, a dead player gets the died screen or game
			// over, and leaving the level gets one of two leave screens. The checks after this
			// chain can still replace the choice.
			if (level.TimeRemaining == TimeSpan.Zero)
			{
				// Reaching the exit only produces a story screen when the map is not active and
				// the index is below 90. In any other case status stays null from this branch.
				if (level.ReachedExit)
				{
					// show the level cleared overlay
					if(!IsMapActive && levelIndex < 90)
					{
					// Maps the one-based level number 1 to 30 onto its story overlay. levelIndex 4
					// gives story05Overlay. Indices 30 to 89 match nothing and leave status null.
					if((levelIndex + 1) == 1)
						status = story01Overlay;
						else if((levelIndex + 1) == 2)
						status = story02Overlay;
						else if((levelIndex + 1) == 3)
						status = story03Overlay;
						else if((levelIndex + 1) == 4)
						status = story04Overlay;
						else if((levelIndex + 1) == 5)
						status = story05Overlay;
						else if((levelIndex + 1) == 6)
						status = story06Overlay;
						else if((levelIndex + 1) == 7)
						status = story07Overlay;
						else if((levelIndex + 1) == 8)
						status = story08Overlay;
						else if((levelIndex + 1) == 9)
						status = story09Overlay;
						else if((levelIndex + 1) == 10)
						status = story10Overlay;
						else if((levelIndex + 1) == 11)
						status = story11Overlay;
						else if((levelIndex + 1) == 12)
						status = story12Overlay;
						else if((levelIndex + 1) == 13)
						status = story13Overlay;
						else if((levelIndex + 1) == 14)
						status = story14Overlay;
						else if((levelIndex + 1) == 15)
						status = story15Overlay;
						else if((levelIndex + 1) == 16)
						status = story16Overlay;
						else if((levelIndex + 1) == 17)
						status = story17Overlay;
						else if((levelIndex + 1) == 18)
						status = story18Overlay;
						else if((levelIndex + 1) == 19)
						status = story19Overlay;
						else if((levelIndex + 1) == 20)
						status = story20Overlay;
						else if((levelIndex + 1) == 21)
						status = story21Overlay;
						else if((levelIndex + 1) == 22)
						status = story22Overlay;
						else if((levelIndex + 1) == 23)
						status = story23Overlay;
						else if((levelIndex + 1) == 24)
						status = story24Overlay;
						else if((levelIndex + 1) == 25)
						status = story25Overlay;
						else if((levelIndex + 1) == 26)
						status = story26Overlay;
						else if((levelIndex + 1) == 27)
						status = story27Overlay;
						else if((levelIndex + 1) == 28)
						status = story28Overlay;
						else if((levelIndex + 1) == 29)
						status = story29Overlay;
						else if((levelIndex + 1) == 30)
						status = story30Overlay;
					}
				}
				else if (livesIndex >= 1)
				{
					// Time ran out without reaching the exit but lives remain. Lives are tested
					// with the livesIndex value updated earlier in this call.
					status = loseOverlay;
				}
				else
				{
					// game over
					status = gameoverOverlay;
				}
			}
			
			else if (!level.Player.IsAlive && livesIndex >= 1) 
			{
				// Death with time left and at least one life remaining.
				status = diedOverlay;
			}
			
			else if (!level.Player.IsAlive)
			{
				// Death with time left and no lives remaining shows the same screen as running out
				// of time with no lives.
				status = gameoverOverlay;
			}
			else if(m_LeaveLevel)
			{
				
				// The leave screen chosen depends on the lives count: five or more selects
				// leavelevelOverlay, and fewer selects leavelevel2Overlay.
				if(livesIndex >= 5)
				status = leavelevelOverlay;
				else
				status = leavelevel2Overlay;
			}

			// While the level-start indicator timer runs and the map is not shown, the level title
			// replaces whatever was chosen above. levelIndex 0 to 29 maps to level01Overlay
			// through level30Overlay. Higher indices keep the earlier choice.
			if (level.LevelIndicatorTimer > TimeSpan.Zero && !IsMapActive)
			{
				if (levelIndex == 0)
				status = level01Overlay;
				
				else if (levelIndex == 1)
				status = level02Overlay;
				
				else if (levelIndex == 2)
				status = level03Overlay;
				
				else if (levelIndex == 3)
				status = level04Overlay;
				
				else if (levelIndex == 4)
				status = level05Overlay;
				
				else if (levelIndex == 5)
				status = level06Overlay;
				
				else if (levelIndex == 6)
				status = level07Overlay;
				
				else if (levelIndex == 7)
				status = level08Overlay;
				
				else if (levelIndex == 8)
				status = level09Overlay;
				
				else if (levelIndex == 9)
				status = level10Overlay;
				
				else if (levelIndex == 10)
				status = level11Overlay;
				
				else if (levelIndex == 11)
				status = level12Overlay;
				
				else if (levelIndex == 12)
				status = level13Overlay;
				
				else if (levelIndex == 13)
				status = level14Overlay;
				
				else if (levelIndex == 14)
				status = level15Overlay;
				
				else if (levelIndex == 15)
				status = level16Overlay;
				
				else if (levelIndex == 16)
				status = level17Overlay;
				
				else if (levelIndex == 17)
				status = level18Overlay;
				
				else if (levelIndex == 18)
				status = level19Overlay;
				
				else if (levelIndex == 19)
				status = level20Overlay;
				
				else if (levelIndex == 20)
				status = level21Overlay;
				
				else if (levelIndex == 21)
				status = level22Overlay;
				
				else if (levelIndex == 22)
				status = level23Overlay;
				
				else if (levelIndex == 23)
				status = level24Overlay;
				
				else if (levelIndex == 24)
				status = level25Overlay;
				
				else if (levelIndex == 25)
				status = level26Overlay;
				
				else if (levelIndex == 26)
				status = level27Overlay;
				
				else if (levelIndex == 27)
				status = level28Overlay;
				
				else if (levelIndex == 28)
				status = level29Overlay;
				
				else if (levelIndex == 29)
				status = level30Overlay;

			}

			// Chest results are checked last, so they override every other overlay for as long as
			// their timers run.
			if (level.ChestFailedTimer > TimeSpan.Zero)
				status = chestFailedTexture;
			
			// Assigned after the failure check, so if both chest timers are positive at once, the
			// success texture is the one shown.
			if (level.ChestSuccessTimer > TimeSpan.Zero)
				status = chestSuccessTexture;

			// Draw status message.
			if (status != null)
			{
				// The overlay is centered by moving left and up by half its scaled size. A 400x200
				// texture at scale 1.5 around center (640, 360) scales to 600x300 and is drawn
				// with its top-left corner at (340, 210).
				Vector2 statusSize = new Vector2(status.Width, status.Height);
				spriteBatch.Draw(status, center - statusSize * m_scaleAdjust / 2, null, Color.White, 0.0f, Vector2.Zero, m_scaleAdjust, SpriteEffects.None, 0.0f);
			}
			
			
			// Ending the batch submits every queued HUD sprite and string in the order they were
			// issued. That order is why the popups and overlay drawn last appear on top of the
			// bars and icons.
			spriteBatch.End();
		}


	}
}
