/*
 * Holds one participant's controller index, input method, team and numeric id, and constructing
 * one also adds it to GameManager's list for its team.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Common.PhysicsLogic;
using FarseerPhysics.Collision;
using FarseerPhysics.Controllers;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.DebugView;
using Steamworks;

namespace BloodHockey
{
    public class Player
    {
        public int indexBeingControlled = 0;

        public controlMethod controlBeingUsed = controlMethod.mouse;
        public team playerTeam = team.home;

        public int id = 0;
        
        public enum controlMethod
        {
            mouse,
            gp1,
            gp2,
            gp3,
            gp4,
            keyboard,
            gamepad
        }
        public enum team
        {
            away,
            home,
        }

        public Player(int startingIndex, controlMethod pref, team prefTeam, int _id)
        {
            indexBeingControlled = startingIndex;
            controlBeingUsed = pref;
            playerTeam = prefTeam;
            id = _id;
            
            // Only team.home goes to the home list and every other value goes to the away list. A
            // Player built twice is added twice, since nothing checks for an existing entry.
            if(playerTeam == team.home)
            {
                GameManager.HomePlayerList.Add(this);
            }
            else
            {
                GameManager.AwayPlayerList.Add(this);
            }
        }
    }
   
}
