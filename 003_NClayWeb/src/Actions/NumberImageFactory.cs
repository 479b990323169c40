/*
 * Renders a short string into a 100×30 image, drawing each character in a randomly chosen colour
 * and font style at a randomly jittered horizontal position, then lays a random coloured hatch
 * pattern over the whole picture. Get hands off to OnCreateItem, which prepares a white GDI+
 * surface and takes the shared lock. For each character it picks one of fifteen DrawCharBase
 * instances, sets its Number and Point, and lets it draw itself. GetHB picks the hatch colour at
 * random, and GetStyle picks its style from a rotating counter. The result is a NumberItem
 * carrying the image and the original string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web.UI;
using System.Runtime.Remoting.Messaging;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace NClay.Web.Actions
{
    internal class NumberImageFactory
    {
        /// <summary>
        /// ALPHA makes the hatch lines opaque. B_ALPHA makes the gaps between them fully
        /// transparent.
        /// </summary>
        private const int ALPHA = 255;
        private const int B_ALPHA = 0;

        /// <summary>
        /// One generator shared by all requests. Random is not thread-safe, and both of its uses
        /// here (character placement and GetHB) run under the lock on mDrawList.
        /// </summary>
        private static Random mRandom = new Random();
        /// <summary>
        /// Holds the fifteen renderers, filled once by the static constructor. Each instance is
        /// reused by every character that picks it, so its Number and Point are overwritten on each
        /// draw.
        /// </summary>
        private static List<DrawCharBase> mDrawList = new List<DrawCharBase>();

        /// <summary>
        /// Counter read by GetStyle and advanced once per hatch brush. It is never reset, so styles
        /// keep rotating across images.
        /// </summary>
        private static int mStyleIndex = 0;

        static NumberImageFactory()
        {
            mDrawList.Add(new Draw1());
            mDrawList.Add(new Draw2());
            mDrawList.Add(new Draw3());
            mDrawList.Add(new Draw11());
            mDrawList.Add(new Draw12());
            mDrawList.Add(new Draw13());
            mDrawList.Add(new Draw14());
            mDrawList.Add(new Draw21());
            mDrawList.Add(new Draw22());
            mDrawList.Add(new Draw23());
            mDrawList.Add(new Draw24());
            mDrawList.Add(new Draw31());
            mDrawList.Add(new Draw32());
            mDrawList.Add(new Draw33());
            mDrawList.Add(new Draw34());
        }

        public static NumberItem Get(string numbers)
        {
            return OnCreateItem(numbers);
        }

        private static NumberItem OnCreateItem(string numbers)
        {
            // Carries the previous character's left edge into the next iteration, so each offset
            // is relative to the last one.
            int X = 0;
            using (SolidBrush sb = new SolidBrush(Color.White))
            using (Bitmap img = new Bitmap(100, 30))
            {
                // The bitmap is turned into a GDI HBITMAP, with white standing in for transparent
                // pixels, and back into an Image. That new Image is the surface drawn on, not img.
                IntPtr hbitmap = img.GetHbitmap(Color.White);
                using (Image image = Image.FromHbitmap(hbitmap))
                using (Graphics graphs = Graphics.FromImage(image))
                {
                    // FromHbitmap keeps its own copy, so the HBITMAP is freed at once.
                    DeleteObject(hbitmap);
                    // Paints the whole 100×30 area opaque white before any glyph, so the text and
                    // hatch sit on a solid background.
                    graphs.FillRectangle(sb, 0, 0, 100, 30);

                    // The styles and mRandom are shared by every request, so one image is drawn
                    // at a time.
                    lock (mDrawList)
                    {
                        // i is 1-based, so Substring(i - 1, 1) takes the i-th character. An empty
                        // string skips the loop, leaving only the background and hatch. A null
                        // string throws at Length.
                        for (int i = 1; i <= numbers.Length; i++)
                        {
                            // The first character starts at 0..13, and each later one starts
                            // 14..19 pixels right of the previous one. Example: X=5 gives the next
                            // X in 19..24; with five characters the last start is at most
                            // 13+19×4=89.
                            if (i == 1)
                                X = mRandom.Next(0, 14);
                            else
                                X = mRandom.Next(X + 14, X + 20);
                            // Next(10000) % 15 yields 0..14, a random index into the fifteen
                            // renderers.
                            DrawCharBase drawChar = mDrawList[mRandom.Next(10000) % mDrawList.Count];
                            drawChar.Number = numbers.Substring(i - 1, 1);
                            drawChar.Point = new Point(X, 1);
                            drawChar.Draw(graphs);

                        }
                        // The hatch is drawn last, on top of the glyphs. Its gaps are fully
                        // transparent, so the characters show through between the lines.
                        using (HatchBrush hb = GetHB())
                            graphs.FillRectangle(hb, 0, 0, 100, 30);
                    }
                    graphs.Flush();
                    // Value keeps the exact string that was rendered.
                    return new NumberItem(image) { Value = numbers };
                }
            }
        }

        /// <summary>
        /// Frees a GDI object. Under Mono, NClay.Web.dll.config maps it to libgdiplus, whose
        /// HBITMAP is a bitmap that GdipDisposeImage frees.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        private static HatchBrush GetHB()
        {
            // Next(1000) % 10 gives 0..9. The value 9 falls to the default (dark orange) case.
            int value = mRandom.Next(1000) % 10;
            switch (value)
            {
                case 0:
                    return new HatchBrush(GetStyle(value), Color.FromArgb(ALPHA, Color.Red), Color.FromArgb(B_ALPHA, Color.White));
                case 1:
                    return new HatchBrush(GetStyle(value), Color.FromArgb(ALPHA, Color.Blue), Color.FromArgb(B_ALPHA, Color.White));
                case 2:
                    return new HatchBrush(GetStyle(value), Color.FromArgb(ALPHA, Color.Green), Color.FromArgb(B_ALPHA, Color.White));
                case 3:
                    // Because the gap colour has zero alpha, its RGB never shows. Cases 3, 7 and 8
                    // therefore all draw white lines and nothing else.
                    return new HatchBrush(GetStyle(value), Color.FromArgb(ALPHA, Color.White), Color.FromArgb(B_ALPHA, Color.White));
                case 4:
                    return new HatchBrush(GetStyle(value), Color.FromArgb(ALPHA, Color.Black), Color.FromArgb(B_ALPHA, Color.White));
                case 5:
                    return new HatchBrush(GetStyle(value), Color.FromArgb(ALPHA, Color.BurlyWood), Color.FromArgb(B_ALPHA, Color.White));
                case 6:
                    return new HatchBrush(GetStyle(value), Color.FromArgb(ALPHA, Color.CornflowerBlue), Color.FromArgb(B_ALPHA, Color.White));
                case 7:
                    return new HatchBrush(GetStyle(value), Color.FromArgb(ALPHA, Color.White), Color.FromArgb(B_ALPHA, Color.Violet));
                case 8:
                    return new HatchBrush(GetStyle(value), Color.FromArgb(ALPHA, Color.White), Color.FromArgb(B_ALPHA, Color.Violet));
                default:
                    return new HatchBrush(GetStyle(value), Color.FromArgb(ALPHA, Color.DarkOrange), Color.FromArgb(B_ALPHA, Color.White));
            }
        }


        /// <summary>
        /// The value argument is ignored; the style depends only on the shared counter. The first
        /// call raises it to 1 and gives Cross, the next gives Percent40, and the seventh gives
        /// Percent20, repeating every seven brushes.
        /// </summary>
        internal static HatchStyle GetStyle(int value)
        {
            mStyleIndex++;
            switch (mStyleIndex % 7)
            {
                case 0:
                    return HatchStyle.Percent20;
                case 1:
                    return HatchStyle.Cross;
                case 2:
                    return HatchStyle.Percent40;
                case 3:
                    return HatchStyle.DarkUpwardDiagonal;
                case 4:
                    return HatchStyle.HorizontalBrick;
                case 5:
                    return HatchStyle.NarrowHorizontal;
                case 6:
                    return HatchStyle.Percent30;
                default:
                    // Reached only if the counter ever wraps to a negative number, because a
                    // negative remainder matches none of 0..6.
                    return HatchStyle.Cross;
            }

        }
    }

    /// <summary>
    /// Per-character renderer. Brush and Font create a new object on every access, and Draw
    /// disposes both after the single DrawString call.
    /// </summary>
    internal abstract class DrawCharBase
    {

        public string Number
        {
            get;
            set;
        }

        public Point Point
        {
            get;
            set;

        }

        /// <summary>
        /// Uses alpha 200 over the subclass's Color, so glyphs are slightly translucent.
        /// </summary>
        public virtual Brush Brush
        {
            get
            {
                return new SolidBrush(Color.FromArgb(200, Color));
            }
        }
        public virtual Color Color
        {
            get
            {
                return Color.Black;
            }
        }
        public virtual Font Font
        {
            get
            {
                return new Font("Arial", 14);
            }
        }

        public virtual void Draw(Graphics graphics)
        {
            using (Font font = Font)
            using (Brush brush = Brush)
                graphics.DrawString(Number, font, brush, Point);
        }



    }

    /// <summary>
    /// Bold 14-point Arial in green. Draw2 and Draw3 differ only in colour (red, blue), and each
    /// has four subclasses that restyle this font.
    /// </summary>
    internal class Draw1 : DrawCharBase
    {
        public override Font Font
        {
            get
            {
                return new Font("Arial", 14, FontStyle.Bold);
            }
        }

        public override Color Color
        {
            get
            {
                return Color.Green;
            }
        }
    }

    internal class Draw2 : DrawCharBase
    {
        public override Font Font
        {
            get
            {
                return new Font("Arial", 14, FontStyle.Bold);
            }
        }

        public override Color Color
        {
            get
            {
                return Color.Red;
            }
        }
    }

    internal class Draw3 : DrawCharBase
    {
        public override Font Font
        {
            get
            {
                return new Font("Arial", 14, FontStyle.Bold);
            }
        }

        public override Color Color
        {
            get
            {
                return Color.Blue;
            }
        }
    }



    internal class Draw11 : Draw1
    {
        public override Font Font
        {
            get
            {
                // new Font(prototype, style) keeps the family and size but replaces the style
                // entirely. So Draw11 is bold italic, Draw12 is underline only (not bold), Draw13
                // italic only, and Draw14 bold italic underline. The same pattern holds for the
                // Draw2 and Draw3 subclasses.
                return new Font(base.Font, FontStyle.Bold | FontStyle.Italic);
            }
        }
    }

    internal class Draw12 : Draw1
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Underline);
            }
        }


    }
    internal class Draw13 : Draw1
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Italic);
            }
        }


    }
    internal class Draw14 : Draw1
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
            }
        }


    }

    internal class Draw21 : Draw2
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Bold | FontStyle.Italic);
            }
        }
    }

    internal class Draw22 : Draw2
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Underline);
            }
        }


    }
    internal class Draw23 : Draw2
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Italic);
            }
        }


    }
    internal class Draw24 : Draw2
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
            }
        }


    }


    internal class Draw31 : Draw3
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Bold | FontStyle.Italic);
            }
        }
    }

    internal class Draw32 : Draw3
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Underline);
            }
        }


    }
    internal class Draw33 : Draw3
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Italic);
            }
        }


    }
    internal class Draw34 : Draw3
    {
        public override Font Font
        {
            get
            {
                return new Font(base.Font, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
            }
        }


    }
}
