/*
 * Shows a dialogue box whose lines are typed out one character at a time, with a short sound on
 * each letter, and draws it over the camera view along with an optional speaker name, pointer,
 * choice cursor and small icons. A constructor copies one to three strings and builds the sprites.
 * Update is called every frame and reveals letters into currentText, currentText2 and currentText3
 * in order until all are shown, then sets completed. Draw reads those growing strings and the
 * completed and skipped flags to decide what to render. Input code calls speedUp, skip and the
 * selection methods, and loadSymbol, loadSymbol2 and loadSymbol3 attach icons that appear once
 * enough letters have been revealed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace BloodHockey
{
    /// <summary>
    /// A single speech box that reveals its text over time. Lines one to three are kept as pairs:
    /// the full string (text, text2, text3) and the part shown so far (currentText, currentText2,
    /// currentText3), with a count and a next-index counter for each.
    /// </summary>
    class TextBubble
    {
        /// <summary>
        /// Full first line. The constructors read its Length, so passing null throws there.
        /// </summary>
        public string text;
        /// <summary>
        /// The part of text revealed so far. Update appends one character per tick, and Draw
        /// renders this instead of text.
        /// </summary>
        public string currentText = "";
        public string text2;
        public string currentText2 = "";
        public string text3;
        public string currentText3 = "";
        /// <summary>
        /// The speaker name. An empty string means no name, and Draw then places the body text at
        /// textOffset instead of textOffset2.
        /// </summary>
        public string name = "";
        public Vector2 origin;
        public Random rand;
        /// <summary>
        /// Set by Update on the first tick after every line is fully revealed. It gates the
        /// continue arrow, the choice cursor and selection movement.
        /// </summary>
        public bool completed = false;
        public bool completed2 = false;
        public bool completed3 = false;
        /// <summary>
        /// Set only by skip. Here it just hides the continue arrow and stops its animation; Update
        /// keeps revealing letters regardless.
        /// </summary>
        public bool skipped = false;
        /// <summary>
        /// Seconds of scaled game time between letters. speedUp sets it to 0, which makes Update
        /// reveal one letter on every call.
        /// </summary>
        public float delayTime = 0.04f;
        /// <summary>
        /// Scaled time gathered since the last letter. It is reset to 0 rather than reduced, so at
        /// most one letter appears per Update. At 60 fps (about 0.0167 s a frame) and a 0.04 s
        /// delay, a letter lands every third frame, which is about 20 per second.
        /// </summary>
        public float delayTimer = 0f;
        public Sprite backgroundSprite;
        public Sprite pointerSprite;
        public Sprite continuerSprite;
        public Sprite selectionSprite;
        public Sprite symbol;
        public Sprite symbol2;
        public Sprite symbol3;
        public TextType textType = TextType.plain;
        public bool isQuestion = false;
        public Lines lines = Lines.one;
        public float width = 300;
        public Color shadowColor = new Color(44, 38, 64);
        /// <summary>
        /// Cached string lengths, set once in the constructor. Changing text after construction
        /// does not update these.
        /// </summary>
        public int letterCount = 0;
        public int letterCount2 = 0;
        public int letterCount3 = 0;
        /// <summary>
        /// Index of the next character to reveal in each line. Draw adds all three together to
        /// decide when icons appear.
        /// </summary>
        public int letterCounter = 0;
        public int letterCounter2 = 0;
        public int letterCounter3 = 0;
        /// <summary>
        /// Index of the highlighted answer (0, 1 or 2). Draw places the cursor only for those three
        /// values.
        /// </summary>
        public int selectionSlot = 0;
        /// <summary>
        /// Number of answers. moveSelectionDown clamps selectionSlot to choices - 1, so with
        /// choices left at 0 moving down sets the slot to -1.
        /// </summary>
        public int choices = 0;
        public int correctChoice = 0;
        public int specialID = 0;
        public bool centered = false;
        /// <summary>
        /// Horizontal shift that is subtracted from every text and background position. When
        /// centered is set it holds the full measured width of the first line.
        /// </summary>
        public Vector2 centeringVector = new Vector2(0, 0);
        /// <summary>
        /// Where the first line sits inside the box when there is no name. With a name, the name
        /// takes this spot and the body starts at textOffset2.
        /// </summary>
        public Vector2 textOffset = new Vector2(20, 12);
        /// <summary>
        /// Eighteen pixels below textOffset (30 - 12). This leaves room for the name line and
        /// matches the 18-pixel line spacing.
        /// </summary>
        public Vector2 textOffset2 = new Vector2(20, 30);
        public Vector2 textOrigin = new Vector2(0, 0);
        /// <summary>
        /// Position of the blinking continue arrow relative to the box's top-left corner.
        /// </summary>
        public Vector2 continuerOffset = new Vector2(460, 72);
        public Vector2 spacing = new Vector2(0, 18);
        /// <summary>
        /// Cursor positions for the three answers. They are 18 pixels apart to match the text lines
        /// at y 12, 30 and 48, and Draw adds a further 18 when a name is shown.
        /// </summary>
        public Vector2 slot1Offset = new Vector2(26, 16);
        public Vector2 slot2Offset = new Vector2(26, 34);
        public Vector2 slot3Offset = new Vector2(26, 52);
        public Color color = Color.Azure;
        public Color nameColor = new Color(37, 226, 205);
        public bool background = true;
        public bool pointer = false;
        public bool showContinuer = true;
        public PointerLocation pointerLocation = PointerLocation.bottom;
        /// <summary>
        /// Pointer position relative to the box, used only when pointerLocation is manual.
        /// </summary>
        public Vector2 manualPointer = new Vector2(0, 0);
        //Symbol stuff
        public bool symbolEnabled = false;
        public bool symbol2Enabled = false;
        public bool symbol3Enabled = false;
        /// <summary>
        /// Number of revealed letters, counted across all lines, at which each icon starts to be
        /// drawn. A value of 0 shows it at once.
        /// </summary>
        public int symbolDrawCounter = 0;
        public int symbol2DrawCounter = 0;
        public int symbol3DrawCounter = 0;
        /// <summary>
        /// Icon offsets from the box's top-left corner. Draw re-adds them every frame so the icons
        /// follow the box.
        /// </summary>
        public Vector2 symbolPosition = new Vector2(0, 0);
        public Vector2 symbol2Position = new Vector2(0, 0);
        public Vector2 symbol3Position = new Vector2(0, 0);
        //constructors

        //single lines
        public TextBubble(Vector2 Origin, string Text, TextType type, bool isCentered, bool isBackgrounded)
        {
            // One-line box without a name. The other five constructors repeat this setup and
            // differ only in how many strings they take, whether they set name, and the value of
            // lines.
            origin = Origin;
            text = Text;
            rand = new Random();
            // With an empty string the count is 0, so the first Update tick that reaches delayTime
            // sets completed without playing a sound.
            letterCount = text.Length;
            textType = type;
            centered = isCentered;
            background = isBackgrounded;
            // textOrigin is only used by the shadowed style, which draws in plain screen space.
            // The plain style instead works from the background sprite's position.
            if (isBackgrounded) textOrigin = origin + textOffset; else textOrigin = origin;
            // Only the first line is measured, even in the two- and three-line constructors. For
            // example, a 200-pixel-wide first line moves the box and all text 200 pixels left.
            if (centered) centeringVector = new Vector2(Game1.font2.MeasureString(text).X, 0);
            // The sprite is built at origin minus centeringVector. Draw overwrites this position
            // only when background is true.
            backgroundSprite = new Sprite(origin - centeringVector, Game1.Assets, new Rectangle(0, 350, 121, 25), Vector2.Zero);
            backgroundSprite.scale = 4;
            backgroundSprite.RelativeCenter = new Vector2(0, 0);
            //pointer
            pointerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(200, 350, 7, 7), Vector2.Zero);
            pointerSprite.scale = 4;
            //continuer
            continuerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(125, 350, 5, 5), Vector2.Zero);
            continuerSprite.scale = 4;
            // AnimateWhenStopped together with the second frame and a 0.5 s frameTime makes the
            // arrow flip between two frames twice a second. It only advances once Update sees
            // completed and not skipped.
            continuerSprite.Animate = true;
            continuerSprite.AnimateWhenStopped = true;
            continuerSprite.AddFrame(new Rectangle(131, 350, 5, 5));
            continuerSprite.frameTime = 0.5f;
            //selection indicator
            selectionSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(150, 350, 7, 7), Vector2.Zero);
            selectionSprite.scale = 2;
        }
        //with Name
        public TextBubble(Vector2 Origin, string Text, TextType type, bool isCentered, bool isBackgrounded, string Name)
        {
            // One-line box with a speaker name. The name is set last, after the same sprite setup
            // as the unnamed form.
            origin = Origin;
            text = Text;
            rand = new Random();
            letterCount = text.Length;
            textType = type;
            centered = isCentered;
            background = isBackgrounded;
            if (isBackgrounded) textOrigin = origin + textOffset; else textOrigin = origin;
            if (centered) centeringVector = new Vector2(Game1.font2.MeasureString(text).X, 0);
            backgroundSprite = new Sprite(origin - centeringVector, Game1.Assets, new Rectangle(0, 350, 121, 25), Vector2.Zero);
            backgroundSprite.scale = 4;
            backgroundSprite.RelativeCenter = new Vector2(0, 0);
            //pointer
            pointerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(200, 350, 7, 7), Vector2.Zero);
            pointerSprite.scale = 4;
            //continuer
            continuerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(125, 350, 5, 5), Vector2.Zero);
            continuerSprite.scale = 4;
            continuerSprite.Animate = true;
            continuerSprite.AnimateWhenStopped = true;
            continuerSprite.AddFrame(new Rectangle(131, 350, 5, 5));
            continuerSprite.frameTime = 0.5f;
            //selection indicator
            selectionSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(150, 350, 7, 7), Vector2.Zero);
            selectionSprite.scale = 2;

            // A non-empty name moves the body text and the choice cursor down one line in Draw.
            name = Name;
        }
        //double lines
        public TextBubble(Vector2 Origin, string Text, string Text2, TextType type, bool isCentered, bool isBackgrounded)
        {
            // Two-line box. text2 must be non-null as well, because its Length is read.
            origin = Origin;
            text = Text;
            text2 = Text2;
            rand = new Random();
            letterCount = text.Length;
            // letterCount3 stays 0, so the third line is never used unless lines is set to three.
            letterCount2 = text2.Length;
            textType = type;
            centered = isCentered;
            background = isBackgrounded;
            if (isBackgrounded) textOrigin = origin + textOffset; else textOrigin = origin;
            if (centered) centeringVector = new Vector2(Game1.font2.MeasureString(text).X, 0);
            backgroundSprite = new Sprite(origin - centeringVector, Game1.Assets, new Rectangle(0, 350, 121, 25), Vector2.Zero);
            backgroundSprite.scale = 4;
            backgroundSprite.RelativeCenter = new Vector2(0, 0);
            //pointer
            pointerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(200, 350, 7, 7), Vector2.Zero);
            pointerSprite.scale = 4;
            //continuer
            continuerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(125, 350, 5, 5), Vector2.Zero);
            continuerSprite.scale = 4;
            continuerSprite.Animate = true;
            continuerSprite.AnimateWhenStopped = true;
            continuerSprite.AddFrame(new Rectangle(131, 350, 5, 5));
            continuerSprite.frameTime = 0.5f;
            //selection indicator
            selectionSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(150, 350, 7, 7), Vector2.Zero);
            selectionSprite.scale = 2;

            // Makes both Update and Draw handle two strings.
            lines = Lines.two;
        }
        //with Name
        public TextBubble(Vector2 Origin, string Text, string Text2, TextType type, bool isCentered, bool isBackgrounded, string Name)
        {
            // Two-line box with a speaker name.
            origin = Origin;
            text = Text;
            text2 = Text2;
            rand = new Random();
            letterCount = text.Length;
            letterCount2 = text2.Length;
            textType = type;
            centered = isCentered;
            background = isBackgrounded;
            if (isBackgrounded) textOrigin = origin + textOffset; else textOrigin = origin;
            if (centered) centeringVector = new Vector2(Game1.font2.MeasureString(text).X, 0);
            backgroundSprite = new Sprite(origin - centeringVector, Game1.Assets, new Rectangle(0, 350, 121, 25), Vector2.Zero);
            backgroundSprite.scale = 4;
            backgroundSprite.RelativeCenter = new Vector2(0, 0);
            //pointer
            pointerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(200, 350, 7, 7), Vector2.Zero);
            pointerSprite.scale = 4;
            //continuer
            continuerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(125, 350, 5, 5), Vector2.Zero);
            continuerSprite.scale = 4;
            continuerSprite.Animate = true;
            continuerSprite.AnimateWhenStopped = true;
            continuerSprite.AddFrame(new Rectangle(131, 350, 5, 5));
            continuerSprite.frameTime = 0.5f;
            //selection indicator
            selectionSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(150, 350, 7, 7), Vector2.Zero);
            selectionSprite.scale = 2;

            lines = Lines.two;
            name = Name;
        }
        //triple lines
        public TextBubble(Vector2 Origin, string Text, string Text2, string Text3, TextType type, bool isCentered, bool isBackgrounded)
        {
            // Three-line box. All three strings are read for their lengths and must be non-null.
            origin = Origin;
            text = Text;
            text2 = Text2;
            text3 = Text3;
            rand = new Random();
            letterCount = text.Length;
            letterCount2 = text2.Length;
            letterCount3 = text3.Length;
            textType = type;
            centered = isCentered;
            background = isBackgrounded;
            if (isBackgrounded) textOrigin = origin + textOffset; else textOrigin = origin;
            if (centered) centeringVector = new Vector2(Game1.font2.MeasureString(text).X, 0);
            backgroundSprite = new Sprite(origin - centeringVector, Game1.Assets, new Rectangle(0, 350, 121, 25), Vector2.Zero);
            backgroundSprite.scale = 4;
            backgroundSprite.RelativeCenter = new Vector2(0, 0);
            //pointer
            pointerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(200, 350, 7, 7), Vector2.Zero);
            pointerSprite.scale = 4;
            //continuer
            continuerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(125, 350, 5, 5), Vector2.Zero);
            continuerSprite.scale = 4;
            continuerSprite.Animate = true;
            continuerSprite.AnimateWhenStopped = true;
            continuerSprite.AddFrame(new Rectangle(131, 350, 5, 5));
            continuerSprite.frameTime = 0.5f;
            //selection indicator
            selectionSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(150, 350, 7, 7), Vector2.Zero);
            selectionSprite.scale = 2;

            lines = Lines.three;
        }
        //with Name
        public TextBubble(Vector2 Origin, string Text, string Text2, string Text3, TextType type, bool isCentered, bool isBackgrounded, string Name)
        {
            // Three-line box with a speaker name.
            origin = Origin;
            text = Text;
            text2 = Text2;
            text3 = Text3;
            rand = new Random();
            letterCount = text.Length;
            letterCount2 = text2.Length;
            letterCount3 = text3.Length;
            textType = type;
            centered = isCentered;
            background = isBackgrounded;
            if (isBackgrounded) textOrigin = origin + textOffset; else textOrigin = origin;
            if (centered) centeringVector = new Vector2(Game1.font2.MeasureString(text).X, 0);
            backgroundSprite = new Sprite(origin - centeringVector, Game1.Assets, new Rectangle(0, 350, 121, 25), Vector2.Zero);
            backgroundSprite.scale = 4;
            backgroundSprite.RelativeCenter = new Vector2(0, 0);
            //pointer
            pointerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(200, 350, 7, 7), Vector2.Zero);
            pointerSprite.scale = 4;
            //continuer
            continuerSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(125, 350, 5, 5), Vector2.Zero);
            continuerSprite.scale = 4;
            continuerSprite.Animate = true;
            continuerSprite.AnimateWhenStopped = true;
            continuerSprite.AddFrame(new Rectangle(131, 350, 5, 5));
            continuerSprite.frameTime = 0.5f;
            //selection indicator
            selectionSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(150, 350, 7, 7), Vector2.Zero);
            selectionSprite.scale = 2;

            lines = Lines.three;
            name = Name;
        }

        public void Update(GameTime gameTime)
        {
            // Elapsed time is multiplied by the global time scale, so typing slows or pauses with
            // the game. With delayTime at 0, though, the check below still passes at a time scale
            // of 0.
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;
            delayTimer += time;
            //continue
            if (completed && !skipped) continuerSprite.Update(gameTime);
            // Once every counter is exhausted the timer is never reset again. It keeps growing,
            // and completed is simply set again on each call.
            if (delayTimer >= delayTime)
            {
                switch (lines)
                {
                    case Lines.one:
                        // After the last letter is added the timer is reset, so completed becomes
                        // true only on the next tick, one delayTime after the final character.
                        if (letterCounter < letterCount)
                        {
                            delayTimer = 0f;
                            currentText += text[letterCounter];
                            letterCounter++;

                            //blips
                            if (delayTime != 0)
                            {
                                // rand.Next(-100, 101) gives -100 to 100, so the pitch ranges from
                                // -0.125 to 0.125. For example, 40 gives 0.05. After speedUp
                                // (delayTime 0) the blip plays at half volume, 0.1 instead of 0.2,
                                // because it fires every frame.
                                float pitch = (float)rand.Next(-100, 101) / 800f;
                                Game1.textBlip.Play(0.2f * MenuManager.sfxVolume, pitch, 0);
                            }
                            else
                            {
                                float pitch = (float)rand.Next(-100, 101) / 800f;
                                Game1.textBlip.Play(0.1f * MenuManager.sfxVolume, pitch, 0);
                            }
                        }
                        else
                        {
                            // Only completed is set here; currentText stays as the full line.
                            completed = true;
                        }
                        break;
                    case Lines.two:
                        if (letterCounter < letterCount)
                        {
                            delayTimer = 0f;
                            currentText += text[letterCounter];
                            letterCounter++;

                            //blips
                            if (delayTime != 0)
                            {
                                float pitch = (float)rand.Next(-100, 101) / 800f;
                                Game1.textBlip.Play(0.2f * MenuManager.sfxVolume, pitch, 0);
                            }
                            else
                            {
                                float pitch = (float)rand.Next(-100, 101) / 800f;
                                Game1.textBlip.Play(0.1f * MenuManager.sfxVolume, pitch, 0);
                            }
                        }
                        else if (letterCounter2 < letterCount2)
                        {
                            delayTimer = 0f;
                            currentText2 += text2[letterCounter2];
                            letterCounter2++;

                            //blips
                            if (delayTime != 0)
                            {
                                float pitch = (float)rand.Next(-100, 101) / 800f;
                                Game1.textBlip.Play(0.2f * MenuManager.sfxVolume, pitch, 0);
                            }
                            else
                            {
                                float pitch = (float)rand.Next(-100, 101) / 800f;
                                Game1.textBlip.Play(0.1f * MenuManager.sfxVolume, pitch, 0);
                            }
                        }
                        else
                        {
                            completed = true;
                        }
                        break;
                    case Lines.three:
                        // Same progression as the two-line case, extended to a third string. The
                        // pitch is rolled once before choosing the volume, which gives the same
                        // range as above.
                        if (letterCounter < letterCount)
                        {
                            delayTimer = 0f;
                            currentText += text[letterCounter];
                            letterCounter++;

                            //blips
                            float pitch = (float)rand.Next(-100, 101) / 800f;
                            if (delayTime != 0)
                            {
                                Game1.textBlip.Play(0.2f * MenuManager.sfxVolume, pitch, 0);
                            }
                            else
                            {
                                Game1.textBlip.Play(0.1f * MenuManager.sfxVolume, pitch, 0);
                            }
                        }
                        else if (letterCounter2 < letterCount2)
                        {
                            delayTimer = 0f;
                            currentText2 += text2[letterCounter2];
                            letterCounter2++;

                            //blips
                            float pitch = (float)rand.Next(-100, 101) / 800f;
                            if (delayTime != 0)
                            {
                                Game1.textBlip.Play(0.2f * MenuManager.sfxVolume, pitch, 0);
                            }
                            else
                            {
                                Game1.textBlip.Play(0.1f * MenuManager.sfxVolume, pitch, 0);
                            }
                        }
                        else if (letterCounter3 < letterCount3)
                        {
                            // The third line starts only after the first two are complete.
                            // completed waits until this line is finished as well.
                            delayTimer = 0f;
                            currentText3 += text3[letterCounter3];
                            letterCounter3++;

                            //blips
                            float pitch = (float)rand.Next(-100, 101) / 800f;
                            if (delayTime != 0)
                            {
                                Game1.textBlip.Play(0.2f * MenuManager.sfxVolume, pitch, 0);
                            }
                            else
                            {
                                Game1.textBlip.Play(0.1f * MenuManager.sfxVolume, pitch, 0);
                            }
                        }
                        else
                        {
                            completed = true;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Draws in this order: background, continue arrow, choice cursor, pointer, text, then
        /// icons. Later items are drawn over earlier ones.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            //draw background
            if (background)
            {
                // Recomputed every frame from the camera position plus the screen centre, so the
                // box stays at origin relative to the middle of the view as the camera moves. When
                // background is false this is skipped and the sprite keeps its constructor
                // position.
                backgroundSprite.worldLocation = Camera.Position + Camera.ScreenCenter + origin;
                backgroundSprite.Draw(spriteBatch);
                //draw continue arrow
                if (completed && !skipped && !isQuestion)
                {
                    // The arrow is shown only after typing has finished, when the box is not
                    // skipped and is not a question.
                    if (showContinuer)
                    {
                        continuerSprite.worldLocation = backgroundSprite.worldLocation + continuerOffset;
                        continuerSprite.Draw(spriteBatch);
                    }
                }
                // The cursor position is chosen by selectionSlot. Any slot outside 0 to 2 matches
                // no case, so the sprite keeps its previous position.
                if (isQuestion)
                {
                    if (name == "")
                    {
                        switch (selectionSlot)
                        {
                            case 0: selectionSprite.worldLocation = backgroundSprite.worldLocation + slot1Offset;
                                break;
                            case 1: selectionSprite.worldLocation = backgroundSprite.worldLocation + slot2Offset;
                                break;
                            case 2: selectionSprite.worldLocation = backgroundSprite.worldLocation + slot3Offset;
                                break;
                        }
                    }
                    else
                    {
                        // With a name the answer lines start 18 pixels lower, matching the
                        // textOffset2 shift, so each slot moves down by the same amount.
                        switch (selectionSlot)
                        {
                            case 0: selectionSprite.worldLocation = backgroundSprite.worldLocation + slot1Offset + new Vector2(0, 18);
                                break;
                            case 1: selectionSprite.worldLocation = backgroundSprite.worldLocation + slot2Offset + new Vector2(0, 18);
                                break;
                            case 2: selectionSprite.worldLocation = backgroundSprite.worldLocation + slot3Offset + new Vector2(0, 18);
                                break;
                        }
                    }
                    // The cursor is hidden until all text is revealed, which matches
                    // moveSelectionUp and moveSelectionDown ignoring input before then.
                    if (completed) selectionSprite.Draw(spriteBatch);
                }
            }
            //draw pointer
            if (pointer)
            {
                // left and right have no case here, so for them the pointer is drawn wherever it
                // was last placed, which is Vector2.Zero if it was never placed.
                switch (pointerLocation)
                {
                    case PointerLocation.bottom:
                        // Positions the tail of the box, measured from the background's top-left
                        // corner.
                        pointerSprite.worldLocation = backgroundSprite.worldLocation + new Vector2(244, 97);
                        break;
                    case PointerLocation.top:
                        // Flips the pointer so it points upward, and places it 11 pixels above the
                        // box.
                        pointerSprite.effects = SpriteEffects.FlipVertically;
                        pointerSprite.worldLocation = backgroundSprite.worldLocation + new Vector2(244, -11);
                        break;
                    case PointerLocation.manual:
                        pointerSprite.worldLocation = backgroundSprite.worldLocation + manualPointer;
                        break;
                }
                pointerSprite.Draw(spriteBatch);
            }
            //print text
            switch (textType)
            {
                case TextType.plain:
                    switch (lines)
                    {
                        case Lines.one:
                            // Plain text is placed from the camera-transformed background
                            // position, while the name and body text are shifted by
                            // centeringVector.
                            if (name == "") spriteBatch.DrawString(Game1.font2, currentText, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset, color);
                            else
                            {
                                // The name takes the first text row, drawn in nameColor.
                                spriteBatch.DrawString(Game1.font2, name, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset, nameColor);
                                // The body starts one row lower, at textOffset2.
                                spriteBatch.DrawString(Game1.font2, currentText, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset2, color);
                            }
                            break;
                        case Lines.two:
                            if (name == "")
                            {
                                spriteBatch.DrawString(Game1.font2, currentText, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset, color);
                                spriteBatch.DrawString(Game1.font2, currentText2, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset + spacing, color);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font2, name, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset, nameColor);
                                spriteBatch.DrawString(Game1.font2, currentText, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset2, color);
                                spriteBatch.DrawString(Game1.font2, currentText2, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset2 + spacing, color);
                            }
                            break;
                        case Lines.three:
                            if (name == "")
                            {
                                spriteBatch.DrawString(Game1.font2, currentText, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset, color);
                                spriteBatch.DrawString(Game1.font2, currentText2, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset + spacing, color);
                                // With no name, the three lines sit 18 pixels apart, starting at
                                // textOffset.
                                spriteBatch.DrawString(Game1.font2, currentText3, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset + spacing * 2, color);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font2, name, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset, nameColor);
                                spriteBatch.DrawString(Game1.font2, currentText, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset2, color);
                                spriteBatch.DrawString(Game1.font2, currentText2, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset2 + spacing, color);
                                spriteBatch.DrawString(Game1.font2, currentText3, Camera.Transform(backgroundSprite.worldLocation) - centeringVector + textOffset2 + spacing * 2, color);
                            }
                            break;
                    }
                    break;
                case TextType.shadowed:
                    // The shadowed style draws only currentText, at twice the font scale, from
                    // textOrigin rather than the camera-relative background. Three copies in
                    // shadowColor are offset left, down, and diagonally by 4 pixels to thicken the
                    // shadow.
                    spriteBatch.DrawString(Game1.font2, currentText, textOrigin + new Vector2(-4, 4) - centeringVector, shadowColor, 0f, Vector2.Zero, 2f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(Game1.font2, currentText, textOrigin + new Vector2(-4, 0) - centeringVector, shadowColor, 0f, Vector2.Zero, 2f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(Game1.font2, currentText, textOrigin + new Vector2(0, 4) - centeringVector, shadowColor, 0f, Vector2.Zero, 2f, SpriteEffects.None, 0f);
                    // The main-coloured copy is submitted last so it sits on top of the shadow
                    // copies.
                    spriteBatch.DrawString(Game1.font2, currentText, textOrigin - centeringVector, color, 0f, Vector2.Zero, 2f, SpriteEffects.None, 0f);
                    break;
            }

            //draw symbols
            if (symbolEnabled)
            {
                if (letterCounter + letterCounter2 + letterCounter3 >= symbolDrawCounter)
                {
                    symbol.worldLocation = backgroundSprite.worldLocation + symbolPosition;
                    symbol.Draw(spriteBatch);
                }
            }
            if (symbol2Enabled)
            {
                if (letterCounter + letterCounter2 + letterCounter3 >= symbol2DrawCounter)
                {
                    symbol2.worldLocation = backgroundSprite.worldLocation + symbol2Position;
                    symbol2.Draw(spriteBatch);
                }
            }
            if (symbol3Enabled)
            {
                if (letterCounter + letterCounter2 + letterCounter3 >= symbol3DrawCounter)
                {
                    symbol3.worldLocation = backgroundSprite.worldLocation + symbol3Position;
                    symbol3.Draw(spriteBatch);
                }
            }
        }
        /// <summary>
        /// Marks the box as skipped, which hides and freezes the continue arrow in Draw, and plays
        /// the menu select sound. It does not change the revealed text.
        /// </summary>
        public void skip()
        {
            skipped = true;
            Game1.MenuSelect.Play(MenuManager.sfxVolume * .4f, 0f, 0f);
        }
        public void speedUp()
        {
            // At 0 the delayTimer >= delayTime check passes on every Update, so one letter is
            // revealed per frame and each blip plays at half volume.
            delayTime = 0;
        }
        /// <summary>
        /// Ignored until all text is shown. The click sound plays even when the slot is already at
        /// 0 and cannot move further.
        /// </summary>
        public void moveSelectionUp()
        {
            if (completed)
            {
                Game1.MenuBloop.Play(0.3f * MenuManager.sfxVolume, 0f, 0f);
                // Moves the cursor up one answer, and the next line keeps it from going below 0.
                selectionSlot--;
                if (selectionSlot < 0) selectionSlot = 0;
            }
        }
        /// <summary>
        /// Ignored until completed. The slot is clamped to the last answer, choices - 1.
        /// </summary>
        public void moveSelectionDown()
        {
            if (completed)
            {
                Game1.MenuBloop.Play(0.3f * MenuManager.sfxVolume, 0f, 0f);
                selectionSlot++;
                // With choices of 1 the slot stays at 0. With choices of 0 it becomes -1, and Draw
                // then leaves the cursor where it was.
                if (selectionSlot > choices - 1) selectionSlot = choices - 1;
            }
        }
        /// <summary>
        /// Chooses the text branch in Draw: plain supports names and multiple lines, while shadowed
        /// draws the first line at double size.
        /// </summary>
        public enum TextType { plain, shadowed, outlined }
        /// <summary>
        /// Selects how many strings Update reveals and Draw renders. It is set by which constructor
        /// was used.
        /// </summary>
        public enum Lines { one, two, three }
        /// <summary>
        /// Picks where Draw places the pointer relative to the box.
        /// </summary>
        public enum PointerLocation { top, bottom, left, right, manual }

        /// <summary>
        /// Attaches the first icon at an offset from the box, at twice its scale. It becomes
        /// visible once the combined letter counters reach countToAppearance.
        /// </summary>
        public void loadSymbol(Vector2 Location, Rectangle Frame, Texture2D Texture, int countToAppearance)
        {
            // The starting position is only a placeholder. Draw recomputes it from symbolPosition
            // each frame.
            symbol = new Sprite(backgroundSprite.worldLocation + Location, Texture, Frame, Vector2.Zero);
            symbol.scale = 2;
            symbolEnabled = true;
            symbolPosition = Location;
            symbolDrawCounter = countToAppearance;
        }
        /// <summary>
        /// Same as loadSymbol for the second icon slot, with its own offset and letter threshold.
        /// </summary>
        public void loadSymbol2(Vector2 Location, Rectangle Frame, Texture2D Texture, int countToAppearance)
        {
            symbol2 = new Sprite(backgroundSprite.worldLocation + Location, Texture, Frame, Vector2.Zero);
            symbol2.scale = 2;
            symbol2Enabled = true;
            symbol2Position = Location;
            symbol2DrawCounter = countToAppearance;
        }
        /// <summary>
        /// Same as loadSymbol for the third icon slot. Calling it again replaces the earlier icon.
        /// </summary>
        public void loadSymbol3(Vector2 Location, Rectangle Frame, Texture2D Texture, int countToAppearance)
        {
            symbol3 = new Sprite(backgroundSprite.worldLocation + Location, Texture, Frame, Vector2.Zero);
            symbol3.scale = 2;
            symbol3Enabled = true;
            symbol3Position = Location;
            symbol3DrawCounter = countToAppearance;
        }
    }
}
