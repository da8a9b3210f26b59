/*
 * Lets a user browse captured face images, overlay a red box and yellow landmark points on the
 * selected one, and register or delete named faces through the face manager. It also copies
 * polygon, fences, actions and keywords from child controls into form properties on save, and
 * passes mask, fence, frame and alert calls through to those controls. The selected image path is
 * always read from the third list column, which addListViewItem fills. Each face command follows
 * one pattern: build a FACE_PARAMETERS with a command string, call FACE_manager_, and only on
 * success reload the face combo box and the keyword list boxes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using System.Collections.Generic;

namespace DA
{
    public partial class ConfigureDA : Form
    {
        /// <summary>
        /// Cycles the overlay through three states: none, then box only, then box plus landmarks,
        /// then back to none. A state with landmarks on and the box off matches no branch and is
        /// left unchanged.
        /// </summary>
        private void pb_Click(object sender, EventArgs e)
        {
            if (bDrawBoundingRect && bDrawLandmarks)
            {
                bDrawBoundingRect = bDrawLandmarks = false;
            }
            else if (bDrawBoundingRect && !bDrawLandmarks)
            {
                bDrawBoundingRect = bDrawLandmarks = true;
            }
            else if (!bDrawBoundingRect && !bDrawLandmarks)
            {
                bDrawBoundingRect = true;
            }
            
            // The picture is redrawn only while a list row is selected; otherwise only the flags
            // change, and they apply on the next display.
            if (intselectedindex != -1)
            {
                string imgPath = listView1.Items[intselectedindex].SubItems[2].Text;
                displayPicture(imgPath, bDrawBoundingRect, bDrawLandmarks);
            }
        }

        private void pb_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Landmarks are treated as fractions of the image size, so X=0.5 on a 640-pixel-wide image
        /// lands at 320. Each point is drawn as a 1x1 ellipse.
        /// </summary>
        private void drawLandMarks(ref Bitmap bitmap, List<PointF> landmarks)
        {
            if (landmarks.Count > 0)
            {
                double dWidthRatio = Convert.ToDouble(bitmap.Width);
                double dHeightRatio = Convert.ToDouble(bitmap.Height);

                Graphics g = Graphics.FromImage(bitmap);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                Pen p = new Pen(Color.Yellow);
                p.Width = 1;

                foreach (PointF landmark in landmarks)
                {
                    Point x = new Point(Convert.ToInt32(landmark.X * dWidthRatio), Convert.ToInt32(landmark.Y * dHeightRatio));
                    g.DrawEllipse(p, x.X, x.Y, 1, 1);
                }
            }
        }
        /// <summary>
        /// The rectangle uses a 0–1000 scale on each axis: X=250 on a 640-wide image gives
        /// 250*0.64=160. The cast truncates toward zero. Rectangle is a struct, so the caller's
        /// BoundingRect is not changed.
        /// </summary>
        private void drawBoundingRect(ref Bitmap bitmap, Rectangle boundingRect)
        {
            double dWidthRatio = Convert.ToDouble(bitmap.Width) / 1000.0;
            double dHeightRatio = Convert.ToDouble(bitmap.Height) / 1000.0;
            boundingRect.X = (int)(boundingRect.X * dWidthRatio);
            boundingRect.Y = (int)(boundingRect.Y * dHeightRatio);
            boundingRect.Width = (int)(boundingRect.Width * dWidthRatio);
            boundingRect.Height = (int)(boundingRect.Height * dHeightRatio);

            Graphics g = Graphics.FromImage(bitmap);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Pen p = new Pen(Color.Red);
            p.Width = 1;
            g.DrawRectangle(p, boundingRect);
        }
        /// <summary>
        /// Landmarks are drawn before the box, so the box lies on top. A missing file does nothing,
        /// and the previous image stays shown.
        /// </summary>
        private void displayPicture(string path, bool bWithBoundingRect, bool bWithLandMarks)
        {
            if (System.IO.File.Exists(path))
            {
                Bitmap bitmap = new Bitmap(path);

                if (bWithLandMarks)
                {
                    drawLandMarks(ref bitmap, FaceLandMarks);
                }
                if (bWithBoundingRect)
                {
                    drawBoundingRect(ref bitmap, BoundingRect);
                }

                pb.BackgroundImage = bitmap;
                pb.SizeMode = PictureBoxSizeMode.StretchImage;
                pb.Invalidate();
            }
        }
        /// <summary>
        /// Column order is date and time, id, then path; click handlers read index 2 for the path.
        /// The id string is also the image key that links the row to its thumbnail in imageList.
        /// </summary>
        private void addListViewItem(ref ListView listView_items, int id)
        {
            string imgPath = "./plugins/fdata/face_"+id+".jpg";
            if (System.IO.File.Exists(imgPath))
            {
                FileInfo fi = new FileInfo(imgPath);
                var item = new ListViewItem(new[] { fi.LastWriteTime.ToShortDateString() + " " +
                    fi.LastWriteTime.ToShortTimeString(), Convert.ToString(id), imgPath});
                imageList.Images.Add(Convert.ToString(id), new Bitmap(imgPath));
                item.ImageKey = Convert.ToString(id);
                listView1.Items.Add(item);
            }
        }
        delegate void listView1_callback(int x);
        /// <summary>
        /// Invoke runs listView1_fct on the thread that owns listView1 and blocks until it returns,
        /// so other threads can call this.
        /// </summary>
        public void PopulateListView()
        {
            listView1.Invoke(new listView1_callback(listView1_fct), 0);
        }
        private void button_deleteAllMember_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you really want to erase all known faces?", "Confirmation",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Removes the whole collection. If FACE_manager_ returns false, nothing is
                // refreshed and no message is shown.
                face_lib_wrapper.FACE.FACE_PARAMETERS rekoFace_cfg = new face_lib_wrapper.FACE.FACE_PARAMETERS();
                rekoFace_cfg.command = "deletecollection";
                if (_faceD_config.FACE_manager_(ref rekoFace_cfg))
                {
                    populateFaceList();
                    _keywords.populateListBoxes();
                    MessageBox.Show("Face's collection has been successfully deleted", "info",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        private void comboBox_faceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The delete button stays enabled only while an entry is selected.
            if (comboBox_faceList.SelectedItem != null && comboBox_faceList.Items.Count > 0)
            {
                button_deleteMember.Enabled = true;
            }
            else
            {
                button_deleteMember.Enabled = false;
            }
        }
        private void button_deleteMember_Click(object sender, EventArgs e)
        {
            if (comboBox_faceList.SelectedItem != null)
            {
                face_lib_wrapper.FACE.FACE_PARAMETERS rekoFace_cfg = new face_lib_wrapper.FACE.FACE_PARAMETERS();
                rekoFace_cfg.command = "deleteface";
                FaceIds item = (FaceIds)comboBox_faceList.SelectedItem;
                // Value is the element text loaded by populateFaceList, while Name is the element
                // tag shown to the user.
                rekoFace_cfg.memberId = item.Value;
                if (_faceD_config.FACE_manager_(ref rekoFace_cfg))
                {
                    populateFaceList();
                    _keywords.populateListBoxes();
                    MessageBox.Show(item.Name + " has been successfully removed", "info",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }           
        }
        /// <summary>
        /// Each child of the XML root becomes one entry: its tag is the shown Name and its text is
        /// the Value. The list is cleared before loading, so a missing or malformed file leaves the
        /// box empty, and the empty catch hides the error.
        /// </summary>
        private void populateFaceList()
        {
            try
            {
                comboBox_faceList.Items.Clear();
                XDocument listeFaces = XDocument.Load("./plugins/fdata/face_list.xml");
                foreach (XElement element in listeFaces.Root.Elements())
                {
                    string tag = element.Name.ToString();
                    string element_val = element.Value;
                    comboBox_faceList.Items.Add(new FaceIds { Name = tag, Value = element_val });
                }
                comboBox_faceList.DisplayMember = "Name";
                comboBox_faceList.ValueMember = "Value";
                comboBox_faceList.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch
            {}
        }
        private void textBox_memberEdit_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBox_memberEdit.Text))
            {
                button_remember.Enabled = true;
            }
            else
            {
                button_remember.Enabled = false;
            }
        }
        /// <summary>
        /// Indexes the face in the selected image under the typed name. On success the text box is
        /// cleared, and TextChanged disables the button again.
        /// </summary>
        private void button_remember_Click(object sender, EventArgs e)
        {
            if (intselectedindex != -1)
            {
                face_lib_wrapper.FACE.FACE_PARAMETERS rekoFace_cfg = new face_lib_wrapper.FACE.FACE_PARAMETERS();
                rekoFace_cfg.command = "indexface";
                rekoFace_cfg.imagePath = listView1.Items[intselectedindex].SubItems[2].Text;
                rekoFace_cfg.memberId = textBox_memberEdit.Text;

                if (_faceD_config.FACE_manager_(ref rekoFace_cfg))
                {
                    populateFaceList();
                    _keywords.populateListBoxes();
                    MessageBox.Show(rekoFace_cfg.memberId + "'s facial landmarks have been successfully saved", "info",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    button_remember.Enabled = false;
                    textBox_memberEdit.Text = "";
                }            
            }
        }

		/// <summary>
		/// The values are copied out before OnNewUserAction runs, so its handlers see the new
		/// settings. Disabling pnlAdvanced makes IsConfiguring return false before the form closes.
		/// </summary>
		void buttonSaveConfiguration_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
            bRekoFace = checkBox_recoFace.Checked;
			Polygon = _thresholder1.Polygon;
			Fences = _thresholder1.FencesList;
			Actions = _actions1.ActionsStr;
            Keywords = _keywords.KeywordsStr;
			OnNewUserAction();
			pnlAdvanced.Enabled = false;
			Close();
		}
		/// <summary>
		/// The enabled state of the advanced panel is the flag that says configuration is in
		/// progress.
		/// </summary>
		public bool IsConfiguring()
		{
			return pnlAdvanced.Enabled;
		}
		void _thresholder1_BoundsChanged(object sender, EventArgs e)
		{
			_thresholder1.Invalidate();
		}
		/// <summary>
		/// The message type is forwarded only while configuring.
		/// </summary>
		public void UpdateMessageType(int type)
		{
			if (pnlAdvanced.Enabled) _thresholder1.MessageType = type;
		}
		/// <summary>
		/// A null frame is ignored. Frames are kept while configuring or when Overlay is set, but
		/// the thresholder repaints only while configuring.
		/// </summary>
		public void UpdateFrame(Bitmap frame)
		{
			if (frame != null && (pnlAdvanced.Enabled || Overlay))
			{
				_thresholder1.LastFrame = frame;
				if (pnlAdvanced.Enabled) _thresholder1.Invalidate();
			}
		}
		public Bitmap GetProcessedFrame()
		{
			return _thresholder1.LastFrame;
		}
		/// <summary>
		/// Actions is read back from the control after setting it, so the property holds the string
		/// the control reports rather than the raw argument.
		/// </summary>
		public void SetActions(string actions)
		{
			_actions1.ActionsStr = actions;
			Actions = _actions1.ActionsStr;
		}

        /// <summary>
        /// Same round trip as SetActions: Keywords takes the value the keywords control reports
        /// back.
        /// </summary>
        public void SetKeywords(string keywords)
        {
            _keywords.KeywordsStr = keywords;
            Keywords = _keywords.KeywordsStr;
        }
        public void SetMask(string polygon)
		{
			_thresholder1.Polygon = polygon;
		}
		public void SetFences(string fences)
		{
			_thresholder1.FencesList = fences;
		}
		public void ApplyMask(Bitmap img)
		{
			_thresholder1.ApplyMask(img);
		}
		public Bitmap GetMask()
		{
			return _thresholder1.GetMask();
		}
		public void DrawMaskContour(ref Bitmap img)
		{
			_thresholder1.DrawMaskContour(ref img);
		}
		public void DrawFences(ref Bitmap img)
		{
			_thresholder1.DrawFences(ref img);
		}
		public void SendAlert(string subject, string body, string attachment_name, Bitmap attachment_name_bmp)
		{
			_actions1.sendMail(subject, attachment_name_bmp);
		}
		/// <summary>
		/// Read-and-clear: the first call after bAlert is set returns true, and later calls return
		/// false until it is set again.
		/// </summary>
		public bool GetAlert()
		{
			bool ret = bAlert;
			bAlert = false;
			return ret;
		}
        public void CheckAlert()
        {
            checkKeyword_fct(0);
        }
	}
}
