using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace BloodHockey
{
    public partial class HockeyMan
    {
        /// <summary>
        /// The sheet cell to draw: the animation list for the state (the fighting sets during a
        /// fight, a riot or as a rioter), at currentFrame. currentFrame is shared by every list, so
        /// it is held to the last frame of a shorter one.
        /// </summary>
        public virtual Rectangle Source
        {
            get
            {
                bool fighting = riotMode
                    || GameManager.currentGameState == GameManager.gameState.playingFighting
                    || GameManager.currentGameState == GameManager.gameState.Riot;
                List<Rectangle> list;

                switch (state)
                {
                    case CharacterState.shooting: list = AnimationShooting; break;
                    case CharacterState.checking: list = AnimationChecking; break;
                    case CharacterState.fallen: list = fighting ? AnimationFallenFighting : AnimationFallen; break;
                    case CharacterState.punching: list = AnimationPunch; break;
                    case CharacterState.celebrating: list = AnimationCelebration; break;
                    case CharacterState.angry: list = AnimationMad; break;
                    case CharacterState.stunned: list = fighting ? AnimationStunnedFighting : AnimationStunned; break;
                    case CharacterState.injured: list = AnimationInjury; break;
                    case CharacterState.fightLoss: list = AnimationFightLoss; break;
                    case CharacterState.fightWin: list = AnimationFightWin; break;
                    case CharacterState.RiotAngry: list = AnimationRiotAngry; break;
                    case CharacterState.faceoff:
                        // The second frame is the swipe.
                        return AnimationFaceOff[faceOffing ? 1 : 0];
                    default:
                        // Skating (and licking): the skid lists hold the side, down and up skid in
                        // that order.
                        if (isSkidding)
                        {
                            int skid = direction == CharacterDirection.down ? 1 : direction == CharacterDirection.up ? 2 : 0;
                            return (fighting ? AnimationSkiddingFighting : AnimationSkidding)[skid];
                        }
                        if (direction == CharacterDirection.down)
                            list = fighting ? AnimationSkatingFightingDown : AnimationSkatingDown;
                        else if (direction == CharacterDirection.up)
                            list = fighting ? AnimationSkatingFightingUp : AnimationSkatingUp;
                        else if (isAccelerating)
                            list = fighting ? AnimationSkatingFightingSide : AnimationSkatingSide;
                        else
                            list = fighting ? AnimationIdleFighting : AnimationIdle;
                        break;
                }

                return list[Math.Min(currentFrame, list.Count - 1)];
            }
        }

        /// <summary>
        /// Does what setPlayerSizeOLD does, then dresses the player in that size's texture of
        /// TeamManager.teamList[teamIndex]. Skaters also take the size's shot charge rate and body
        /// mass; a goalie's mass is left to the difficulty setting.
        /// </summary>
        public void setPlayerSize(CharacterSize size, int teamIndex)
        {
            setPlayerSizeOLD(size);

            // Game1 sizes its first players before the teams exist; they keep the texture they
            // were made with.
            BloodHockey.Team kit = teamIndex < TeamManager.teamList.Count ? TeamManager.teamList[teamIndex] : null;

            switch (size)
            {
                case CharacterSize.Skinny:
                    if (kit != null) Texture = kit.skinnyTexture;
                    chargeRate = chargeRateSkinny;
                    body.Mass = skinnyMass;
                    break;
                case CharacterSize.Normal:
                    if (kit != null) Texture = kit.normalTexture;
                    chargeRate = chargeRateNormal;
                    body.Mass = normalMass;
                    break;
                case CharacterSize.Fat:
                    if (kit != null) Texture = kit.fatTexture;
                    chargeRate = chargeRateFat;
                    body.Mass = fatMass;
                    break;
                case CharacterSize.Goalie:
                    if (kit != null) Texture = kit.goalieTexture;
                    break;
            }
        }

        /// <summary>
        /// The computer side's skill: how soon it shoots and passes, and how often it checks and
        /// chases. Goalies read difficulty for their speed.
        /// </summary>
        public void changeDifficulty(Difficulty level)
        {
            difficulty = level;

            switch (level)
            {
                case Difficulty.easy:
                    AIshootingTime = 1.0f;
                    AIPassTime = 1.1f;
                    AICheckChance = 30;
                    aggroProbability = 20;
                    break;
                case Difficulty.medium:
                    AIshootingTime = 0.75f;
                    AIPassTime = 0.8f;
                    AICheckChance = 50;
                    aggroProbability = 30;
                    break;
                case Difficulty.hard:
                    AIshootingTime = 0.5f;
                    AIPassTime = 0.6f;
                    AICheckChance = 70;
                    aggroProbability = 45;
                    break;
            }
        }

        public Color TintColor
        {
            get { return tintColor; }
            set { tintColor = value; }
        }

        /// <summary>
        /// Half the first frame, in texels: the draw origin, so the sprite scales about its centre.
        /// </summary>
        public Vector2 RelativeCenter
        {
            get { return new Vector2(frames[0].Width / 2, frames[0].Height / 2); }
        }

        public Vector2 WorldCenter
        {
            get { return worldLocation + RelativeCenter; }
        }

        public Vector2 ScreenCenter
        {
            get { return Camera.Transform(WorldCenter); }
        }

        /// <summary>
        /// The area the drawn sprite covers in the world, at its scale.
        /// </summary>
        public Rectangle WorldRectangle
        {
            get
            {
                Vector2 topLeft = WorldCenter - RelativeCenter * scale;
                return new Rectangle((int)topLeft.X, (int)topLeft.Y, (int)(frames[0].Width * scale), (int)(frames[0].Height * scale));
            }
        }

        public void AddFrame(Rectangle frameRectangle)
        {
            frames.Add(frameRectangle);
        }
    }
}
