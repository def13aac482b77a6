/*
 * Holds the class's state: a texture and current frame index for drawing, two sound-effect
 * instances, a random generator, and a Farseer physics body with its fixture.
 */
using System;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Dynamics.Joints;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace BloodHockey
{
    public partial class HockeyMan
    {
        public Texture2D Texture;
        public SoundEffectInstance shotChargeSound;
        public Random rand;
        private SoundEffectInstance chargeInstance;
        public int currentFrame;
        public FarseerPhysics.Dynamics.Body body;
        /// <summary>
        /// In Farseer, a fixture attaches a shape and material to a body.
        /// </summary>
        public FarseerPhysics.Dynamics.Fixture fixture;
    }
}
