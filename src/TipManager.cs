/*
 * Keeps a list of gameplay tips and picks one of them at random as currentTip. populateTips adds
 * the six tips and then calls getRandomTip, so the tip is set as soon as the list is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace BloodHockey
{
    static class TipManager
    {
        public static List<String> tips = new List<string>();
        public static String currentTip = "";
        public static void populateTips()
        {
            tips.Add("tip #1: Use WASD / Thumbstick to aim your passes and shots");
            tips.Add("tip #2: Pass the puck around to lure the goalie out of position");
            tips.Add("tip #3: Charge a pass or a shot to punch through the defense");
            tips.Add("tip #4: Trigger fights by repeatedly checking your opponents");
            tips.Add("tip #5: Score a powerplay by winning a fight and injuring an opponent");
            tips.Add("tip #6: Win in overtime by scoring the first goal");

            getRandomTip();
        }
        public static void getRandomTip()
        {
            // Next's upper bound is excluded, so six tips give indexes 0–5. On an empty list,
            // Next(0, 0) returns 0 and the list lookup throws.
            currentTip = tips[MenuManager.rand.Next(0, tips.Count)];
  
        }

    }
    
}
