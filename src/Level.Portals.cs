/*
 * Moves the player between portal positions inside the current level. Each OnPortal?Reached
 * handler checks m_player.CurrentLevel and, when that level has a branch for the touched portal,
 * calls Player.TeleportPlayer with another portal's X and Y and plays m_portalReachedSound. On any
 * level without a branch, touching that portal does nothing and plays no sound. Portal Z, and
 * portal W on level 30, set checkpoint fields, and portal Y tests Level10_Checkpoint,
 * Level20_Checkpoint or Level30_Checkpoint before moving the player on levels 10, 20 and 30.
 * LowerInsanity and StartNewLife reset timers, counters and effects outside the portal logic.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace SirBobsAdventure
{
    internal partial class Level : GameScreen
    {
        /// <summary>
        /// E sends the player to F on levels 2, 6, 9, 13, 22 and 30, to D on 19 and 26, and to H on
        /// 24. On level 13, E goes to F and F comes back to E, so the two form a two-way pair. On
        /// level 30, E goes to F, F to G and G back to E, a three-portal loop.
        /// </summary>
        private void OnPortalEReached()
        {
            // Each level appears in at most one branch, so the order of the checks does not change
            // the result.
            if (m_player.CurrentLevel == 2)
            {
                Player.TeleportPlayer(m_portal_F.X, m_portal_F.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 6)
            {
                Player.TeleportPlayer(m_portal_F.X, m_portal_F.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 9)
            {
                Player.TeleportPlayer(m_portal_F.X, m_portal_F.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 13)
            {
                Player.TeleportPlayer(m_portal_F.X, m_portal_F.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 19)
            {
                Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 22)
            {
                Player.TeleportPlayer(m_portal_F.X, m_portal_F.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_H.X, m_portal_H.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 26)
            {
                Player.TeleportPlayer(m_portal_D.X, m_portal_D.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_F.X, m_portal_F.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// F returns to E on levels 13 and 22, goes to C on 24, and goes to G on 29 and 30. F has
        /// no branch for levels 2, 6, 9, 19 or 26, so on 2, 6 and 9 the trip from E to F cannot be
        /// reversed through F.
        /// </summary>
        private void OnPortalFReached()
        {
            if (m_player.CurrentLevel == 13)
            {
                Player.TeleportPlayer(m_portal_E.X, m_portal_E.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 22)
            {
                Player.TeleportPlayer(m_portal_E.X, m_portal_E.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 29)
            {
                Player.TeleportPlayer(m_portal_G.X, m_portal_G.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_G.X, m_portal_G.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// G leads to H on levels 6, 9, 13 and 22, to A on 24 and to E on 30. H sends the player
        /// back to G on 9, 13 and 22, making G and H a pair there. H has no level-6 branch, so on
        /// level 6 the move from G to H is one-way.
        /// </summary>
        private void OnPortalGReached()
        {
            if (m_player.CurrentLevel == 6)
            {
                Player.TeleportPlayer(m_portal_H.X, m_portal_H.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 9)
            {
                Player.TeleportPlayer(m_portal_H.X, m_portal_H.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 13)
            {
                Player.TeleportPlayer(m_portal_H.X, m_portal_H.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 22)
            {
                Player.TeleportPlayer(m_portal_H.X, m_portal_H.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_A.X, m_portal_A.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_E.X, m_portal_E.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// On level 24, E goes to H and H goes back to E. On level 30, H goes to J and J comes back
        /// to H, so both levels have a two-way pair through H.
        /// </summary>
        private void OnPortalHReached()
        {
            if (m_player.CurrentLevel == 9)
            {
                Player.TeleportPlayer(m_portal_G.X, m_portal_G.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 13)
            {
                Player.TeleportPlayer(m_portal_G.X, m_portal_G.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 22)
            {
                Player.TeleportPlayer(m_portal_G.X, m_portal_G.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_E.X, m_portal_E.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_J.X, m_portal_J.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        private void OnPortalIReached()
        {
            if (m_player.CurrentLevel == 9)
            {
                Player.TeleportPlayer(m_portal_F.X, m_portal_F.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 22)
            {
                Player.TeleportPlayer(m_portal_J.X, m_portal_J.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_F.X, m_portal_F.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_T.X, m_portal_T.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// J goes to K on level 24, and K then goes on to C. That makes the level-24 chain P, then
        /// J, then K, then C.
        /// </summary>
        private void OnPortalJReached()
        {
            if (m_player.CurrentLevel == 22)
            {
                Player.TeleportPlayer(m_portal_I.X, m_portal_I.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_K.X, m_portal_K.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_H.X, m_portal_H.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        private void OnPortalKReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_C.X, m_portal_C.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_I.X, m_portal_I.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// L goes to F on level 24, and F then goes to C. On level 30, L goes to M, M to O, and O
        /// to U.
        /// </summary>
        private void OnPortalLReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_F.X, m_portal_F.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_M.X, m_portal_M.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// M goes to N on level 24, and N then goes to H. On level 30, M goes to O.
        /// </summary>
        private void OnPortalMReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_N.X, m_portal_N.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_O.X, m_portal_O.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// N goes to H on level 24 and to L on 30. On level 30, L leads back to M, which leads to
        /// O.
        /// </summary>
        private void OnPortalNReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_H.X, m_portal_H.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_L.X, m_portal_L.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// O goes to Q on level 24, which then goes to P. On level 30, O goes to U, and U has no
        /// level-30 branch.
        /// </summary>
        private void OnPortalOReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_Q.X, m_portal_Q.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_U.X, m_portal_U.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// P goes to J on level 24 and to V on level 30. V has only a level-24 branch, so on 30 the
        /// player stops at V.
        /// </summary>
        private void OnPortalPReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_J.X, m_portal_J.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_V.X, m_portal_V.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// On level 24, Q leads to P, and P on to J; V also leads into Q.
        /// </summary>
        private void OnPortalQReached()
        {
            // On level 30, Q goes to R, R goes to S, S goes to P and P goes to V.
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_P.X, m_portal_P.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_R.X, m_portal_R.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// R goes to L on level 24, which continues to F and then to C.
        /// </summary>
        private void OnPortalRReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_L.X, m_portal_L.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_S.X, m_portal_S.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// S goes to T on level 24 and to P on 30. On level 24, T then goes to N and N goes to H.
        /// </summary>
        private void OnPortalSReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_T.X, m_portal_T.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_P.X, m_portal_P.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        private void OnPortalTReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_N.X, m_portal_N.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// U only acts on level 24, where it goes to W, and W sends the player back to U.
        /// </summary>
        private void OnPortalUReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_W.X, m_portal_W.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// V only acts on level 24, where it goes to Q, which continues to P and then to J.
        /// </summary>
        private void OnPortalVReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_Q.X, m_portal_Q.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// W goes to U on level 24 and to X on level 30.
        /// </summary>
        private void OnPortalWReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_U.X, m_portal_U.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30)
            {
                Player.TeleportPlayer(m_portal_X.X, m_portal_X.Y, 0);
                m_portalReachedSound.Play();
            }
            // This check runs after the teleport branches. On level 30, reaching W both moves the
            // player to X and sets m_level30_Checkpoint, and the flag stays true on later touches.
            if (m_player.CurrentLevel == 30)
                m_level30_Checkpoint = true;
        }
        /// <summary>
        /// X only acts on level 24, where it goes to A. On level 30, W and Y send the player to X,
        /// but X does nothing there.
        /// </summary>
        private void OnPortalXReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_A.X, m_portal_A.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// On level 24, Y always goes to Z. On levels 10, 20 and 30, Y moves the player only when
        /// the matching checkpoint member is true; otherwise nothing happens and no sound plays. On
        /// level 30 the destination is X, not Z.
        /// </summary>
        private void OnPortalYReached()
        {
            if (m_player.CurrentLevel == 24)
            {
                Player.TeleportPlayer(m_portal_Z.X, m_portal_Z.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 10 && Level10_Checkpoint == true)
            {
                Player.TeleportPlayer(m_portal_Z.X, m_portal_Z.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 20 && Level20_Checkpoint == true)
            {
                Player.TeleportPlayer(m_portal_Z.X, m_portal_Z.Y, 0);
                m_portalReachedSound.Play();
            }
            else if (m_player.CurrentLevel == 30 && Level30_Checkpoint == true)
            {
                Player.TeleportPlayer(m_portal_X.X, m_portal_X.Y, 0);
                m_portalReachedSound.Play();
            }
        }
        /// <summary>
        /// Z never teleports or plays a sound. It only sets the level-10 or level-20 checkpoint
        /// field, and it has no effect on any other level, including 24, where Y leads to it.
        /// </summary>
        private void OnPortalZReached()
        {
            if (m_player.CurrentLevel == 10)
                m_level10_Checkpoint = true;
            if (m_player.CurrentLevel == 20)
                m_level20_Checkpoint = true;
        }
        /// <summary>
        /// The sanity level drops by one and never goes below 1. For example, 3 becomes 2, and 1
        /// stays 1. The 45-second timer restarts on every call, even when the level is already 1.
        /// </summary>
        public void LowerInsanity()
        {
            if (m_sanityLevel > 1)
                m_sanityLevel -= 1;
            m_sanityTimer = TimeSpan.FromSeconds(45.0f);
        }
        /// <summary>
        /// The player is reset to m_start, all three boss health values are set back to 10, and the
        /// distortion, blackout and invisibility effects are switched off. Checkpoint fields,
        /// m_sanityLevel and m_sanityTimer are not changed here.
        /// </summary>
        public void StartNewLife()
        {
            Player.Reset(m_start);
            m_easybossHealth = 10;
            m_mediumbossHealth = 10;
            m_hardbossHealth = 10;
            DistortionOn = false;
            BlackoutOn = false;
            InvisibleOn = false;
        }
    }
}
