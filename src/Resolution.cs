/*
 * Holds one selectable display mode: its width and height, a zoom factor and a base size, with a
 * visible area derived from the zoom at construction and a "W x H" label.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Input.Touch;

namespace BloodHockey
{
  public class Resolution
  {
    public int width = 1024;
    public int height = 768;
    public float zoomFactor = 1;
    public float menuZoom = 1;
    public int baseWidth = 1024, baseHeight = 768;

    public int virtualWidth = 0;
    public int virtualHeight = 0;

    public int id = 0;

    public Resolution(int Width, int Height, float ZoomFactor, int baseW, int baseH, int ID)
    {
      width = Width;
      height = Height;
      id = ID;
      zoomFactor = ZoomFactor;
      baseWidth = baseW;
      baseHeight = baseH;

      // For example, width 1920 with zoom 2 gives 1920 - 0.5 × 1920 × 0.5 = 1440. The height uses
      // baseHeight, so a base of 768 gives 768 - 192 = 576. Both values are computed only here.
      virtualWidth = (int)(width - (1.0f / zoomFactor) * width * 0.5f);
      virtualHeight = (int)(baseHeight - (1.0f / zoomFactor) * baseHeight * 0.5f);

    }

    /// <summary>
    /// Same as the constructor above plus a menu zoom; the other constructor leaves menuZoom at 1.
    /// </summary>
    public Resolution(int Width, int Height, float ZoomFactor, int baseW, int baseH, int ID, float MenuZoom)
    {
      width = Width;
      height = Height;
      id = ID;
      zoomFactor = ZoomFactor;
      baseWidth = baseW;
      baseHeight = baseH;

      virtualWidth = (int)(width - (1.0f / zoomFactor) * width * 0.5f);
      virtualHeight = (int)(baseHeight - (1.0f / zoomFactor) * baseHeight * 0.5f);

      menuZoom = MenuZoom;
    }

    public string getString()
    {
      // For example, 1920 and 1080 give "1920 x 1080".
      return width + " x " + height;
    }

  }
}
