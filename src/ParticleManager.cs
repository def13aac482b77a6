/*
 * Keeps every particle effect of the game in static lists grouped by kind, and advances and draws
 * them each frame. Spawner methods build Particle objects with randomized direction, speed, size,
 * colour and timing, then append them to a list. Update walks each list, applies slowing, fading
 * and bounds rules specific to that kind, and removes expired particles. Draw renders the lists in
 * a fixed order and then overlays aiming and passing guides for controlled players. All state is
 * static and shared, including one Random and the bloodVolume multiplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using FarseerPhysics;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.DebugViews;
using FarseerPhysics.Common;

namespace BloodHockey
{
    static class ParticleManager
    {
        /// <summary>
        /// Each list holds one kind of particle. The add methods fill it and Update prunes it.
        /// Update applies different rules to each list, so the list a particle joins decides how it
        /// moves and fades.
        /// </summary>
        static public List<Particle> chargeParticles = new List<Particle>();
        static public List<Particle> puckTrail = new List<Particle>();
        static public List<Particle> blood = new List<Particle>();
        static public List<Particle> bloodRain = new List<Particle>();
        static public List<Particle> standards = new List<Particle>();
        static public List<Particle> confetti = new List<Particle>();
        static public List<Particle> seizureBlood = new List<Particle>();
        static public List<Particle> vomit = new List<Particle>();
        /// <summary>
        /// Update never touches sticks, so sticks added here are never aged or removed by this
        /// class.
        /// </summary>
        static public List<Particle> sticks = new List<Particle>();
        static public List<Particle> ice = new List<Particle>();
        /// <summary>
        /// addTestSprite keeps this list at one entry at most, and each Update that entry leaks
        /// blood.
        /// </summary>
        static public List<Particle> testers = new List<Particle>();
        /// <summary>
        /// Towels are updated only in the shower scene, and Update never removes them.
        /// </summary>
        static public List<Particle> towels = new List<Particle>();

        /// <summary>
        /// One-pixel source rectangle on the shared sheet. Spawners set the size of these particles
        /// through scale, so scale 4 gives a 4 by 4 square.
        /// </summary>
        static public Rectangle squareParticle = new Rectangle(75, 0, 1, 1);

        /// <summary>
        /// A single generator shared by all spawners. The upper bound of Random.Next is exclusive,
        /// so rand.Next(-15, 16) yields -15 through 15.
        /// </summary>
        static public Random rand = new Random();

        /// <summary>
        /// Multiplier on the requested count in the blood and vomit spawners, truncated to int:
        /// count 10 at .55 gives 5, and 0 turns them off. Confetti ignores it.
        /// </summary>
        public static float bloodVolume = 1f;

        /// <summary>
        /// Advances the lists once per call in a fixed order: charge, testers, blood, seizure
        /// blood, vomit, blood rain, confetti, puck trail, ice and standards, then towels and blood
        /// bounds in the shower scene. Most lists are walked from the last index down, so
        /// RemoveAt(i) never shifts an entry that has not been visited yet.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;
            int i = chargeParticles.Count - 1;
            while (i >= 0)
            {
                chargeParticles[i].Update(gameTime);
                // Alpha works out to (0.2 + DurationProgress) * opacity. A charge particle
                // therefore starts faint and grows more opaque as it ages: at progress .5 and
                // opacity 1 the alpha is .7.
                chargeParticles[i].TintColor = new Color(20 / 255f, 20 / 255f, 20 / 255f, (1.2f + (chargeParticles[i].DurationProgress - 1)) * chargeParticles[i].opacity);
                if (chargeParticles[i].Expired) chargeParticles.RemoveAt(i);
                i--;
            }
            // Testers are not removed here. Each one emits one blood leak per frame, 40 units
            // below its centre and scaled by bloodVolume. The new particles go into blood, which
            // is processed next, so they are aged in the same frame.
            foreach (Particle p in testers)
            {
                p.Update(gameTime);
                addBloodLeak(p.WorldCenter + new Vector2(0, 40), new Vector2(0, -20), 1, new Vector2(0, 50));
            }
            i = blood.Count - 1;
            while (i >= 0)
            {
                blood[i].Update(gameTime);
                // After a quarter of its life a blood particle keeps only 70% of its velocity each
                // frame and stops accelerating, so it comes to rest quickly.
                if (blood[i].DurationProgress > .25)
                {
                    blood[i].velocity = blood[i].velocity * .7f;
                    blood[i].acceleration = Vector2.Zero;
                }
                if (blood[i].DurationProgress > .8)
                {
                    // Over the last fifth of its life the tint fades from the base particleColor:
                    // progress .9 gives (1 - .9) / .2 = .5 of it. Scaling from particleColor
                    // instead of TintColor means the factor does not compound across frames.
                    blood[i].TintColor = blood[i].particleColor * ((1 - blood[i].DurationProgress) / .2f);
                }
                // Blood at Y -115 or less gets a one-time change, guarded by boosted. Its timer
                // drops by 0 to .325 (rand 0..13 / 100 * 2.5), its acceleration gains 4 on Y, and
                // its scale is fixed at 4.
                if (blood[i].worldLocation.Y <= -115)
                {
                    if (!blood[i].boosted)
                    {
                        blood[i].timer -= ((float)rand.Next(0, 14) / 100f) * 2.5f;
                        blood[i].boosted = true;
                        blood[i].acceleration += new Vector2(0, 4);
                        blood[i].scale = 4f;
                    }
                }
                if (blood[i].Expired) blood.RemoveAt(i);
                i--;
            }
            // Same slowing and fade as blood, but without the Y -115 rule.
            i = seizureBlood.Count - 1;
            while (i >= 0)
            {
                seizureBlood[i].Update(gameTime);
                if (seizureBlood[i].DurationProgress > .25)
                {
                    seizureBlood[i].velocity = seizureBlood[i].velocity * .7f;
                    seizureBlood[i].acceleration = Vector2.Zero;
                }
                if (seizureBlood[i].DurationProgress > .8)
                {
                    seizureBlood[i].TintColor = seizureBlood[i].particleColor * ((1 - seizureBlood[i].DurationProgress) / .2f);
                }
                if (seizureBlood[i].Expired) seizureBlood.RemoveAt(i);
                i--;
            }
            i = vomit.Count - 1;
            while (i >= 0)
            {
                vomit[i].Update(gameTime);
                // Vomit stops dead at 20% of its life instead of slowing gradually.
                if (vomit[i].DurationProgress > .2)
                {
                    vomit[i].velocity = Vector2.Zero;
                    vomit[i].acceleration = Vector2.Zero;
                }
                if (vomit[i].DurationProgress > .8)
                {
                    vomit[i].TintColor = vomit[i].particleColor * ((1 - vomit[i].DurationProgress) / .2f);
                }
                if (vomit[i].Expired) vomit.RemoveAt(i);
                i--;
            }
            // Blood rain keeps its velocity and acceleration for its whole life and only fades at
            // the end.
            i = bloodRain.Count - 1;
            while (i >= 0)
            {
                bloodRain[i].Update(gameTime);
                if (bloodRain[i].DurationProgress > .8)
                {
                    bloodRain[i].TintColor = bloodRain[i].particleColor * ((1 - bloodRain[i].DurationProgress) / .2f);
                }
                if (bloodRain[i].Expired) bloodRain.RemoveAt(i);
                i--;
            }
            i = confetti.Count - 1;
            while (i >= 0)
            {
                confetti[i].Update(gameTime);

                // The confetti rules stack. From .15 the velocity keeps 98% per frame. From .7
                // both conditions apply, so it keeps .98 * .6, about 59%, per frame and stops
                // accelerating.
                if (confetti[i].DurationProgress > .15)
                {
                    confetti[i].velocity = confetti[i].velocity * .98f;
                }
                if (confetti[i].DurationProgress > .7)
                {
                    confetti[i].velocity = confetti[i].velocity * .6f;
                    confetti[i].acceleration = Vector2.Zero;
                }
                if (confetti[i].DurationProgress > .8)
                {
                    // This fade scales the current TintColor, which holds the chosen confetti
                    // colour, so each frame's factor is applied on top of the previous frame's
                    // result.
                    confetti[i].TintColor = confetti[i].TintColor * ((1 - confetti[i].DurationProgress) / .2f);
                }
                if (confetti[i].Expired) confetti.RemoveAt(i);
                i--;
            }
            i = puckTrail.Count - 1;
            while (i >= 0)
            {
                puckTrail[i].Update(gameTime);
                // Alpha is (.6 - DurationProgress) * opacity. A trail square starts at 60% of its
                // spawn opacity and reaches zero at progress .6.
                puckTrail[i].TintColor = new Color(0, 0, 0, (.6f - puckTrail[i].DurationProgress) * puckTrail[i].opacity);

                if (puckTrail[i].Expired) puckTrail.RemoveAt(i);
                i--;
            }
            i = ice.Count - 1;
            while (i >= 0)
            {
                ice[i].Update(gameTime);

                // Ice uses elapsed time rather than progress: it stops moving at .3 and starts
                // fading at 1.
                if (ice[i].ElapsedDuration >= .3) ice[i].velocity = Vector2.Zero;

                if (ice[i].ElapsedDuration >= 1)
                {
                    // From then on, opacity keeps 99% each frame and the tint is multiplied by the
                    // new opacity, so the tint shrinks by a compounding factor. Starting from
                    // opacity .8, the first frame scales the tint by .792.
                    ice[i].opacity = ice[i].opacity * .99f;
                    ice[i].tintColor = ice[i].tintColor * ice[i].opacity;
                }
                if (ice[i].Expired) ice.RemoveAt(i);
                i--;
            }
            // Smoke clouds need no extra rules; they only age and expire.
            i = standards.Count - 1;
            while (i >= 0)
            {
                standards[i].Update(gameTime);

                if (standards[i].Expired) standards.RemoveAt(i);
                i--;
            }
            // Towels and the blood bounds are processed only in the shower scene outside a match.
            // Elsewhere, towels are not advanced at all.
            if (StoryManager.currentScene == StoryManager.Scene.Shower && GameManager.currentGameState == GameManager.gameState.NotInAGame)
            {
                i = towels.Count - 1;
                while (i >= 0)
                {
                    towels[i].Update(gameTime);

                    // Half a second after spawning, a towel stops moving and its frame is fixed at
                    // 5.
                    if (towels[i].ElapsedDuration >= .5f)
                    {
                        towels[i].velocity = Vector2.Zero;
                        towels[i].currentFrame = 5;
                    }
                    // These checks only zero the velocity at the room edges (X 28 to 476, Y 96 to
                    // 384). They do not move the towel back inside.
                    if (towels[i].worldLocation.X <= 28f) towels[i].velocity = Vector2.Zero;
                    if (towels[i].worldLocation.X >= 476f) towels[i].velocity = Vector2.Zero;
                    if (towels[i].worldLocation.Y <= 96f) towels[i].velocity = Vector2.Zero;
                    if (towels[i].worldLocation.Y >= (24 * 16)) towels[i].velocity = Vector2.Zero;

                    i--;
                }
                // In the shower scene, blood stops at the side walls (X 4 and 508) and at the
                // floor (Y 384), and loses 10% of its speed per frame at Y 92 or less. This loop
                // reuses i and removes nothing, since expired blood was already pruned above.
                i = blood.Count - 1;
                while (i >= 0)
                {
                    if (blood[i].worldLocation.X <= 4) blood[i].velocity = Vector2.Zero;
                    if (blood[i].worldLocation.X >= (32*16) - 4) blood[i].velocity = Vector2.Zero;
                    if (blood[i].worldLocation.Y <= 92) blood[i].velocity = blood[i].velocity*.9f;
                    if (blood[i].worldLocation.Y >= (24 * 16)) blood[i].velocity = Vector2.Zero;
                    i--;
                }
            }

        }

        /// <summary>
        /// Draws the lists in a fixed order: towels in the shower, sticks, ice, the blood kinds,
        /// vomit, confetti, charge particles and puck trail, then the aiming guides, testers and
        /// smoke clouds last.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {
            if (StoryManager.currentScene == StoryManager.Scene.Shower)
            {
                foreach (Particle p in towels)
                {
                    // Each towel is drawn twice: first a shadow shifted 4 down at 20% black, then
                    // the towel itself. The position is restored in between so the offset does not
                    // build up, and TintColor is left white.
                    p.worldLocation = p.worldLocation + new Vector2(0, 4);
                    p.TintColor = Color.Black * .2f;
                    p.Draw(spriteBatch);

                    p.worldLocation = p.worldLocation - new Vector2(0, 4);
                    p.TintColor = Color.White;
                    p.Draw(spriteBatch);
                }
            }
            foreach (Particle p in sticks)
            {
                p.Draw(spriteBatch);
            }

            foreach (Particle p in ice)
            {
                p.Draw(spriteBatch);
            }

            foreach (Particle p in blood)
            {
                p.Draw(spriteBatch);
            }
            foreach (Particle p in seizureBlood)
            {
                p.Draw(spriteBatch);
            }
            foreach (Particle p in vomit)
            {
                p.Draw(spriteBatch);
            }
            foreach (Particle p in bloodRain)
            {
                p.Draw(spriteBatch);
            }
            foreach (Particle p in confetti)
            {
                p.Draw(spriteBatch);
            }
            foreach (Particle p in chargeParticles)
            {
                p.Draw(spriteBatch);
            }
            foreach (Particle p in puckTrail)
            {
                p.Draw(spriteBatch);
            }
            // Guides are drawn only for players that a controller is driving. Mouse players see
            // the aim spread while charging, or the passing line once a pass target is found.
            // Other controls show the passing line while holding the puck with a target; otherwise
            // they show the aim spread whenever an aim exists during normal play or the tutorial.
            foreach (HockeyMan p in GameManager.hockeyPlayerList)
            {

                if (GameManager.getPlayerByIndexBeingControlled(p.playerIndex) != null)
                {
                    if (GameManager.getPlayerByIndexBeingControlled(p.playerIndex).controlBeingUsed == Player.controlMethod.mouse)
                    {
                        // The body position is converted from physics units to display units and
                        // then through the camera, because both drawing helpers work in screen
                        // space.
                        if (p.isCharging && !p.mousePassFound)
                            drawAimingLine(Camera.Transform(ConvertUnits.ToDisplayUnits(p.body.Position)), p.aimingVector, spriteBatch, p.shotCharge, p.accuracy);
                        else if (p.isCharging && p.mousePassFound)
                        {
                            drawPassingLines(spriteBatch, Camera.Transform(ConvertUnits.ToDisplayUnits(p.body.Position)), p.passingTargetLocation);
                        }
                    }
                    else
                    {
                        if (p.passingTargetFound && p.hasPuck)
                        {
                            drawPassingLines(spriteBatch, Camera.Transform(ConvertUnits.ToDisplayUnits(p.body.Position)), p.passingTargetLocation);
                        }
                        else if (p.aimingVector != Vector2.Zero && (GameManager.currentGameState == GameManager.gameState.playingNormal || GameManager.currentGameState == GameManager.gameState.tutorialMode))
                            drawAimingLine(Camera.Transform(ConvertUnits.ToDisplayUnits(p.body.Position)), p.aimingVector, spriteBatch, p.shotCharge, p.accuracy);
                    }
                }
            }
            foreach (Particle p in testers)
            {
                p.Draw(spriteBatch);
            }
            foreach (Particle p in standards)
            {
                p.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Draws only blood and blood rain whose timer is below cutoff. No other list is drawn
        /// here.
        /// </summary>
        public static void DrawTimeCutOff(SpriteBatch spriteBatch, float cutoff)
        {
            foreach (Particle p in blood)
            {
                if (p.timer < cutoff)
                    p.Draw(spriteBatch);
            }
            foreach (Particle p in bloodRain)
            {
                if (p.timer < cutoff) p.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Adds an animated two-frame sprite with a very long lifetime, but only when testers is
        /// empty, so at most one exists at a time. Update makes it leak blood every frame.
        /// </summary>
        public static void addTestSprite(Vector2 location)
        {
            Particle p = new Particle(location, Game1.Normal, new Rectangle(125, 200, 25, 25), Vector2.Zero, Vector2.Zero, 0, 999999, Color.Azure);
            p.scale = 4;
            p.AddFrame(new Rectangle(100, 200, 25, 25));
            p.Animate = true;
            p.AnimateWhenStopped = true;
            p.frameTime = .05f;
            if (testers.Count < 1)
                testers.Add(p);

        }

        /// <summary>
        /// Velocity is cut to 5% of the input. Four frames play at .1 seconds each, followed by
        /// seven copies of one smaller rectangle. Update fixes the frame at 5 after half a second
        /// in the shower scene.
        /// </summary>
        public static void addTowel(Vector2 location, Vector2 velocity)
        {
            Particle p = new Particle(location, Game1.ArenaAssets, new Rectangle(0, 0, 13, 8), (velocity*.05f), Vector2.Zero, 500, 390, Color.Azure);
            p.AddFrame(new Rectangle(25, 0, 13, 8));
            p.AddFrame(new Rectangle(50, 0, 13, 8));
            p.AddFrame(new Rectangle(75, 0, 13, 8));
            p.frameTime = .1f;
            p.AddFrame(new Rectangle(108, 18, 14, 4));
            p.AddFrame(new Rectangle(108, 18, 14, 4));
            p.AddFrame(new Rectangle(108, 18, 14, 4));
            p.AddFrame(new Rectangle(108, 18, 14, 4));
            p.AddFrame(new Rectangle(108, 18, 14, 4));
            p.AddFrame(new Rectangle(108, 18, 14, 4));
            p.AddFrame(new Rectangle(108, 18, 14, 4));
            p.scale = 4;
            towels.Add(p);
        }

        /// <summary>
        /// Places a stick rotated 90 degrees with a random flip, each choice equally likely: r of 0
        /// keeps no flip, 1 flips vertically, 2 flips horizontally and 3 flips both ways.
        /// </summary>
        public static void addStick(Vector2 location)
        {
            Particle p = new Particle(location, Game1.Assets, new Rectangle(0, 0, 25, 25), Vector2.Zero, Vector2.Zero, 0, 1, Color.Azure);
            p.rotation = MathHelper.ToRadians(90);
            p.scale = 4;
            int r = rand.Next(0, 4);
            if (r == 1)
                p.effects = SpriteEffects.FlipVertically;
            else if (r == 2)
            {
                p.effects = SpriteEffects.FlipHorizontally;
            }
            else if (r == 3)
            {
                p.effects = SpriteEffects.FlipVertically;
                p.effects |= SpriteEffects.FlipHorizontally;
            }
            sticks.Add(p);
        }

        /// <summary>
        /// Spawns three particles on a circle of radius 100 around center, at random whole-degree
        /// angles. Each moves toward the centre at twice its offset, 200 units, plus the player's
        /// body velocity in display units, so the ring follows a moving player. Each also
        /// accelerates inward at a fifth of the offset. index must be valid for
        /// GameManager.hockeyPlayerList. opacity is set to charge because Update rebuilds the tint
        /// alpha from it.
        /// </summary>
        public static void addChargeParticle(Vector2 center, int index, float charge)
        {
            for (int i = 0; i < 3; i++)
            {

                Vector2 vector = new Vector2(0, 100);
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(rand.Next(0, 360)));
                vector = Vector2.Transform(vector, m);
                Color color = new Color(2, 74, 202);
                Particle p = new Particle(center + vector, Game1.Assets, squareParticle, ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[index].body.LinearVelocity) - (vector * 2), -vector * .2f, 300, 20, color * charge);
                chargeParticles.Add(p);
                p.scale = rand.Next(4, 9);
                p.playerIndex = index;
                p.opacity = charge;
            }
        }
        /// <summary>
        /// Same ring as the overload above but with no player velocity and no playerIndex, so the
        /// ring does not follow a body.
        /// </summary>
        public static void addChargeParticle(Vector2 center, float charge)
        {
            for (int i = 0; i < 3; i++)
            {

                Vector2 vector = new Vector2(0, 100);
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(rand.Next(0, 360)));
                vector = Vector2.Transform(vector, m);
                Color color = new Color(2, 74, 202);
                Particle p = new Particle(center + vector, Game1.Assets, squareParticle, (- (vector * 2)), -vector * .2f, 300, 20, color * charge);
                chargeParticles.Add(p);
                p.scale = rand.Next(4, 9);
                p.opacity = charge;
            }
        }
        /// <summary>
        /// Sprays blood in a cone around velocity. The direction is normalized first, so only its
        /// heading matters; a zero vector stays zero, and every particle then moves only with 30%
        /// of baseVelocity. Each particle turns the heading by -15 to 15 degrees and gets speed 250
        /// to 599, Y acceleration 4 to 7 and scale 4 to 7.
        /// </summary>
        public static void addBloodSpray(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {
            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }
            float fCount = count;
            count = (int)(fCount*bloodVolume);
            for (int i = 0; i < count; i++)
            {
                int degrees = rand.Next(-15, 16);
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(degrees));
                Vector2 sprayVel = Vector2.Transform(velocity, m);
                Particle p = new Particle(origin, Game1.Assets, squareParticle, (baseVelocity * .3f) + sprayVel * rand.Next(250, 600), new Vector2(0, rand.Next(4, 8)), 700, 150, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;

                // The timer is offset by 0 to .275 (rand 0..11 / 100 * 2.5), which staggers the
                // particles from one call. DrawTimeCutOff compares against this timer.
                p.timer += ((float)rand.Next(0, 12) / 100f) * 2.5f;
                // Half the particles turn dark red. particleColor is set along with TintColor
                // because Update fades from particleColor.
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                blood.Add(p);
            }
        }
        /// <summary>
        /// Same spray as addBloodSpray, but the particles go to bloodRain, which never slows them.
        /// Their acceleration is overwritten to a fixed (0, 6) in place of the random one given to
        /// the constructor.
        /// </summary>
        public static void addBloodRain(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {
            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }
            float fCount = count;
            count = (int)(fCount * bloodVolume);
            for (int i = 0; i < count; i++)
            {
                int degrees = rand.Next(-15, 16);
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(degrees));
                Vector2 sprayVel = Vector2.Transform(velocity, m);
                Particle p = new Particle(origin, Game1.Assets, squareParticle, (baseVelocity * .3f) + sprayVel * rand.Next(250, 600), new Vector2(0, rand.Next(4, 8)), 700, 150, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;

                p.timer += ((float)rand.Next(0, 12) / 100f) * 2.5f;
                p.acceleration = new Vector2(0, 6f);
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                bloodRain.Add(p);
            }
        }
        /// <summary>
        /// A slower leak added to blood, with speed 50 to 224 and a random acceleration of -3 to 3
        /// on X and 3 to 8 on Y. Update calls it each frame for the tester sprite.
        /// </summary>
        public static void addBloodLeak(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {
            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }
            float fCount = count;
            count = (int)(fCount * bloodVolume);
            for (int i = 0; i < count; i++)
            {
                int degrees = rand.Next(-15, 16);
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(degrees));
                Vector2 sprayVel = Vector2.Transform(velocity, m);
                Particle p = new Particle(origin, Game1.Assets, squareParticle, (baseVelocity * .3f) + sprayVel * rand.Next(50, 225), new Vector2(rand.Next(-3, 4), rand.Next(3, 9)), 700, 150, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;

                p.timer += ((float)rand.Next(0, 12) / 100f) * 2.5f;
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                blood.Add(p);
            }
        }
        /// <summary>
        /// Like addBloodLeak but five times faster, 250 to 1120, with a wider timer offset of 0 to
        /// .6 (rand 0..24 / 100 * 2.5).
        /// </summary>
        public static void addBloodLeak2(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {
            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }
            float fCount = count;
            count = (int)(fCount * bloodVolume);
            for (int i = 0; i < count; i++)
            {
                int degrees = rand.Next(-15, 16);
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(degrees));
                Vector2 sprayVel = Vector2.Transform(velocity, m);
                Particle p = new Particle(origin, Game1.Assets, squareParticle, (baseVelocity * .3f) + sprayVel * rand.Next(50, 225) * 5, new Vector2(rand.Next(-3, 4), rand.Next(3, 9)), 700, 150, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;

                p.timer += ((float)rand.Next(0, 25) / 100f) * 2.5f;
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                blood.Add(p);
            }
        }
        /// <summary>
        /// Same as addBloodLeak, but the particles go to seizureBlood. That list is drawn after
        /// blood and skips the Y -115 rule in Update.
        /// </summary>
        public static void addBloodLeakUnderLayer(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {
            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }
            float fCount = count;
            count = (int)(fCount * bloodVolume);
            for (int i = 0; i < count; i++)
            {
                int degrees = rand.Next(-15, 16);
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(degrees));
                Vector2 sprayVel = Vector2.Transform(velocity, m);
                Particle p = new Particle(origin, Game1.Assets, squareParticle, (baseVelocity * .3f) + sprayVel * rand.Next(50, 225), new Vector2(rand.Next(-3, 4), rand.Next(3, 9)), 700, 150, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;

                p.timer += ((float)rand.Next(0, 12) / 100f) * 2.5f;
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                seizureBlood.Add(p);
            }
        }

        /// <summary>
        /// Vomit spreads over -70 to 70 degrees at a slow 30 to 49, with a gentle Y acceleration of
        /// 1 and a seventh constructor argument of 110 to 149. Update stops it at 20% of its life.
        /// Unlike blood, it gets no timer offset.
        /// </summary>
        public static void addVomit(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {
            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }
            float fCount = count;
            count = (int)(fCount * bloodVolume);
            for (int i = 0; i < count; i++)
            {
                int degrees = rand.Next(-70, 70+1);
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(degrees));
                Vector2 sprayVel = Vector2.Transform(velocity, m);
                Particle p = new Particle(origin, Game1.Assets, squareParticle, (baseVelocity * .3f) + sprayVel * rand.Next(30, 50), new Vector2(0, 1), 700, 110+rand.Next(0,40), Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                vomit.Add(p);
            }
        }
        /// <summary>
        /// Fires count confetti pieces toward -70 degrees when Left is true and -110 otherwise,
        /// spread ±15 degrees at speed 250 to 899. count is not scaled by bloodVolume.
        /// remainingDuration is then overwritten with 400 to 499, and totalTime is advanced by 0 to
        /// 1.65 (0..99 / 60).
        /// </summary>
        public static void addConfetti(Vector2 origin, int count, bool Left)
        {
            Vector2 velocity = Vector2.Zero;
            if (Left)
                velocity = GameManager.AngleToVector(MathHelper.ToRadians(-70));
            else
                velocity = GameManager.AngleToVector(MathHelper.ToRadians(-110));
            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }
            for (int i = 0; i < count; i++)
            {
                int degrees = rand.Next(-15, 16);
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(degrees));
                Vector2 sprayVel = Vector2.Transform(velocity, m);
                Particle p = new Particle(origin, Game1.Assets, squareParticle, sprayVel * rand.Next(250, 900), new Vector2(0, rand.Next(4, 8)), 900, 400, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;
                p.remainingDuration = 400 + rand.Next(0, 100);
                p.totalTime += rand.Next(0, 100) / 60f;

                // rand.Next(0, 6) returns 0 to 5, so each of the six colours has an equal chance
                // and every piece gets one.
                switch (rand.Next(0, 6))
                {
                    case 0:
                        p.TintColor = Color.Green;
                        break;
                    case 1:
                        p.TintColor = Color.Red;
                        break;
                    case 2:
                        p.TintColor = Color.Blue;
                        break;
                    case 3:
                        p.TintColor = Color.YellowGreen;
                        break;
                    case 4:
                        p.TintColor = Color.Orange;
                        break;
                    case 5:
                        p.TintColor = Color.Purple;
                        break;
                }
                confetti.Add(p);
            }
        }
        /// <summary>
        /// Identical to addConfetti except that totalTime is advanced by 200..299 / 60, about 3.33
        /// to 4.98, instead of 0 to 1.65.
        /// </summary>
        public static void addConfetti2(Vector2 origin, int count, bool Left)
        {
            Vector2 velocity = Vector2.Zero;
            if (Left)
                velocity = GameManager.AngleToVector(MathHelper.ToRadians(-70));
            else
                velocity = GameManager.AngleToVector(MathHelper.ToRadians(-110));
            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }
            for (int i = 0; i < count; i++)
            {
                int degrees = rand.Next(-15, 16);
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(degrees));
                Vector2 sprayVel = Vector2.Transform(velocity, m);
                Particle p = new Particle(origin, Game1.Assets, squareParticle, sprayVel * rand.Next(250, 900), new Vector2(0, rand.Next(4, 8)), 900, 400, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;
                p.remainingDuration = 400 + rand.Next(0, 100);
                p.totalTime += rand.Next(200, 300) / 60f;

                switch (rand.Next(0, 6))
                {
                    case 0:
                        p.TintColor = Color.Green;
                        break;
                    case 1:
                        p.TintColor = Color.Red;
                        break;
                    case 2:
                        p.TintColor = Color.Blue;
                        break;
                    case 3:
                        p.TintColor = Color.YellowGreen;
                        break;
                    case 4:
                        p.TintColor = Color.Orange;
                        break;
                    case 5:
                        p.TintColor = Color.Purple;
                        break;
                }
                confetti.Add(p);
            }
        }
        /// <summary>
        /// Sprays one ice chip. The direction is turned by -15 to 15 degrees and normalized, so the
        /// length of sprayDirection does not matter. The chip then gets speed 50 to 379 plus the
        /// unscaled bodyVelocity.
        /// </summary>
        public static void addIceParticle(Vector2 location, Vector2 sprayDirection, Vector2 bodyVelocity)
        {
            int degrees = rand.Next(-15, 16);
            Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(degrees));
            Vector2 sprayVel = Vector2.Transform(sprayDirection, m);
            if (sprayVel != Vector2.Zero)
            {
                sprayVel.Normalize();
            }
            Particle p = new Particle(location, Game1.Assets, squareParticle, sprayVel * rand.Next(50, 380) + (bodyVelocity), Vector2.Zero, 500, 100, Color.SteelBlue * .8f);
            ice.Add(p);
            p.opacity = .8f;
            p.scale = rand.Next(3, 7);
            // rand.Next(1, 4) yields 1 to 3. A 1 gives a dimmer chip at opacity .5, a 3 gives a
            // lighter blue, and a 2 keeps the constructor's colour at opacity .8. opacity feeds
            // the fade in Update from one second on.
            int i = rand.Next(1, 4);
            if (i == 1)
            {
                p.tintColor = Color.SteelBlue * .6f;
                p.opacity = .5f;
            }
            else if (i == 3)
            {
                p.tintColor = Color.LightSteelBlue * .8f;
                p.opacity = .8f;
            }
        }
        /// <summary>
        /// Leaves one trail square moving at 70% of velocity. opacity is stored because Update
        /// rebuilds the alpha from it every frame.
        /// </summary>
        public static void addPuckTrail(Vector2 location, Vector2 velocity, float opacity)
        {
            Particle p = new Particle(location, Game1.Assets, new Rectangle(25, 0, 25, 25), velocity * .7f, Vector2.Zero, 200, 8, Color.Black * opacity);
            puckTrail.Add(p);
            p.scale = 4;
            p.opacity = opacity;
        }
        //dustcloud
        public static void addSmokeCloud(Vector2 location, Vector2 velocity)
        {
            // Eight-frame cloud, made of the starting rectangle plus seven added along the sheet,
            // drawn at scale 4 with a 60% Azure tint.
            Particle p = new Particle(location, Game1.Assets, new Rectangle(0, 175, 25, 25), velocity, Vector2.Zero, 500, 39, Color.Azure);
            p.AddFrame(new Rectangle(25, 175, 25, 25));
            p.AddFrame(new Rectangle(50, 175, 25, 25));
            p.AddFrame(new Rectangle(75, 175, 25, 25));
            p.AddFrame(new Rectangle(100, 175, 25, 25));
            p.AddFrame(new Rectangle(125, 175, 25, 25));
            p.AddFrame(new Rectangle(0, 200, 25, 25));
            p.AddFrame(new Rectangle(25, 200, 25, 25));
            p.scale = 4;
            standards.Add(p);
            p.TintColor = Color.Azure * .6f;

        }
        /// <summary>
        /// Like addSmokeCloud, but the start frame equals the first added one, so that frame shows
        /// twice. Velocity is turned by -40 to 40 degrees, the seventh argument is a random 10 to
        /// 24, acceleration is -5 on Y, frames advance every .05 seconds, and the tint is gray.
        /// </summary>
        public static void addSmokeCloud3(Vector2 location, Vector2 velocity)
        {
            int degrees = rand.Next(-40, 41);
            Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(degrees));
            Vector2 sprayVel = Vector2.Transform(velocity, m);
            Particle p = new Particle(location, Game1.Assets, new Rectangle(25, 175, 25, 25), sprayVel, Vector2.Zero, 500, rand.Next(10,25), Color.Azure);
            p.AddFrame(new Rectangle(25, 175, 25, 25));
            p.AddFrame(new Rectangle(50, 175, 25, 25));
            p.AddFrame(new Rectangle(75, 175, 25, 25));
            p.AddFrame(new Rectangle(100, 175, 25, 25));
            p.AddFrame(new Rectangle(125, 175, 25, 25));
            p.AddFrame(new Rectangle(0, 200, 25, 25));
            p.AddFrame(new Rectangle(25, 200, 25, 25));
            p.scale = 4;
            p.acceleration = new Vector2(0, -5);
            p.frameTime = .05f;
            standards.Add(p);
            p.TintColor = Color.Gray * .6f;

        }
        /// <summary>
        /// Same as addSmokeCloud except for a fainter 45% tint.
        /// </summary>
        public static void addSmokeCloud2(Vector2 location, Vector2 velocity)
        {
            Particle p = new Particle(location, Game1.Assets, new Rectangle(0, 175, 25, 25), velocity, Vector2.Zero, 500, 39, Color.Azure);
            p.AddFrame(new Rectangle(25, 175, 25, 25));
            p.AddFrame(new Rectangle(50, 175, 25, 25));
            p.AddFrame(new Rectangle(75, 175, 25, 25));
            p.AddFrame(new Rectangle(100, 175, 25, 25));
            p.AddFrame(new Rectangle(125, 175, 25, 25));
            p.AddFrame(new Rectangle(0, 200, 25, 25));
            p.AddFrame(new Rectangle(25, 200, 25, 25));
            p.scale = 4;
            standards.Add(p);
            p.TintColor = Color.Azure * .45f;

        }
        /// <summary>
        /// Two-frame red puff whose frames change every .04 seconds, with a seventh argument of 20.
        /// </summary>
        public static void addSmokeCloud4(Vector2 location, Vector2 velocity)
        {
            Particle p = new Particle(location, Game1.Assets, new Rectangle(50, 175, 25, 25), velocity, Vector2.Zero, 500, 20, Color.Red);
            p.AddFrame(new Rectangle(75, 175, 25, 25));
            p.scale = 4;
            standards.Add(p);
            p.frameTime = .04f;
            p.TintColor = Color.Red * .8f;

        }
        /// <summary>
        /// Draws two dotted lines from origin along aim, rotated by plus and minus charge *
        /// accuracy degrees, so the spread widens as charge grows: charge .5 with accuracy 20 gives
        /// lines at ±10 degrees. aim is scaled to length 30 so the dots sit 30 apart. A zero aim
        /// puts every dot on origin.
        /// </summary>
        public static void drawAimingLine(Vector2 origin, Vector2 aim, SpriteBatch spriteBatch, float charge, int accuracy)
        {
            if (aim != Vector2.Zero)
            {
                aim.Normalize();
                aim *= 30;
            }
            // constAim keeps the unrotated aim, so the second line rotates from it and not from
            // the already rotated first line.
            Vector2 constAim = aim;
            {
                Matrix m = Matrix.CreateRotationZ(MathHelper.ToRadians(charge * accuracy));
                aim = Vector2.Transform(aim, m);
                for (int i = 0; i < 10; i++)
                {
                    // Ten 4 by 4 dots fade from full black at the player to 10% at the last one (1
                    // - i / 10).
                    spriteBatch.Draw(Game1.Assets, origin + (aim * i), squareParticle, Color.Black * (1 - ((float)i / 10)), 0, Vector2.Zero, 4, SpriteEffects.None, 1f);
                }
            }
            {
                Matrix m = Matrix.CreateRotationZ(-MathHelper.ToRadians(charge * accuracy));
                aim = constAim;
                aim = Vector2.Transform(aim, m);
                for (int i = 0; i < 10; i++)
                {
                    spriteBatch.Draw(Game1.Assets, origin + (aim * i), squareParticle, Color.Black * (1 - ((float)i / 10)), 0, Vector2.Zero, 4, SpriteEffects.None, 1f);
                }
            }
        }

        /// <summary>
        /// origin is already in screen space, while destination goes through Camera.Transform here.
        /// Dots are 30 apart and num is distance / 30, truncated: a distance of 250 gives 8 dots
        /// covering 0 to 210. Beyond 600 nothing is drawn, so at most 20 dots appear.
        /// </summary>
        public static void drawPassingLines(SpriteBatch spriteBatch, Vector2 origin, Vector2 destination)
        {
            Vector2 aim = Camera.Transform(destination) - origin;
            float distance = Vector2.Distance(Camera.Transform(destination), origin);
            int num = (int)(distance / 30f);
            if (aim != Vector2.Zero)
            {
                aim.Normalize();
                aim *= 30;
            }
            if (distance <= 600f)
                for (int i = 0; i < num; i++)
                {
                    spriteBatch.Draw(Game1.Assets, origin + (aim * i), squareParticle, Color.Black, 0, Vector2.Zero, 4, SpriteEffects.None, 1f);
                }
        }

    }
}
