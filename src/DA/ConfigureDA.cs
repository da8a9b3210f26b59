/*
 * Backs the configuration dialog. It lists saved face snapshots from ./plugins/fdata, shows the
 * analysis stored beside each one, and holds the drawing, mask and recognition options. On load
 * the snapshot list is rebuilt from face_<id>.jpg files, highest id first, and its first row is
 * selected; selecting a row runs showSelectedIndex, which reads the matching face_<id>.json, fills
 * the details list, stores BoundingRect and FaceLandMarks, and redraws the picture. The overlay
 * check boxes change the draw flags and then redraw the current selection through
 * intselectedindex. bRekoFace must be set before the form loads, because it decides which JSON
 * layout showSelectedIndex expects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DA {
    public partial class ConfigureDA : Form {
        /// <summary>
        /// Keywords is read by checkKeyword_fct as a semicolon-separated list of member ids that
        /// raise an alert.
        /// </summary>
        public string Polygon = "", Fences = "", Actions = "", Keywords = "";
        /// <summary>
        /// bRekoFace is copied into the recognition check box on load and chooses the recognition
        /// or the detection layout in showSelectedIndex.
        /// </summary>
        public bool Overlay, bRekoFace;
        public event EventHandler NewUserAction;
        /// <summary>
        /// The two draw flags mirror their check boxes and are passed to displayPicture; bAlert is
        /// only ever set to true here, never cleared.
        /// </summary>
        bool bDrawBoundingRect, bDrawLandmarks, bAlert;
        /// <summary>
        /// Both use -1 for "none": no row selected, and no face alerted yet.
        /// </summary>
        int intselectedindex = -1, intlastalertid = -1;
        /// <summary>
        /// Refilled from the JSON "Landmarks" array on each detection-mode selection; recognition
        /// mode leaves it untouched.
        /// </summary>
        List<PointF> FaceLandMarks = new List<PointF>();
        /// <summary>
        /// Holds the selected face box as the JSON fractions times 1000, truncated to int; see
        /// showSelectedIndex.
        /// </summary>
        Rectangle BoundingRect;
        face_lib_wrapper.FACE _faceD_config = new face_lib_wrapper.FACE();

        public ConfigureDA() {
            InitializeComponent();
        }

        /// <summary>
        /// The check box is set first so it shows the value the caller passed in; listView1_fct(0)
        /// then selects the top row, which fills the details and the picture through the selection
        /// event.
        /// </summary>
        void ConfigureDA_Load(object sender, EventArgs e) {
            checkBox_recoFace.Checked = bRekoFace;
            listView1_fct(0);
            populateFaceList();
            _keywords.populateListBoxes();
        }

        /// <summary>
        /// Copying the event into a local makes the null check and the call use the same delegate,
        /// even if a subscriber detaches in between.
        /// </summary>
        void OnNewUserAction() {
            EventHandler ev = NewUserAction;
            if (ev != null)
                ev(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the numeric ids of the saved snapshots, highest first; a missing directory
        /// throws, so callers wrap it in try/catch.
        /// </summary>
        List<int> getFaceIds() {
            List<int> ids = new List<int>();
            foreach (string path in Directory.GetFiles("./plugins/fdata", "face_*.jpg")) {
                int id;
                // Substring(5) drops the "face_" prefix, so "face_12" gives 12; names whose rest
                // is not an integer, such as "face_a", are skipped.
                if (int.TryParse(Path.GetFileNameWithoutExtension(path).Substring(5), out id))
                    ids.Add(id);
            }
            // Sorting ascending and then reversing puts the highest id at index 0, and that is
            // what index x in the callers refers to.
            ids.Sort();
            ids.Reverse();
            return ids;
        }

        /// <summary>
        /// Rebuilds the snapshot list and then selects row x if it exists; selecting fires
        /// listView1_SelectedIndexChanged, which loads that row's details.
        /// </summary>
        void listView1_fct(int x) {
            // The image list is cleared together with the rows, so no icons from the previous fill
            // remain.
            listView1.Items.Clear();
            imageList.Images.Clear();
            try {
                // Any failure ends the fill silently and keeps the rows added so far.
                foreach (int id in getFaceIds())
                    addListViewItem(ref listView1, id);
            } catch {
            }
            // Asking for a row past the end, or filling an empty list, selects nothing and leaves
            // the details as they were.
            if (listView1.Items.Count > x)
                listView1.Items[x].Selected = true;
        }

        /// <summary>
        /// Checks whether the x-th snapshot, counted from the highest id, belongs to a member named
        /// in Keywords; if so it records that id and raises bAlert.
        /// </summary>
        void checkKeyword_fct(int x) {
            try {
                List<int> ids = getFaceIds();
                // Skipping the last alerted id means a snapshot triggers at most one alert,
                // however often this runs.
                if (ids.Count > x && ids[x] != intlastalertid) {
                    StreamReader reader = new StreamReader(@"./plugins/fdata/face_" + ids[x] + ".json");
                    dynamic root = JsonConvert.DeserializeObject(reader.ReadToEnd());
                    reader.Close();
                    string member = root.Face.ExternalImageId.Value;
                    // Empty entries are dropped, so "a;;b" gives {"a","b"}; the match is exact and
                    // case-sensitive against Face.ExternalImageId.
                    if (Array.IndexOf(Keywords.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries), member) >= 0) {
                        intlastalertid = ids[x];
                        bAlert = true;
                    }
                }
            } catch {
            }
        }

        void listView1_SelectedIndexChanged(object sender, EventArgs e) {
            // Only the first selected row counts. While selection changes, the event can fire with
            // nothing selected, which gives -1 and leaves the display as it was.
            intselectedindex = listView1.SelectedIndices.Count > 0 ? listView1.SelectedIndices[0] : -1;
            showSelectedIndex(intselectedindex);
        }

        void buttonCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Previews any chosen file in the picture box; it does not join the snapshot list.
        /// </summary>
        void buttonOpen_Click(object sender, EventArgs e) {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp|All files|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                boxPath.Text = openFileDialog.FileName;
                // Both overlay flags are false because BoundingRect and FaceLandMarks describe the
                // selected snapshot, not this file.
                displayPicture(openFileDialog.FileName, false, false);
            }
        }

        /// <summary>
        /// Re-running showSelectedIndex redraws the current snapshot at once, so the overlay
        /// appears or disappears without a new selection.
        /// </summary>
        void checkBoundingRect_CheckedChanged(object sender, EventArgs e) {
            bDrawBoundingRect = checkBoundingRect.Checked;
            showSelectedIndex(intselectedindex);
        }

        void checkLandmark_CheckedChanged(object sender, EventArgs e) {
            bDrawLandmarks = checkLandmark.Checked;
            showSelectedIndex(intselectedindex);
        }

        /// <summary>
        /// Only forwards the flag; the Thresholder decides what drawing a mask or fences means.
        /// </summary>
        void checkBox_drawMask_CheckedChanged(object sender, EventArgs e) {
            _thresholder1.DrawMask = checkBox_drawMask.Checked;
        }

        void checkSpeak_CheckedChanged(object sender, EventArgs e) {
        }

        void listView_face_details_SelectedIndexChanged(object sender, EventArgs e) {
        }

        void buttonSaveConfiguration_MouseEnter(object sender, EventArgs e) {
            buttonSaveConfiguration.BackColor = Color.RoyalBlue;
        }

        void buttonSaveConfiguration_MouseLeave(object sender, EventArgs e) {
            buttonSaveConfiguration.BackColor = Color.DodgerBlue;
        }

        void buttonCancel_MouseEnter(object sender, EventArgs e) {
            buttonCancel.BackColor = Color.RoyalBlue;
        }

        void buttonCancel_MouseLeave(object sender, EventArgs e) {
            buttonCancel.BackColor = Color.DodgerBlue;
        }

        void buttonOpen_MouseEnter(object sender, EventArgs e) {
            buttonOpen.BackColor = Color.Gray;
        }

        void buttonOpen_MouseLeave(object sender, EventArgs e) {
            buttonOpen.BackColor = Color.DarkGray;
        }

        /// <summary>
        /// Loads face_&lt;id&gt;.json for the row at index, rebuilds listView_face_details from it,
        /// updates BoundingRect (and FaceLandMarks in detection mode), then redraws the saved
        /// picture; index -1 does nothing.
        /// </summary>
        void showSelectedIndex (int index) {
            if (index >= 0) {
                // Sub-item 1 is the File column, which holds the id used to build the JSON path;
                // sub-item 2 is SavedFile, the image to show.
                String image = listView1.Items[index].SubItems[1].Text;
                // Recognition results keep the member under "Face" and the box as top-level
                // Left/Top/Width/Height, while detection results use attributes and "BoundingBox",
                // so the two branches read different fields.
                if (bRekoFace) {
                    try {
                        StreamReader reader = new StreamReader(@"./plugins/fdata/face_" + image + ".json");
                        string jsondata = reader.ReadToEnd();
                        dynamic root = JsonConvert.DeserializeObject(jsondata);

                        listView_face_details.Clear();
                        listView_face_details.Columns.Add("member");
                        listView_face_details.Columns.Add("detected");
                        listView_face_details.Columns.Add("confidence");
                        Color col = Color.FromArgb(150, 200, 50);
                        Font ft = new Font("Verdana", 8f, FontStyle.Regular);

                        listView_face_details.Font = ft;

                        dynamic face = root["Face"];

                        String[] face_array = new String[3];

                        face_array[0] = "Member";
                        face_array[1] = face.ExternalImageId.Value;
                        face_array[2] = face.Confidence.ToString("n1");
                                                
                        ListViewItem r_item = new ListViewItem(face_array);
                        r_item.BackColor = col; 
                        listView_face_details.Items.Add(r_item);
                                           
                        // Each value is formatted to 4 decimals, parsed back, multiplied by 1000
                        // and truncated: Left 0.12345 gives "0.1235", then 123.5, then 123.
                        BoundingRect.X = (int)(double.Parse((root.Left).ToString("n4")) * 1000);
                        BoundingRect.Y = (int)(double.Parse((root.Top).ToString("n4")) * 1000);
                        BoundingRect.Width = (int)(double.Parse((root.Width).ToString("n4")) * 1000);
                        BoundingRect.Height = (int)(double.Parse((root.Height).ToString("n4")) * 1000);

                        listView_face_details.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

                    } catch {
                        // Any missing field or unreadable file lands here; the list becomes a
                        // single message row. BoundingRect fields set before the failure stay set,
                        // and the rest keep the previous selection's values.
                        listView_face_details.Clear();
                        listView_face_details.Columns.Add("message");

                        Color col = Color.FromArgb(250,200,140);
                        Font ft = new Font("Verdana", 8f, FontStyle.Regular);

                        listView_face_details.Font = ft;

                        ListViewItem r_item = new ListViewItem(new[] { "No recognized faces" });
                        r_item.BackColor = col; 
                        listView_face_details.Items.Add(r_item);

                        listView_face_details.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                    }
                }            
                else {

                    // Detection layout: one row for each attribute. A missing attribute throws and
                    // sends the whole display to the catch below.
                    try {
                        StreamReader reader = new StreamReader(@"./plugins/fdata/face_" + image + ".json");
                        string jsondata = reader.ReadToEnd();
                        dynamic root = JsonConvert.DeserializeObject(jsondata);

                        listView_face_details.Clear();
                        listView_face_details.Columns.Add("feature");
                        listView_face_details.Columns.Add("detected");
                        listView_face_details.Columns.Add("confidence");
                        Color col = Color.FromArgb(150, 200, 50);
                        Font ft = new Font("Verdana", 8f, FontStyle.Regular);

                        listView_face_details.Font = ft;
                        
                        String[] face_array = new String[3];

                        face_array[0] = "Gender";
                        face_array[1] = root.Gender.Value;
                        face_array[2] = root.Gender.Confidence.ToString("n1");

                        ListViewItem r_item = new ListViewItem(face_array);
                        r_item.BackColor = col;
                        listView_face_details.Items.Add(r_item);

                        if (true) {
                            // Low and High fill the "detected" and "confidence" columns, since an
                            // age range has no single confidence.
                            String[] ageRange = new String[3];
                            ageRange[0] = "AgeRange";
                            ageRange[1] = root.AgeRange.Low;
                            ageRange[2] = root.AgeRange.High;
                            r_item = new ListViewItem(ageRange);
                            r_item.BackColor = col;
                            listView_face_details.Items.Add(r_item);
                        }
                        if (true) {
                            // Keeps the emotion with the highest confidence. Ties keep the earlier
                            // one, and if every score is 0 the type stays empty.
                            var root_emotions = root["Emotions"];
                            var current_score = 0.00;
                            var current_type = "";
                            // Example: HAPPY 80.2 and CALM 12.0 give the row "Emotions | HAPPY |
                            // 80.2".
                            foreach(JObject ret_tag in root_emotions) {
                                var cur_score = double.Parse(ret_tag["Confidence"].ToString());
                                if (cur_score > current_score) {
                                    current_type = ret_tag["Type"].ToString();
                                    current_score = cur_score;
                                }
                            }
                            String[] emotion = new String[3];
                            emotion[0] = "Emotions";
                            emotion[1] = current_type;
                            emotion[2] = current_score.ToString("n1");
                            r_item = new ListViewItem(emotion);
                            r_item.BackColor = col;
                            listView_face_details.Items.Add(r_item);
                        }
                        if (true) {
                            String[] smile = new String[3];
                            smile[0] = "Smile";
                            smile[1] = root.Smile.Value;
                            smile[2] = root.Smile.Confidence.ToString("n1");
                            r_item = new ListViewItem(smile);
                            // Boolean rows are green only when Value compares equal to "true";
                            // other rows keep the default background.
                            if (root.Smile.Value == "true")
                                r_item.BackColor = col;
                            listView_face_details.Items.Add(r_item);
                        }
                        if (true) {
                            String[] eyesOpen = new String[3];
                            eyesOpen[0] = "EyesOpen";
                            eyesOpen[1] = root.EyesOpen.Value;
                            eyesOpen[2] = root.EyesOpen.Confidence.ToString("n1");
                            r_item = new ListViewItem(eyesOpen);
                            if (root.EyesOpen.Value == "true")
                                r_item.BackColor = col;
                            listView_face_details.Items.Add(r_item);
                        }
                        if (true) {
                            String[] eyeGlasses = new String[3];
                            eyeGlasses[0] = "Eyeglasses";
                            eyeGlasses[1] = root.Eyeglasses.Value;
                            eyeGlasses[2] = root.Eyeglasses.Confidence.ToString("n1");
                            r_item = new ListViewItem(eyeGlasses);
                            if (root.Eyeglasses.Value == "true")
                                r_item.BackColor = col;
                            listView_face_details.Items.Add(r_item);
                        }
                        if (true) {
                            String[] sunGlasses = new String[3];
                            sunGlasses[0] = "Sunglasses";
                            sunGlasses[1] = root.Sunglasses.Value;
                            sunGlasses[2] = root.Sunglasses.Confidence.ToString("n1");
                            r_item = new ListViewItem(sunGlasses);
                            if (root.Sunglasses.Value == "true")
                                r_item.BackColor = col;
                            listView_face_details.Items.Add(r_item);
                        }
                        if (true) {
                            String[] mouthOpen = new String[3];
                            mouthOpen[0] = "MouthOpen";
                            mouthOpen[1] = root.MouthOpen.Value;
                            mouthOpen[2] = root.MouthOpen.Confidence.ToString("n1");
                            r_item = new ListViewItem(mouthOpen);
                            if (root.MouthOpen.Value == "true")
                                r_item.BackColor = col;
                            listView_face_details.Items.Add(r_item);
                        }
                        if (true) {
                            String[] beard = new String[3];
                            beard[0] = "Beard";
                            beard[1] = root.Beard.Value;
                            beard[2] = root.Beard.Confidence.ToString("n1");
                            r_item = new ListViewItem(beard);
                            if (root.Beard.Value == "true")
                                r_item.BackColor = col;
                            listView_face_details.Items.Add(r_item);
                        }
                        if (true) {
                            String[] mustache = new String[3];
                            mustache[0] = "Mustache";
                            mustache[1] = root.Mustache.Value;
                            mustache[2] = root.Mustache.Confidence.ToString("n1");
                            r_item = new ListViewItem(mustache);
                            if (root.Mustache.Value == "true")
                                r_item.BackColor = col;
                            listView_face_details.Items.Add(r_item);
                        }

                        // Cleared first so points from an earlier selection are not mixed in; each
                        // landmark's X and Y become one PointF, in file order.
                        FaceLandMarks.Clear();
                        var root_landmarks = root["Landmarks"];
                        foreach (JObject ret_landmarks in root_landmarks) {
                            float posX = (float)double.Parse(ret_landmarks["X"].ToString());
                            float posY = (float)double.Parse(ret_landmarks["Y"].ToString());
                            
                            PointF ret_point = new PointF(posX, posY);

                            FaceLandMarks.Add(ret_point);
                        }

                        // Same 4-decimal and times-1000 scaling as in the recognition branch, read
                        // from the nested BoundingBox object.
                        BoundingRect.X = (int)(double.Parse((root.BoundingBox.Left).ToString("n4")) * 1000);
                        BoundingRect.Y = (int)(double.Parse((root.BoundingBox.Top).ToString("n4")) * 1000);
                        BoundingRect.Width = (int)(double.Parse((root.BoundingBox.Width).ToString("n4")) * 1000);
                        BoundingRect.Height = (int)(double.Parse((root.BoundingBox.Height).ToString("n4")) * 1000);

                        listView_face_details.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

                    } catch {
                        // Same fallback as the recognition branch, with its own message text.
                        listView_face_details.Clear();
                        listView_face_details.Columns.Add("message");

                        Color col = Color.FromArgb(250, 200, 140);
                        Font ft = new Font("Verdana", 8f, FontStyle.Regular);

                        listView_face_details.Font = ft;

                        String[] face_array = new String[1];
                        face_array[0] = "No detected features";
                        ListViewItem r_item = new ListViewItem(face_array);
                        r_item.BackColor = col;
                        listView_face_details.Items.Add(r_item);

                        listView_face_details.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

                    }                   
                }                    

                // Runs after either branch, even when parsing failed, so the picture is still
                // shown; overlays then use whatever BoundingRect and FaceLandMarks hold.
                if (listView1.Items.Count > index) {
                    String fpath = listView1.Items[index].SubItems[2].Text;
                    displayPicture(fpath, bDrawBoundingRect, bDrawLandmarks);
                }
            }
        }
    }
}
