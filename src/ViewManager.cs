/*
 * Keeps the game's display settings in static fields: full-screen and vertical-sync flags, the
 * chosen resolution, and lists of the defined resolutions and those the graphics adapter supports.
 * populateResolutions fills both lists. It needs Game1.thisGame's GraphicsDevice to exist already,
 * and it must run only once because it never clears the lists. setResolution records the choice
 * and passes it to Game1.setResolution. The two text methods turn the flags into "on" or "off".
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;



namespace BloodHockey
{
    static class ViewManager
    {
        #region Properties



        public static bool isFullScreen = true;
        public static bool vSync = true;
        /// <summary>
        /// Kept in step with resolutionID only by setResolution, so assigning either field directly
        /// can leave them disagreeing.
        /// </summary>
        public static Resolution currentResolution;
        public static bool isSet = false;
        /// <summary>
        /// Filled by populateResolutions with every defined resolution, in id order.
        /// </summary>
        static public List<Resolution> resolutionList = new List<Resolution>();
        /// <summary>
        /// Holds the defined resolutions whose size matches a mode the adapter reports, in the
        /// adapter's mode order.
        /// </summary>
        static public List<Resolution> supportedResolutionList = new List<Resolution>();
        static public int resolutionID = 0;


        #endregion

        #region Methods

        static public void initialize()
        {


        }

        /// <summary>
        /// Stores the resolution and its id first, then hands the same object to
        /// Game1.setResolution.
        /// </summary>
        static public void setResolution(Resolution res)
        {
            currentResolution = res;
            resolutionID = res.id;
            Game1.setResolution(res);
        }

        /// <summary>
        /// Creates all the possible resolutions available in the game. 
        /// </summary>
        static public void populateResolutions()
        {
            //Creates and adds all the possible resolutions to the resolution list
            //1
            Resolution res = new Resolution(1024, 768, 1.0f, 1024, 768, 0);
            // Ids run from 0 to 14 in insertion order, so each id equals its index here. For
            // example, resolutionList[3] is the 1280x720 entry while the order is kept.
            resolutionList.Add(res);
            //2
            res = new Resolution(1280, 800, 1.125f, 1280, 800, 1);
            resolutionList.Add(res);
            //3
            res = new Resolution(1280, 768, 1.125f, 1280, 768, 2);
            resolutionList.Add(res);
            //4
            res = new Resolution(1280, 720, 1.0f, 1280, 720, 3, 0.8f);
            resolutionList.Add(res);
            //5
            res = new Resolution(1280, 1024, 1.25f, 1280, 1024, 4);
            resolutionList.Add(res);
            //6
            res = new Resolution(1360, 768, 1.125f, 1360, 768, 5);
            resolutionList.Add(res);
            //7
            res = new Resolution(1366, 768, 1.125f, 1366, 768, 6);
            resolutionList.Add(res);
            //8
            res = new Resolution(1440, 900, 1.25f, 1440, 900, 7);
            resolutionList.Add(res);
            //9
            res = new Resolution(1536, 864, 1.2f, 1536, 864, 8);
            resolutionList.Add(res);
            //10
            res = new Resolution(1600, 900, 1.25f, 1600, 900, 9, 1.0f);
            resolutionList.Add(res);
            //11
            res = new Resolution(1680, 1050, 1.5f, 1680, 1050, 10, 1.0f);
            resolutionList.Add(res);
            //12
            res = new Resolution(1920, 1080, 1.5f, 1920, 1080, 11, 1.0f);
            resolutionList.Add(res);
            //13
            res = new Resolution(1920, 1200, 1.5f, 1920, 1200, 12, 1.0f);
            resolutionList.Add(res);
            //14
            res = new Resolution(2560, 1440, 2f, 2560, 1440, 13, 1.5f);
            resolutionList.Add(res);
            //15
            res = new Resolution(3840, 2160, 3.0f, 3840, 2160, 14, 2.0f);
            resolutionList.Add(res);

            //Goes through all the supported resolutions and determines which ones the monitor can do
            //Then it adds them to supportedResolutionList
            //Loops through every supported mode.
            foreach (DisplayMode i in Game1.thisGame.GraphicsDevice.Adapter.SupportedDisplayModes)
            {
                //Loops through resolutionList to determine which is most applicable
                foreach (Resolution x in resolutionList)
                {
                    //If a supported Display and a defined Resolution share width and height, add it to supportedResolutionLIst
                    if (x.width == i.Width && x.height == i.Height)
                    {
                        // One entry is added for each matching display mode. If the adapter lists
                        // several modes of the same size, that resolution appears here once per
                        // mode.
                        supportedResolutionList.Add(x);
                        // Every defined width and height pair is unique, so the first match is the
                        // only one and the search can stop.
                        break;
                    }
                }
            }


        }
        /// <summary>
        /// Returns lowercase "on" when isFullScreen is true, otherwise "off".
        /// </summary>
        static public string fullScreenToText()
        {
            if (isFullScreen)
                return "on";
            else
                return "off";
        }

        /// <summary>
        /// Returns lowercase "on" when vSync is true, otherwise "off".
        /// </summary>
        static public string vSyncToText()
        {
            if (vSync)
                return "on";
            else
                return "off";
        }
        #endregion
    }
}
