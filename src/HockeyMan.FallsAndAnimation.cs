/*
 * Handles what happens to a hockey player when hit, and advances the per-state animation and
 * timers each update. Checks and punches call detectCheckCollisions, which finds nearby players
 * that can still be hit and calls fall on each of them. fall rolls a random number against a
 * chance from calculateFallPercentage to choose between a short stun and a full knockdown; it also
 * plays sounds, sprays particles, records stats, pushes the body and knocks a carried puck loose.
 * push and fall2 skip the roll and force a stun or a knockdown. AdvanceAnimation is the per-frame
 * driver: it switches on state, moves frame counters and timers, and returns the player to skating
 * once a state's time runs out. AIShootPuck releases the first puck in PhysicsManager.puckList
 * toward AITarget.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using FarseerPhysics;
using FarseerPhysics.Dynamics;

namespace BloodHockey
{
    public partial class HockeyMan
    {

        /// <summary>
        /// Called every update while this player is checking or punching. A victim must be another
        /// player who is not already fallen, injured or stunned and is not a goalie. Because fall
        /// moves the victim into stunned or fallen, the same victim is not hit again on later
        /// frames while that state lasts.
        /// </summary>
        public void detectCheckCollisions()
        {
            foreach (HockeyMan c in GameManager.hockeyPlayerList)
            {
                if (c != this && c.state != HockeyMan.CharacterState.fallen
                    && c.state != HockeyMan.CharacterState.injured
                    && c.state != HockeyMan.CharacterState.stunned
                    && c.playerSize != CharacterSize.Goalie)
                {
                    // Distance is measured between physics body positions, so checkRange is in
                    // simulation units rather than display pixels.
                    if (Vector2.Distance(this.body.Position, c.body.Position) <= checkRange)
                    {
                        // The camera shakes when the victim was carrying the puck, whatever the
                        // outcome of the fall roll.
                        if (c.hasPuck)
                        {
                            Camera.shakeCamera();
                        }
                        // The push direction runs from this player toward the victim, and the
                        // checker's size is passed so the victim's fall chance depends on both
                        // bodies.
                        c.fall(true, c.body.Position - this.body.Position, true, this.playerSize);
                    }
                }
            }
        }

        /// <summary>
        /// Forces a stun with no random roll and no stats. It resets the animation and shot charge
        /// so the stunned animation starts at frame 0. The push uses a fixed magnitude of 500,
        /// larger than any used by fall.
        /// </summary>
        public void push(bool blood, Vector2 bloodVelocity, bool applyForce)
        {
            state = CharacterState.stunned;
            currentFrame = 0;
            timeForCurrentFrame = 0;
            isCharging = false;
            shotCharge = 0;
            // Two copies of the stun sound play together, one at normal pitch and one pitched down
            // by 0.9, layering the effect.
            Game1.stunned.Play(.5f * MenuManager.sfxVolume, 0f, 0);
            Game1.stunned.Play(.5f * MenuManager.sfxVolume, -.9f, 0);

            if (blood)
            {
                // The smoke cloud moves 4.5 times faster than the spray; both velocities are
                // converted from simulation to display units.
                ParticleManager.addSmokeCloud(worldLocation, (ConvertUnits.ToDisplayUnits(bloodVelocity) * 4.5f));
                ParticleManager.addBloodSpray(WorldCenter, ConvertUnits.ToDisplayUnits(bloodVelocity), 25, ConvertUnits.ToDisplayUnits(this.body.LinearVelocity));
            }

            if (applyForce == true)
            {
                // A zero vector cannot be normalized, so no force is applied when no direction was
                // given.
                if (bloodVelocity != Vector2.Zero)
                {
                    bloodVelocity.Normalize();
                    bloodVelocity *= 500;
                    this.body.ApplyForce(bloodVelocity);
                }
            }
        }

        /// <summary>
        /// Looks up the fall chance for a checker and victim pair as one of five constants. Equal
        /// sizes give c_even, and the table is mirrored: Fat checking Skinny gives c_plusTwo, while
        /// Skinny checking Fat gives c_minusTwo. Any pair where either side is not Normal, Skinny
        /// or Fat, such as a goalie or a referee, falls out of the switches and gets 0. fall uses
        /// the result as a threshold on a roll from 0 to 100.
        /// </summary>
        public float calculateFallPercentage(CharacterSize checkerBody, CharacterSize victimBody)
        {
            switch (checkerBody)
            {
                case CharacterSize.Normal:
                    switch (victimBody)
                    {
                        case CharacterSize.Normal: return c_even;
                        case CharacterSize.Skinny: return c_plusOne;
                        case CharacterSize.Fat: return c_minusOne;
                    }
                    break;
                case CharacterSize.Skinny:
                    switch (victimBody)
                    {
                        case CharacterSize.Normal: return c_minusOne;
                        case CharacterSize.Skinny: return c_even;
                        case CharacterSize.Fat: return c_minusTwo;
                    }
                    break;
                case CharacterSize.Fat:
                    switch (victimBody)
                    {
                        case CharacterSize.Normal: return c_plusOne;
                        case CharacterSize.Skinny: return c_plusTwo;
                        case CharacterSize.Fat: return c_even;
                    }
                    break;
            }
            return 0f;
        }

        /// <summary>
        /// Resolves a hit on this player. Outside fighting and riot play, a roll from 0 to 100 is
        /// compared with the fall chance: a roll at or above it gives only a stun, and a roll below
        /// it gives a knockdown. In fighting and riot play the chance is cut to a fifth, so
        /// knockdowns are rarer. Referees always take the knockdown path, since the stun branch
        /// excludes them. A non-referee with a chance of 0 is always only stunned.
        /// </summary>
        public void fall(bool blood, Vector2 bloodVelocity, bool applyForce, CharacterSize checkerBody)
        {

            float fallpercentage = calculateFallPercentage(checkerBody, this.playerSize);
            // Random pitch offset from -0.15 to 0.15 (the upper bound of Next is exclusive), so
            // repeated hits do not sound identical.
            float ranVol = (float)(rand.Next(-15, 16) / 100f);
            if (GameManager.currentGameState != GameManager.gameState.playingFighting && GameManager.currentGameState != GameManager.gameState.Riot)
            {

                // Worked example: with a chance of 40, rolls 0 to 39 knock down (40 of 101
                // outcomes) and rolls 40 to 100 only stun.
                int numtobeat = rand.Next(0, 101);

                if (numtobeat >= fallpercentage && this.playerSize != CharacterSize.referee)
                {
                    state = CharacterState.stunned;
                    currentFrame = 0;
                    timeForCurrentFrame = 0;
                    isCharging = false;
                    shotCharge = 0;
                    Game1.stunned.Play(.5f * MenuManager.sfxVolume,0f + ranVol, 0);
                    Game1.stunned.Play(.5f * MenuManager.sfxVolume, -.9f, 0);
                    // Clearing aimingVector drops any aim the player held. checkCounter is bumped
                    // and checkTimer reset here and in the knockdown branch alike.
                    aimingVector = Vector2.Zero;
                    checkCounter++;
                    checkTimer = 0;
                    // The check is credited to the opposing team of the player who was hit.
                    if (this.team == Team.home) StatsManager.addCheck(StatsManager.Team.Away); else StatsManager.addCheck(StatsManager.Team.Home);

                    if (blood)
                    {
                        ParticleManager.addSmokeCloud(worldLocation, (ConvertUnits.ToDisplayUnits(bloodVelocity) * 4.5f));
                        ParticleManager.addBloodSpray(WorldCenter, ConvertUnits.ToDisplayUnits(bloodVelocity), 25, ConvertUnits.ToDisplayUnits(this.body.LinearVelocity));
                    }

                    if (applyForce == true)
                    {
                        if (bloodVelocity != Vector2.Zero)
                        {
                            bloodVelocity.Normalize();
                            // Hits in normal play push with magnitude 300 in both outcomes.
                            bloodVelocity *= 300;
                            this.body.ApplyForce(bloodVelocity);
                        }
                    }
                }
                else
                {
                    // Knockdown branch: the player enters fallen, and AdvanceAnimation keeps them
                    // there for at least fallenThreshold seconds.
                    state = CharacterState.fallen;
                    timeForCurrentFrame = 0;
                    currentFrame = 0;
                    shotCharge = 0;
                    isCharging = false;
                    aimingVector = Vector2.Zero;
                    checkCounter++;
                    checkTimer = 0;
                    Game1.stunned.Play(.5f * MenuManager.sfxVolume, 0f + ranVol, 0);
                    Game1.stunned.Play(.5f * MenuManager.sfxVolume, -.9f, 0);

                    

                    // An extra fall sound plays on top of the layered stun sound.
                    Game1.fallen.Play(.5f * MenuManager.sfxVolume, 0f + ranVol, 0);
                    if (this.team == Team.home) StatsManager.addCheck(StatsManager.Team.Away); else StatsManager.addCheck(StatsManager.Team.Home);
                    // A knockdown counts both a check and a fall for the hitting side.
                    if (this.team == Team.home) StatsManager.addFall(StatsManager.Team.Away); else StatsManager.addFall(StatsManager.Team.Home);
                    if (blood)
                    {
                        ParticleManager.addSmokeCloud(worldLocation, (ConvertUnits.ToDisplayUnits(bloodVelocity) * 4.5f));
                        // A knockdown sprays 75 blood particles, against 25 for a stun.
                        ParticleManager.addBloodSpray(WorldCenter, ConvertUnits.ToDisplayUnits(bloodVelocity), 75, ConvertUnits.ToDisplayUnits(this.body.LinearVelocity));
                    }

                    if (applyForce == true)
                    {
                        if (bloodVelocity != Vector2.Zero)
                        {
                            bloodVelocity.Normalize();
                            bloodVelocity *= 300;
                            this.body.ApplyForce(bloodVelocity);
                        }
                    }


                    // A fallen carrier loses the puck. It becomes loose and collidable with every
                    // category again, its cooldown restarts, and it gets a small random shove.
                    if (this.hasPuck == true)
                    {
                        this.hasPuck = false;
                        PhysicsManager.puckList[0].state = Puck.puckState.loose;
                        PhysicsManager.puckList[0].coolDownTimer = 0;
                        PhysicsManager.puckList[0].Collidable = true;
                        PhysicsManager.puckList[0].body.CollidesWith = Category.All;

                        // The shove takes a random direction from 0 to 359 degrees, made by
                        // rotating the unit X vector, and a magnitude from 15 to 49. For example,
                        // angle 90 with magnitude 20 gives a force of about (0, 20).
                        float angle = rand.Next(0, 360);
                        Matrix rotation = Matrix.CreateRotationZ(MathHelper.ToRadians(angle));
                        Vector2 puckForce = Vector2.Transform(Vector2.UnitX, rotation);
                        puckForce *= rand.Next(15, 50);

                        PhysicsManager.puckList[0].body.ApplyForce(puckForce);
                        sanitizePuckDropLocation();
                    }
                }
            }
            else
            {
                int numtobeat = rand.Next(0, 101);
                // Example: a chance of 50 becomes 10, so only rolls 0 to 9 knock down, about one
                // hit in ten.
                fallpercentage *= .2f;

                if (numtobeat >= fallpercentage && this.playerSize != CharacterSize.referee)
                {
                    state = CharacterState.stunned;
                    currentFrame = 0;
                    timeForCurrentFrame = 0;
                    isCharging = false;
                    shotCharge = 0;
                    Game1.stunned.Play(.5f * MenuManager.sfxVolume, 0f + ranVol, 0);
                    Game1.stunned.Play(.5f * MenuManager.sfxVolume, -.9f, 0);
                    if (this.team == Team.home) StatsManager.addCheck(StatsManager.Team.Away); else StatsManager.addCheck(StatsManager.Team.Home);
                    // In riot play the camera shakes only when player 0 is the one stunned.
                    if (GameManager.currentGameState == GameManager.gameState.Riot)
                    {
                        if (playerIndex == 0)
                            Camera.shakeCamera();
                    }

                    if (blood)
                    {
                        ParticleManager.addSmokeCloud(worldLocation, (ConvertUnits.ToDisplayUnits(bloodVelocity) * 4.5f));
                        ParticleManager.addBloodSpray(WorldCenter, ConvertUnits.ToDisplayUnits(bloodVelocity), 25, ConvertUnits.ToDisplayUnits(this.body.LinearVelocity));
                    }

                    if (applyForce == true)
                    {
                        if (bloodVelocity != Vector2.Zero)
                        {
                            bloodVelocity.Normalize();
                            // Pushes in fighting and riot play are weaker: 100 for a stun and 200
                            // for a knockdown.
                            bloodVelocity *= 100;
                            this.body.ApplyForce(bloodVelocity);
                        }
                    }

                }
                else
                {
                    state = CharacterState.fallen;
                    timeForCurrentFrame = 0;
                    currentFrame = 0;
                    shotCharge = 0;
                    isCharging = false;

                    // In fighting and riot play the crowd reacts only to knockdowns, not to stuns.
                    SpectatorManager.makeSpectatorsCelebrate();

                    Game1.stunned.Play(.5f * MenuManager.sfxVolume, 0f + ranVol, 0);
                    Game1.stunned.Play(.5f * MenuManager.sfxVolume, -.9f, 0);

                    

                    Game1.fallen.Play(.5f * MenuManager.sfxVolume, 0f + ranVol, 0);
                    if (this.team == Team.home) StatsManager.addCheck(StatsManager.Team.Away); else StatsManager.addCheck(StatsManager.Team.Home);
                    if (this.team == Team.home) StatsManager.addFall(StatsManager.Team.Away); else StatsManager.addFall(StatsManager.Team.Home);
                    if (blood)
                    {
                        ParticleManager.addSmokeCloud(worldLocation, (ConvertUnits.ToDisplayUnits(bloodVelocity) * 4.5f));
                        ParticleManager.addBloodSpray(WorldCenter, ConvertUnits.ToDisplayUnits(bloodVelocity), 75, ConvertUnits.ToDisplayUnits(this.body.LinearVelocity));
                    }

                    if (applyForce == true)
                    {
                        if (bloodVelocity != Vector2.Zero)
                        {
                            bloodVelocity.Normalize();
                            bloodVelocity *= 200;
                            this.body.ApplyForce(bloodVelocity);
                        }
                    }

                    if (this.hasPuck == true)
                    {
                        this.hasPuck = false;
                        PhysicsManager.puckList[0].state = Puck.puckState.loose;
                        PhysicsManager.puckList[0].coolDownTimer = 0;
                        PhysicsManager.puckList[0].Collidable = true;
                        PhysicsManager.puckList[0].body.CollidesWith = Category.All;

                        float angle = rand.Next(0, 360);
                        Matrix rotation = Matrix.CreateRotationZ(MathHelper.ToRadians(angle));
                        Vector2 puckForce = Vector2.Transform(Vector2.UnitX, rotation);
                        puckForce *= rand.Next(15, 50);

                        PhysicsManager.puckList[0].body.ApplyForce(puckForce);
                        sanitizePuckDropLocation();
                    }
                    // In riot play, player 0 loses one point of riotHealth per knockdown, floored
                    // at 0. AdvanceAnimation only lets player 0 get up while riotHealth stays
                    // above 0.
                    if (GameManager.currentGameState == GameManager.gameState.Riot)
                    {
                        if (playerIndex == 0)
                        {
                            riotHealth--;
                            if (riotHealth <= 0)
                            {
                                riotHealth = 0;
                            }
                            Camera.shakeCamera();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Always knocks this player down, with no roll, and shakes the camera every time. It
        /// records a check and a fall for the hitting side and sprays 75 particles. When a
        /// direction is given it pushes with 200 doubled to 400. A carried puck is freed and shoved
        /// with the same random force as in fall. In riot play, player 0 loses one point of
        /// riotHealth, floored at 0.
        /// </summary>
        public void fall2(bool blood, Vector2 bloodVelocity, bool applyForce, CharacterSize checkerBody)
        {
            float fallpercentage = calculateFallPercentage(checkerBody, this.playerSize);
            float ranVol = (float)(rand.Next(-15, 16) / 100f);
            Camera.shakeCamera();

            int numtobeat = rand.Next(0, 101);
            fallpercentage *= .2f;

            state = CharacterState.fallen;
            timeForCurrentFrame = 0;
            currentFrame = 0;
            shotCharge = 0;
            isCharging = false;
            Game1.stunned.Play(.5f * MenuManager.sfxVolume, 0f + ranVol, 0);
            Game1.stunned.Play(.5f * MenuManager.sfxVolume, -.9f, 0);



            Game1.fallen.Play(.5f * MenuManager.sfxVolume, 0f + ranVol, 0);
            if (this.team == Team.home) StatsManager.addCheck(StatsManager.Team.Away); else StatsManager.addCheck(StatsManager.Team.Home);
            if (this.team == Team.home) StatsManager.addFall(StatsManager.Team.Away); else StatsManager.addFall(StatsManager.Team.Home);
            if (blood)
            {
                ParticleManager.addSmokeCloud(worldLocation, (ConvertUnits.ToDisplayUnits(bloodVelocity) * 4.5f));
                ParticleManager.addBloodSpray(WorldCenter, ConvertUnits.ToDisplayUnits(bloodVelocity), 75, ConvertUnits.ToDisplayUnits(this.body.LinearVelocity));
            }

            if (applyForce == true)
            {
                if (bloodVelocity != Vector2.Zero)
                {
                    bloodVelocity.Normalize();
                    bloodVelocity *= 200;
                    this.body.ApplyForce(bloodVelocity*2);
                }
            }


            if (this.hasPuck == true)
            {
                this.hasPuck = false;
                PhysicsManager.puckList[0].state = Puck.puckState.loose;
                PhysicsManager.puckList[0].coolDownTimer = 0;
                PhysicsManager.puckList[0].Collidable = true;
                PhysicsManager.puckList[0].body.CollidesWith = Category.All;

                float angle = rand.Next(0, 360);
                Matrix rotation = Matrix.CreateRotationZ(MathHelper.ToRadians(angle));
                Vector2 puckForce = Vector2.Transform(Vector2.UnitX, rotation);
                puckForce *= rand.Next(15, 50);

                PhysicsManager.puckList[0].body.ApplyForce(puckForce);
            }
            if (GameManager.currentGameState == GameManager.gameState.Riot)
            {
                if (playerIndex == 0)
                {
                    riotHealth--;
                    if (riotHealth <= 0)
                    {
                        riotHealth = 0;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Per-update driver for the current state. Elapsed time is scaled by
        /// GameManager.timeScale, so slow motion stretches every timer below. Most states count a
        /// timer up to a limit, then either advance currentFrame modulo the animation length or
        /// switch back to skating.
        /// </summary>
        public virtual void AdvanceAnimation(GameTime gameTime)
        {

            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;
            
            switch(state)
            {
                case CharacterState.skating:
                    // Skating frames advance only while accelerating and not Expired.
                    if (isAccelerating)
                    {
                        if (!Expired)
                        {
                            timeForCurrentFrame += elapsed;
                            if (timeForCurrentFrame >= FrameTimeSkating)
                            {

                                // The modulo uses Count - 1, so with 5 skating frames the cycle
                                // runs 0, 1, 2, 3.
                                currentFrame = (currentFrame + 1) % (AnimationSkatingSide.Count -1);
                                timeForCurrentFrame = 0;
                                skateSoundAlternate = !skateSoundAlternate;
                                if (skateSoundAlternate && hasPuck)
                                {
                                    float ranVol = (float)(rand.Next(-10, 11));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Idle frames advance on idleTimer only while facing left or right, with
                        // the same Count - 1 wrap.
                        if (this.direction == CharacterDirection.left || this.direction == CharacterDirection.right)
                        {
                            idleTimer += elapsed;
                            if (idleTimer >= idleTime)
                            {
                                currentFrame = (currentFrame + 1) % (AnimationIdle.Count - 1);
                                idleTimer = 0;
                            }
                        }
                    }

                    // The punch cooldown recovers only while skating in fighting or riot play;
                    // punching sets it back to 0 when the punch ends.
                    if (GameManager.currentGameState == GameManager.gameState.playingFighting || GameManager.currentGameState == GameManager.gameState.Riot)
                    {
                        punchCoolDownTimer += elapsed;
                    }
                    break;
                case CharacterState.shooting:
                    // While charging, frame 1 is held and timeForCurrentFrame is pinned at 0, so
                    // the release phase starts timing from zero. Charge grows by chargeRate per
                    // second and is capped at 1. Charge particles appear once it reaches 0.15.
                    if (isCharging)
                    {
                        timeForCurrentFrame = 0;
                        currentFrame = 1;
                        if (shotCharge >= 0.15f)
                        {
                            ParticleManager.addChargeParticle(WorldCenter, playerIndex, shotCharge);
                        }
                        shotCharge += elapsed * chargeRate;
                        if (shotCharge >= 1) shotCharge = 1;

                    }
                    else if (isShotCooldown == false)
                    {
                        // Release phase: frame 0 shows until shotTime passes. Then the frame
                        // becomes 1 when the animation has more than one frame, and the cooldown
                        // phase begins with timeForCurrentFrame back at 0.
                        shooting = true;
                        currentFrame = 0;
                        timeForCurrentFrame += elapsed;
                        if (timeForCurrentFrame >= shotTime)
                        {
                            currentFrame = (currentFrame + 1) % AnimationShooting.Count;
                            timeForCurrentFrame = 0;
                            isShotCooldown = true;
                            ShotCooldownTimer = 0;
                        }
                        // shootPuck runs only for a controlled player holding the puck, using the
                        // control of whoever is controlling this index.
                        if (hasPuck)
                        {
                            if (this.isControlled)
                                shootPuck(GameManager.getPlayerByIndexBeingControlled(this.playerIndex).controlBeingUsed);
                        }
                        // Charge is cleared after shootPuck is called, so that call still sees the
                        // accumulated value.
                        shotCharge = 0;
                    }
                    else if (isShotCooldown == true)
                    {
                        // Cooldown holds frame 1 and returns to skating once timeForCurrentFrame
                        // reaches coolDownTime.
                        currentFrame = 1;
                        timeForCurrentFrame += elapsed;
                        if (timeForCurrentFrame >= coolDownTime)
                        {
                            state = CharacterState.skating;
                            isShotCooldown = false;
                            shooting = false;
                        }
                    }
                break;
                case CharacterState.checking:
                    // checkCoolDown is held at 0 for the whole check. Every update in this state
                    // tests for hits until checkingTime passes.
                    timeForCurrentFrame += elapsed;
                    this.checkCoolDown = 0;
                    detectCheckCollisions();
                    if (timeForCurrentFrame >= checkingTime)
                    {
                        state = CharacterState.skating;

                    }
                break;
                case CharacterState.fallen:
                    timeForCurrentFrame += elapsed;
                    // Frame 0 shows for the first 0.08 s and frame 1 up to 0.16 s; after that,
                    // frame 2 is held.
                    if (timeForCurrentFrame <= .08f)
                    {
                        currentFrame = 0;
                    }
                    else if (timeForCurrentFrame <= .16f)
                    {
                        currentFrame = 1;
                    }
                    else
                        currentFrame = 2;
                    if (timeForCurrentFrame >= fallenThreshold)
                    {
                        // Fallen players stay down during fighting and fight celebration. In riot
                        // play only player 0 with riotHealth above 0 gets up, so every other
                        // player, and player 0 at 0 health, stays fallen.
                        if (GameManager.currentGameState != GameManager.gameState.playingFighting && GameManager.currentGameState != GameManager.gameState.fightCelebration)
                        {
                            if (GameManager.currentGameState != GameManager.gameState.Riot)
                            {
                                state = CharacterState.skating;
                                shooting = false;
                                isCharging = false;
                                isShotCooldown = false;
                            }
                            else
                            {
                                if (GameManager.currentGameState == GameManager.gameState.Riot && playerIndex == 0 && riotHealth > 0)
                                {
                                    state = CharacterState.skating;
                                    shooting = false;
                                    isCharging = false;
                                    isShotCooldown = false;
                                }
                            }
                            
                        }
                    }
                    break;
                case CharacterState.stunned:
                    timeForCurrentFrame += elapsed;
                    if (timeForCurrentFrame <= .08f)
                        currentFrame = 0;
                    else if (timeForCurrentFrame <= .16f)
                        currentFrame = 1;
                    else
                        currentFrame = 2;

                    // Unlike fallen, stunned always ends after stunnedTime, in any game state.
                    if (timeForCurrentFrame >= stunnedTime)
                    {
                        state = CharacterState.skating;
                        shooting = false;
                        isCharging = false;
                        isShotCooldown = false;
                        }
                    break;
                case CharacterState.punching:
                    // Punches use the same hit test as checks, so each update a punch can stun or
                    // knock down any eligible player within checkRange.
                    detectCheckCollisions();
                    punchTimer += elapsed;
                    if (punchTimer>= punchDuration)
                    {
                        state = CharacterState.skating;
                        punchTimer = 0;
                        punchCoolDownTimer = 0;
                    }
                    break;
                case CharacterState.celebrating:
                    celebrationTimer += elapsed;
                    if (celebrationTimer >= celebrationTime)
                    {
                        
                        // Each wrap back to frame 0 gives a skinny player a random hop.
                        currentFrame = (currentFrame +1 )% AnimationCelebration.Count;
                        celebrationTimer = 0;
                        if (currentFrame == 0 && playerSize == CharacterSize.Skinny)
                        {
                            // Each component is from -20 to 19. A zero vector is left
                            // unnormalized, so the applied force is then zero; otherwise the hop
                            // has magnitude 40.
                            Vector2 pushVector = new Vector2(rand.Next(-20, 20), rand.Next(-20, 20));

                            if (pushVector != Vector2.Zero)
                            {
                                pushVector.Normalize();
                                pushVector *= 40;
                            }
                            this.body.ApplyForce(pushVector);
                            float angle = MathHelper.ToDegrees(VectorToAngle(pushVector));
                            // The sprite is flipped horizontally when the hop's angle lies from
                            // -90 to 90 degrees, and drawn normally otherwise.
                            if(angle<=90 && angle >= -90)
                                effect = SpriteEffects.FlipHorizontally;
                            else
                                effect = SpriteEffects.None;
                        }
                    }
                        break;
                case CharacterState.angry:
                    angryTimer += elapsed;
                    if (angryTimer >= angryTime)
                    {
                        currentFrame = (currentFrame + 1) % AnimationMad.Count;
                        angryTimer = 0;
                    }
                    break;
                case CharacterState.fightLoss:
                    fightLossTimer += elapsed;
                        // A skinny loser emits vomit on every update while on frame 1. It is
                        // offset 16 pixels right when the sprite is flipped and 16 pixels left
                        // otherwise, and 10 pixels up in both cases.
                        if(playerSize == CharacterSize.Skinny)
                        {
                            if(currentFrame == 1)
                            {
                                if (effect == SpriteEffects.FlipHorizontally)
                                    ParticleManager.addVomit(ConvertUnits.ToDisplayUnits(this.body.Position) + new Vector2(16, -10), new Vector2(0, 5), 1, new Vector2(0, 0));
                                else
                                    ParticleManager.addVomit(ConvertUnits.ToDisplayUnits(this.body.Position) + new Vector2(-16, -10), new Vector2(0, 5), 1, new Vector2(0, 0));
                            }
                        }

                    if (fightLossTimer >= fightLossTime)
                    {
                        currentFrame = (currentFrame + 1) % AnimationFightLoss.Count;
                        fightLossTimer = 0;
                    }
                    break;
                case CharacterState.fightWin:
                    fightWinTimer += elapsed;
                    if (fightWinTimer >= fightWinTime)
                    {
                        currentFrame = (currentFrame + 1) % AnimationFightWin.Count;
                        fightWinTimer = 0;
                    }
                    break;
                case CharacterState.injured:
                    injuryAnimationTimer += elapsed;
                    // injuryTimer counts only in playingNormal, so time in other game states does
                    // not shorten the injury, while the animation keeps running.
                    if(GameManager.currentGameState == GameManager.gameState.playingNormal)
                    injuryTimer += elapsed;
                    // On each animation tick the player leaks blood and advances a frame. The
                    // player also gets a tiny random push of magnitude 4 (none if the vector is
                    // zero) and a fresh shake offset from -3 to 3 on each axis.
                    if (injuryAnimationTimer >= injuryAnimationTime)
                    {
                        ParticleManager.addBloodLeak(ConvertUnits.ToDisplayUnits(this.body.Position), new Vector2(0, -20), 6, new Vector2(0, 50));
                        currentFrame = (currentFrame + 1) % AnimationInjury.Count;
                        injuryAnimationTimer = 0;
                        Vector2 pushVector = new Vector2(rand.Next(-20, 20), rand.Next(-20, 20));

                        if (pushVector != Vector2.Zero)
                        {
                            pushVector.Normalize();
                            pushVector *= 4;
                        }
                        this.body.ApplyForce(pushVector);
                        float angle = MathHelper.ToDegrees(VectorToAngle(pushVector));
                        shakeOffset = Vector2.Zero;

                        shakeOffset += new Vector2(rand.Next(-3, 4) * 1, rand.Next(-3, 4) * 1);
                    }
                    // The injury ends after injuryDuration seconds of normal play.
                    if(injuryTimer >= injuryDuration)
                    {
                        injuryTimer = 0;
                        state = CharacterState.skating;
                        shooting = false;
                        isCharging = false;
                        isShotCooldown = false;
                    }
                    break;
                case CharacterState.faceoff:
                    // faceOffTimer runs only while faceOffing. When it reaches faceOffTime, the
                    // face-off ends and the cooldown timer restarts from 0.
                    if(faceOffing == true)
                    {
                        faceOffTimer += elapsed;
                        if(faceOffTimer>= faceOffTime)
                        {
                            faceOffCoolDownTimer = 0;
                            faceOffing = false;

                        }
                    }
                    // The cooldown timer runs on every update in this state. faceOffCooledDown is
                    // only ever set true here, never cleared.
                    faceOffCoolDownTimer += elapsed;
                    if(faceOffCoolDownTimer>=faceOffCoolDownThreshold)
                    {
                        faceOffCooledDown = true;
                    }
                    break;
                case CharacterState.RiotAngry:
                    RiotAngryFrameTimer += elapsed;
                    // Wraps with an explicit bound check: with 4 frames, frame 3 goes to 4 and is
                    // reset to 0 in the same update.
                    if(RiotAngryFrameTimer > RiotAngryFrameTime)
                    {
                        currentFrame++;
                        RiotAngryFrameTimer = 0;
                        if (currentFrame > AnimationRiotAngry.Count - 1)
                        {
                            currentFrame = 0;
                        }
                    }
                    break;

            }      
        }

        /// <summary>
        /// Shoots the puck from this AI player toward AITarget. The first puck is moved onto this
        /// player's body, made loose and collidable with everything, and has its cooldown reset
        /// before any impulse. Accuracy spread grows with shotCharge, and shot strength grows with
        /// shotCharge plus chargeMomentun. The shot counts for this player's own team.
        /// </summary>
        public void AIShootPuck()
        {
            hasPuck = false;
            PhysicsManager.puckList[0].state = Puck.puckState.loose;
            PhysicsManager.puckList[0].body.Position = this.body.Position;
            PhysicsManager.puckList[0].body.CollidesWith = Category.All;
            PhysicsManager.puckList[0].coolDownTimer = 0;

            // Stops the charge sound before the two layered shoot sounds play.
            chargeInstance.Stop();
            Game1.shoot.Play(.8f * MenuManager.sfxVolume, 0, 0);
            Game1.shoot.Play(.8f * MenuManager.sfxVolume, -.6f, 0);

            // Spread in degrees scales with charge. With accuracy 10 and shotCharge 0.5 the call
            // is Next(-5, 5), giving -5 to 4 degrees. With zero charge both bounds are 0, so the
            // shot goes straight.
            int accuracy_mod = rand.Next((int)(-accuracy * shotCharge), (int)((accuracy +1) * shotCharge));
            Matrix r = Matrix.CreateRotationZ(MathHelper.ToRadians(accuracy_mod));
            // Both AITarget and the converted body position are in display units; only the
            // direction is kept after normalizing.
            aimingVector = AITarget - (ConvertUnits.ToDisplayUnits(this.body.Position));
            if (aimingVector != Vector2.Zero)
            {
                aimingVector.Normalize();
                aimingVector = Vector2.Transform(aimingVector, r);
                // Impulse magnitude is 1.2 plus 1.1 times the clamped sum, so it ranges from 1.2
                // to 2.3; a sum of 0.5 gives 1.75. If the aim vector is zero, no impulse is
                // applied and the puck stays loose at the player.
                PhysicsManager.puckList[0].body.ApplyLinearImpulse(aimingVector * (1.2f + 1.1f * MathHelper.Clamp(shotCharge + chargeMomentun, 0, 1)));
            }
            // Charging and charge are cleared only after the shot, so the spread and strength
            // above use the held charge.
            isCharging = false;
            shotCharge = 0;
            if (team == Team.home) StatsManager.addShot(StatsManager.Team.Home); else StatsManager.addShot(StatsManager.Team.Away);
        }

    }
}
