/*
 * Panel control that shows the latest frame, lets the user draw a mask polygon and fence line
 * segments with the mouse, and applies them to frames. With DrawMask true, each mouse-up adds a
 * polygon vertex and a double-click closes the polygon and builds a mask bitmap; with it false,
 * each mouse-up adds a fence point, and consecutive pairs form segments. OnPaint stretches the
 * frame to the control, overlays a status message, the polygon and the fences, and uses the cursor
 * as a provisional point. Shapes are kept in client coordinates and rescaled to frame pixels when
 * drawn into or masked onto a frame. Polygon and FencesList serialize the shapes as "x,y;"
 * strings, with fences normalized to a 0–1000 range.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

namespace DA
{
    /// <summary>
    /// Thresholder control.
    /// </summary>
    public sealed class Thresholder : Panel
    {
        #region private data
        /// <summary>
        /// Frame painted by OnPaint; the control owns it, since LastFrame disposes the previous
        /// frame when replaced and hands out clones.
        /// </summary>
        System.Drawing.Bitmap _lastFrame;
        /// <summary>
        /// Mask polygon vertices in client coordinates, not frame pixels; while the polygon is
        /// open, OnPaint briefly appends the cursor point.
        /// </summary>
        List<Point> _polygon = new List<Point>();
        /// <summary>
        /// Fence endpoints in client coordinates; indices 0-1, 2-3 and so on form segments, and an
        /// unpaired last point is joined only to the cursor while painting.
        /// </summary>
        List<Point> _fencesList = new List<Point>();
        /// <summary>
        /// Latest cursor position, used as the provisional polygon vertex or fence endpoint in
        /// OnPaint.
        /// </summary>
        Point _current = Point.Empty;
        bool _bMouseDown = false;
        /// <summary>
        /// False while the polygon is being drawn, so mouse-ups add vertices; true once it is
        /// closed.
        /// </summary>
        bool _bPolygonIsSet = false;
        bool _bFenceIsSet = false;
        int _activityLevel;
        int _maxObjects;
        int _delay;
        /// <summary>
        /// Value 1 makes OnPaint show the maximum-objects message, but only when no delay is
        /// counting down.
        /// </summary>
        int _messageType = 0;
        bool _bDrawMask = false;

        /// <summary>
        /// Mask sized and formatted like the first image given to CreateMask: black inside the
        /// polygon, SlateGray outside; created once and then only redrawn.
        /// </summary>
        private Bitmap m_mask;
        public float m_maskPixRate = 0;
        private BitmapData bmData_img;
        private BitmapData bmData_overlay;
        private System.ComponentModel.IContainer components;
        #endregion

        #region public members
        /// <summary>
        /// Gets or sets an image displayed into control.
        /// </summary>
        public Bitmap LastFrame
        {
            get
            {
                // Returns a clone, so the caller can dispose its copy without touching the frame
                // OnPaint draws.
                return _lastFrame != null ? (Bitmap)_lastFrame.Clone() : null;
            }
            set
            {
                // The old frame is disposed here, so callers must not keep using a bitmap after
                // handing it in.
                if (_lastFrame != null)
                    _lastFrame.Dispose();
                _lastFrame = value;
            }
        }
        /// <summary>
        /// Gets or sets an message type displayed into control.
        /// </summary>
        public int MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        public string Polygon
        {
            get
            {
                // Points are written as "x,y;" with a trailing semicolon, e.g. (10,20),(30,40)
                // gives "10,20;30,40;".
                string res = "";
                for (int x2 = 0; x2 < _polygon.Count; x2++)
                    res += _polygon[x2].X + "," + _polygon[x2].Y + ";";
                    
                return res;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _polygon.Clear();

                    // The trailing semicolon yields an empty entry; entries without exactly two
                    // comma parts are skipped, while non-numeric parts make Convert.ToInt32 throw.
                    string[] pos = value.Split(new Char[] { ';' });
                    foreach (string s in pos)
                    {
                        string[] xy = s.Split(new Char[] { ',' });
                        if (xy.Length == 2)
                        {
                            Point p = new Point(Convert.ToInt32(xy[0]), Convert.ToInt32(xy[1]));
                            _polygon.Add(p);
                            // Any parsed point marks the polygon closed so mouse-ups stop adding
                            // vertices; if nothing parses, the list stays empty and the flag keeps
                            // its old value.
                            _bPolygonIsSet = true;
                        }
                    }
                }
                else
                {
                    // A null or empty string gives a closed rectangle over the whole client area;
                    // max is the inset from each edge, here zero.
                    _polygon.Clear();
                    int max = 0;

                    _polygon.Add(new Point(max, max));
                    _polygon.Add(new Point(this.Width - max, max));
                    _polygon.Add(new Point(this.Width - max, this.Height - max));
                    _polygon.Add(new Point(max, this.Height - max));
                    _bPolygonIsSet = true;
                }
            }
        }

        public string FencesList
        {
            get
            {
                // Scales client coordinates to a 0–1000 range, truncating: with Width 500, ratio_x
                // is 2 and X 250 becomes 500.
                double ratio_x = Convert.ToDouble(1000) / Convert.ToDouble(this.Width);
                double ratio_y = Convert.ToDouble(1000) / Convert.ToDouble(this.Height);

                string res = "";
                for (int x2 = 0; x2 < _fencesList.Count; x2++)
                    res += (int)(_fencesList[x2].X * ratio_x) + "," + (int)(_fencesList[x2].Y * ratio_y) + ";";

                return res;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _fencesList.Clear();
                    // Inverse of the getter: with Width 500, ratio_x is 0.5 and a stored 500
                    // becomes 250; truncation both ways can lose a pixel per round trip.
                    double ratio_x = Convert.ToDouble(this.Width) / Convert.ToDouble(1000);
                    double ratio_y = Convert.ToDouble(this.Height) / Convert.ToDouble(1000);

                    string[] pos = value.Split(new Char[] { ';' });
                    foreach (string s in pos)
                    {
                        string[] xy = s.Split(new Char[] { ',' });
                        if (xy.Length == 2)
                        {
                            Point p = new Point((int)(Convert.ToInt32(xy[0]) * ratio_x), (int)(Convert.ToInt32(xy[1]) * ratio_y));
                            _fencesList.Add(p);
                            _bFenceIsSet = true;
                        }
                    }
                }
                else
                {
                    // An empty string removes all fences.
                    _fencesList.Clear();
                    _bFenceIsSet = true;
                }
            }
        }
        /// <summary>
        /// Returns a Maximum object allow.
        /// </summary>
        public int MaxObjets 
        {
            get { return _maxObjects; }
            set { _maxObjects = value; }
        }
        /// <summary>
        /// Gets or sets a delay in seconds.
        /// </summary>
        public int Delay 
        {
            get { return _delay; }
            set { _delay = value; }
        }

        /// <summary>
        /// Gets or sets an activity level.
        /// </summary>
        public int Level
        {
            get { return _activityLevel; }
            set { _activityLevel = value; }
        }

        /// <summary>
        /// Gets or sets an mask flag.
        /// </summary>
        public bool DrawMask
        {
            get { return _bDrawMask; }
            set { _bDrawMask = value; }
        }

        /// <summary>
        /// Occurs when region bounds changed.
        /// </summary>
        public event EventHandler BoundsChanged;
        #endregion

        #region constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public Thresholder()
        {
            InitializeComponent();
            
            // User painting with double buffering lets OnPaint redraw the whole frame without
            // flicker; ResizeRedraw repaints when the stretched frame must follow a new size.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Margin = new Padding(0, 0, 0, 0);
            this.Padding = new Padding(0, 0, 3, 3);
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }
        #endregion

        #region Event handlers

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (_bDrawMask)
            {
                // The first double-click on an open polygon closes it and builds the mask from the
                // current frame; with no frame yet, CreateMask returns and the mask is untouched.
                if (_bPolygonIsSet == false)
                {
                    _bPolygonIsSet = true;
                    CreateMask(_lastFrame, _polygon.ToArray());
                }
                else
                {
                    // Double-clicking a closed polygon starts a new one at the click point and
                    // blacks out the mask, so ApplyMask leaves frame colors unchanged until the
                    // new polygon is closed.
                    _polygon.Clear();
                    _bPolygonIsSet = false;
                    _polygon.Add(new Point(e.X, e.Y));
                    SetEmptyMask();
                }
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _bMouseDown = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_bDrawMask)
            {
                if (_bPolygonIsSet == false)
                {
                    // Each release while the polygon is open appends a vertex in client
                    // coordinates.
                    _polygon.Add(new Point(e.X, e.Y));
                }
                _bMouseDown = false;

                // Raised on every mouse-up in mask mode, even when the polygon is already closed
                // and nothing changed.
                OnBoundsChanged();
            }
            else
            {
                // Eight points make four segments, so from eight stored points on a click shows a
                // message instead of adding a point.
                if (_fencesList.Count >= 8)
                {
                    MessageBox.Show("You can set only 4 fences");
                }
                else
                {
                    _fencesList.Add(new Point(e.X, e.Y));
                    OnBoundsChanged();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_bDrawMask)
            {
                if (_bPolygonIsSet == false)
                {
                    // In mask mode the cursor is tracked only while the polygon is open, so a
                    // closed polygon is drawn without a rubber-band edge; a repaint is still
                    // requested on every move.
                    _current = new Point(e.X, e.Y);
                }
                Invalidate();
            }
            else
            {
                // In fence mode the cursor is always tracked, so an unpaired last point is drawn
                // as a segment ending at the cursor.
                _current = new Point(e.X, e.Y);
                Invalidate();
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_bPolygonIsSet == false)
            {
                _bMouseDown = false;
            }
        }

        private void OnBoundsChanged()
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler ev = BoundsChanged;
            if (ev != null)
                ev(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Overrides OnPaint method.
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Holding the monitor on this control serializes painting with any other code that
            // locks the same instance.
            Monitor.Enter(this);
            Graphics dc = pe.Graphics;
            dc.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Color penColor = Color.FromArgb(50, 0, 0, 255);
            SolidBrush penBrush = new SolidBrush(penColor);
            Pen pen = new Pen(Color.Turquoise);
            pen.Width = 2.0F;
            Pen pen2 = new Pen(Color.MidnightBlue);
            pen2.Width = 3.0F;

            try
            {
                if (_lastFrame != null)
                {
                    // The countdown message wins over message type 1; MessageOsd draws into
                    // _lastFrame itself, so the text stays in the stored frame and in clones from
                    // LastFrame.
                    if (_delay > 0)
                    {
                        MessageOsd(_lastFrame, "Wait: " + _delay.ToString() + "s", 0.05f, 0.1f, 0.03f, Color.FromArgb(150, 255, 100, 100), Color.WhiteSmoke);
                    }
                    else if (_messageType == 1)
                    {
                        MessageOsd(_lastFrame, "Objects > " + _maxObjects.ToString(), 0.05f, 0.1f, 0.03f, Color.FromArgb(150, 255, 100, 100), Color.WhiteSmoke);
                    }

                    // The frame is stretched to the client size, which lets the client-coordinate
                    // shapes line up with it.
                    dc.DrawImage(_lastFrame, 0, 0, this.Width, this.Height);

                    // Draw MASK
                    if (_polygon.Count > 0)
                    {
                        // While the polygon is open, the cursor is appended so the fill and
                        // outline show the edge being drawn and the closing edge back to the first
                        // vertex; it is removed again after drawing.
                        if (_bPolygonIsSet == false)
                        {
                            _polygon.Add(_current);
                        }

                        if (_bPolygonIsSet == false)
                        {
                            dc.FillPolygon(penBrush, _polygon.ToArray());
                        }
                        dc.DrawPolygon(pen, _polygon.ToArray());
                        
                        if (_bPolygonIsSet == false)
                        {
                            _polygon.Remove(_current);
                        }
                    }

                    if (_fencesList.Count > 0)
                    {
                        // Appending the cursor pairs an unpaired last point with it: 3 points
                        // become 4 entries and segments 0-1 and 2-3 are drawn; with 2 points, only
                        // 0-1 is drawn and the cursor is ignored.
                        _fencesList.Add(_current);
                        for (int i=0; i < _fencesList.Count-1; i++)
                        {
                            if(i%2==0)
                            {
                                dc.DrawLine(pen2, _fencesList[i], _fencesList[i+1]);
                            }
                            
                        }
                        _fencesList.Remove(_current);
                    }
                }
            }
            catch 
            {

            }

            penBrush.Dispose();
            pen.Dispose();
            Monitor.Exit(this);
            base.OnPaint(pe);
        }

        public void MessageOsd(System.Drawing.Bitmap frame, string message, float p_x, float p_y, float size_font, Color color_bg, Color color_text)
        {
            Graphics g = System.Drawing.Graphics.FromImage(frame);
            // Position and font size are fractions of the frame: a 640x480 frame with 0.05, 0.1
            // and 0.03 gives x 32, y 48 and font size 14 (14.4 truncated).
            int x = (int)(p_x * (frame.Width));
            int y = (int)(p_y * (frame.Height));
            int size_text = (int)(size_font * (frame.Height));

            Font font = new Font("Arial", size_text);
            Point osdLocation = new Point(x, y);
            // The background box is sized from the measured string so the text sits fully on the
            // colored rectangle.
            SizeF osdSize = g.MeasureString(message, font);

            //Create background
            g.FillRectangle(new SolidBrush(color_bg), new Rectangle(osdLocation, osdSize.ToSize()));

            //Render the text over new background
            SolidBrush fontBrush = new SolidBrush(color_text);
            Pen p = new Pen(color_text);
            p.Width = 2f;
            g.DrawString(message, font, fontBrush, osdLocation);

            g.Dispose();
        }

        public void SetEmptyMask()
        {
            if (m_mask != null)
            {
                Graphics g1 = System.Drawing.Graphics.FromImage(m_mask);

                // Black has zero color channels, so ProcessFilter's per-byte maximum leaves the
                // frame's colors unchanged.
                g1.Clear(System.Drawing.Color.Black);

                g1.Dispose();
            }
        }

        public void CreateMask(System.Drawing.Bitmap img, System.Drawing.Point[] polygon)
        {
            if (img == null)
            {
                return;
            }
            // The mask keeps the size and format of the first image seen; later calls only redraw
            // it.
            if (m_mask == null)
            {
                m_mask = new Bitmap(img.Width, img.Height, img.PixelFormat);
            }
            Graphics g1 = System.Drawing.Graphics.FromImage(m_mask);
            
            // Outside the polygon becomes SlateGray and inside black, so after ProcessFilter only
            // pixels outside are raised toward gray.
            g1.Clear(Color.SlateGray);

            if (polygon.Length > 0)
            {
                // Client-coordinate vertices are scaled to image pixels: an image 640 wide on a
                // 320-wide control gives ratio 2, so X 100 becomes 200.
                double ratio_x = Convert.ToDouble(img.Width) / Convert.ToDouble(this.Width);
                double ratio_y = Convert.ToDouble(img.Height) / Convert.ToDouble(this.Height);

                List<Point> view_set = new List<Point>();
                foreach (Point point in polygon)
                {
                    view_set.Add(new Point((int)(point.X * ratio_x), (int)(point.Y * ratio_y)));
                }
                g1.FillPolygon(Brushes.Black, view_set.ToArray());
            }
            
            g1.Dispose();

        }

        public void ApplyMask(System.Drawing.Bitmap img)
        {
            // The mask is built lazily on first use from the current polygon; with an empty
            // polygon the whole mask is SlateGray.
            if (m_mask == null)
            {
                CreateMask(img, _polygon.ToArray());
            }
            if (m_mask != null && img != null)
            {
                ProcessFilter(img, m_mask);

            }
        }
        public void SaveMask()
        {
            // Writes the current mask to a fixed file path; does nothing before a mask exists.
            if (m_mask != null)
            {
                m_mask.Save("c:/mask.jpg");
            }
        }

        public Bitmap GetMask()
        {
            // Returns the live mask rather than a copy, so changes made by the caller affect later
            // ApplyMask calls.
            return m_mask;
        }
        public float PixColorRate(Bitmap img, Color color)
        {
            // Counts pixels whose ARGB value equals the color exactly and divides by the pixel
            // count: 2500 matches in a 100x100 image give 0.25; a zero-size image gives 0/0, which
            // is NaN.
            float nb=0;
            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < img.Height; y++)
                {
                    Color color2 = img.GetPixel(x,y);
                    if (color.ToArgb() == color2.ToArgb())
                    {
                        nb++;
                    }
                }
            }
            return (nb/(img.Height*img.Width));
        }

        public void DrawMaskContour(ref Bitmap frame)
        {
            if (m_mask == null)
            {
                // May create the mask as a side effect, using this frame's size and format.
                CreateMask(frame, _polygon.ToArray());
            }
            if (_polygon.Count > 0)
            {
                // Same client-to-frame scaling as CreateMask, so the outline matches the masked
                // area.
                double ratio_x = Convert.ToDouble(frame.Width) / Convert.ToDouble(this.Width);
                double ratio_y = Convert.ToDouble(frame.Height) / Convert.ToDouble(this.Height);

                Graphics dc = System.Drawing.Graphics.FromImage(frame);
                dc.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                Pen pen = new Pen(Color.Turquoise);
                pen.Width = 2.0F;

                List<Point> view_set = new List<Point>();
                foreach (Point point in _polygon)
                {
                    view_set.Add(new Point((int)(point.X * ratio_x), (int)(point.Y * ratio_y)));
                }

                dc.DrawPolygon(pen, view_set.ToArray());
                dc.Dispose();
            }
        }

        public void DrawFences(ref Bitmap frame)
        {
            if (_fencesList.Count > 0)
            {
                double ratio_x = Convert.ToDouble(frame.Width) / Convert.ToDouble(this.Width);
                double ratio_y = Convert.ToDouble(frame.Height) / Convert.ToDouble(this.Height);
                Graphics dc = System.Drawing.Graphics.FromImage(frame);
                dc.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                Pen pen2 = new Pen(Color.MidnightBlue);
                pen2.Width = 3.0F;

                // Same pairing as OnPaint but without the cursor, so an unpaired last point is not
                // drawn.
                for (int i = 0; i < _fencesList.Count - 1; i++)
                {
                    if (i % 2 == 0)
                    {
                        Point p1 = new Point((int)(_fencesList[i].X * ratio_x), (int)(_fencesList[i].Y * ratio_y));
                        Point p2 = new Point((int)(_fencesList[i + 1].X * ratio_x), (int)(_fencesList[i + 1].Y * ratio_y));
                        dc.DrawLine(pen2, p1, p2);
                    }
                }
                dc.Dispose();
            }
        }

        public unsafe void ProcessFilter(System.Drawing.Bitmap image, System.Drawing.Bitmap overlay)
        {
            // The byte size per pixel comes from the format; any other format gives 0 and the
            // guarded block below is skipped, leaving the image unchanged.
            PixelFormat pixelFormat = image.PixelFormat;

            // processing is done with byte level
            int pixelSize = (
                (pixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed) ? 1 :
                (pixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb) ? 3 :
                (pixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppRgb) ||
                (pixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb) ? 4 : 0);

            // get image dimension
            int width = image.Width;
            int height = image.Height;

            // do the job
            int lineSize = width * pixelSize;
            int img_offset;
            int overlay_offset;
            if ((pixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed) || (pixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb) ||
                     (pixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppRgb) ||
                     (pixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)) 
            {
                bmData_img = image.LockBits(new Rectangle(0, 0, image.Width, image.Height),
                    ImageLockMode.ReadWrite, image.PixelFormat);
                bmData_overlay = overlay.LockBits(new Rectangle(0, 0, overlay.Width, overlay.Height),
                   ImageLockMode.ReadWrite, overlay.PixelFormat);

                // Stride can exceed the used bytes per row, so these offsets skip each row's
                // padding; the loop assumes the overlay has at least as many rows and bytes per
                // row as the image.
                img_offset = bmData_img.Stride - lineSize;
                overlay_offset = bmData_overlay.Stride - lineSize;

                byte* src = (byte*)bmData_img.Scan0.ToPointer();
                byte* ovr = (byte*)bmData_overlay.Scan0.ToPointer();

                // for each line
                for (int y = 0; y < height; y++)
                {
                    // for each pixel
                    for (int x = 0; x < lineSize; x++, src++, ovr++)
                    {
                        // Each byte keeps the larger of image and overlay, channel by channel,
                        // including alpha in 32bppArgb frames.
                        if (*ovr > *src)
                            *src = *ovr;
                    }
                    src += img_offset;
                    ovr += overlay_offset;
                }
                // unlock the bitmap
                image.UnlockBits(bmData_img);
                overlay.UnlockBits(bmData_overlay);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Thresholder));
            this.SuspendLayout();
            // 
            // Thresholder
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MinimumSize = new System.Drawing.Size(100, 100);
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion
    }
}
