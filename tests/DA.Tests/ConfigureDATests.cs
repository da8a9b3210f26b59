/*
 * Drives the ConfigureDA form inside the test process: it shows the form, finds controls by name,
 * raises their protected click and mouse methods, and checks what the form shows. The tests cover
 * the snapshot list built from face_N.jpg files, the details list filled from each snapshot's
 * JSON, and the bounding box and landmarks drawn on the picture. They also cover the file-open
 * dialog, and the mask polygon and fences drawn on the Thresholder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DA;
using Xunit;

public class ConfigureDATests : DATest
{
    static string[] Rows(ListView list)
    {
        // Joins each row's subitem texts with spaces, so a whole row is compared in one assertion.
        return list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
    }

    static void Select(ListView list, int index)
    {
        // Clearing first leaves only the given item selected, so the form reacts to that one
        // selection.
        list.SelectedItems.Clear();
        list.Items[index].Selected = true;
    }

    [Fact]
    public void SnapshotListShowsEachSnapshotNewestFirstAndIsRefilledFromAnotherThread()
    {
        // Ids 1, 2 and 10 are listed as 10, 2, 1, which is numeric order: as text, "10" would sort
        // before "2".
        Snapshot(1, null);
        Snapshot(2, null);
        Snapshot(10, null);
        ConfigureDA form = Show(new ConfigureDA());
        ListView list = Find<ListView>(form, "listView1");

        Assert.Equal(new[] { "10", "2", "1" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
        DateTime time = new FileInfo("plugins/fdata/face_10.jpg").LastWriteTime;
        // A row reads: the file's short date, its short time, the id, then the relative path.
        Assert.Equal(time.ToShortDateString() + " " + time.ToShortTimeString() + " 10 ./plugins/fdata/face_10.jpg", Rows(list)[0]);
        // Each row's image key is its id, and there is one small image per snapshot.
        Assert.Equal("10", list.Items[0].ImageKey);
        Assert.Equal(3, list.SmallImageList.Images.Count);

        Snapshot(11, null);
        // PopulateListView runs on a worker thread; the loop keeps the form's thread handling
        // messages until the worker ends, so the test does not block that thread while the list is
        // refilled.
        Thread thread = new Thread(form.PopulateListView);
        thread.Start();
        while (thread.IsAlive)
            Application.DoEvents();
        Assert.Equal(new[] { "11", "10", "2", "1" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
        Assert.Equal(4, list.SmallImageList.Images.Count);
        // After the refill, the newest row is the selected one.
        Assert.True(list.Items[0].Selected);
    }

    [Fact]
    public void SelectedSnapshotShowsItsFeaturesOrNoDetectedFeatures()
    {
        Snapshot(1, Features);
        // Snapshot 2 has no JSON and, being newest, is shown first, hence "No detected features".
        Snapshot(2, null);
        ConfigureDA form = Show(new ConfigureDA());
        ListView details = Find<ListView>(form, "listView_face_details");
        Assert.Equal(new[] { "No detected features" }, Rows(details));

        // Index 1 is snapshot 1 in newest-first order.
        Select(Find<ListView>(form, "listView1"), 1);
        // Only the strongest emotion is listed, HAPPY at 75.5 over CALM at 20.5; each JSON false
        // appears as "False", and AgeRange shows low and high.
        Assert.Equal(new[] { "Gender Female 97.5", "AgeRange 25 35", "Emotions HAPPY 75.5", "Smile False 80.5", "EyesOpen False 80.5",
            "Eyeglasses False 80.5", "Sunglasses False 80.5", "MouthOpen False 80.5", "Beard False 80.5", "Mustache False 80.5" }, Rows(details));
    }

    [Fact]
    public void WithRecognitionSelectedSnapshotShowsItsMemberOrNoRecognizedFaces()
    {
        Snapshot(1, Member("alice"));
        Snapshot(2, "{ \"Face\": ");
        ConfigureDA form = new ConfigureDA();
        // Set before Show, so the form already uses recognition when it first fills its lists.
        form.bRekoFace = true;
        Show(form);
        ListView details = Find<ListView>(form, "listView_face_details");
        // The newest snapshot, 2, has truncated JSON, so no member is shown.
        Assert.Equal(new[] { "No recognized faces" }, Rows(details));

        Select(Find<ListView>(form, "listView1"), 1);
        // Snapshot 1's Member JSON gives the name and its confidence of 99.5.
        Assert.Equal(new[] { "Member alice 99.5" }, Rows(details));
    }

    [Fact]
    public void ClicksOnThePictureAndTheCheckBoxesDrawBoundingBoxAndLandmarks()
    {
        Snapshot(1, Features);
        ConfigureDA form = Show(new ConfigureDA());
        PictureBox pb = Find<PictureBox>(form, "pb");
        // Red means red is ahead of both green and blue by over 40; yellow means red and green are
        // both ahead of blue by over 40.
        Func<Color, bool> red = c => c.R > c.G + 40 && c.R > c.B + 40;
        Func<Color, bool> yellow = c => c.R > c.B + 40 && c.G > c.B + 40;
        Assert.Equal(0, Count(pb.BackgroundImage, red));

        // Clicks on the picture cycle through three states: the bounding box in red, then the
        // landmarks in yellow are shown as well, then nothing is drawn.
        Raise(pb, "OnClick", EventArgs.Empty);
        Assert.NotEqual(0, Count(pb.BackgroundImage, red));
        Assert.Equal(0, Count(pb.BackgroundImage, yellow));
        Raise(pb, "OnClick", EventArgs.Empty);
        Assert.NotEqual(0, Count(pb.BackgroundImage, yellow));
        Raise(pb, "OnClick", EventArgs.Empty);
        Assert.Equal(0, Count(pb.BackgroundImage, red) + Count(pb.BackgroundImage, yellow));

        // The check boxes draw independently: landmarks alone give yellow and no red, and checking
        // the bounding box then adds red.
        Find<CheckBox>(form, "checkLandmark").Checked = true;
        Assert.Equal(0, Count(pb.BackgroundImage, red));
        Assert.NotEqual(0, Count(pb.BackgroundImage, yellow));
        Find<CheckBox>(form, "checkBoundingRect").Checked = true;
        Assert.NotEqual(0, Count(pb.BackgroundImage, red));
    }

    [Fact]
    public void OpenShowsThePickedImageAndItsPath()
    {
        // A 123 by 45 green image, so the size shown later shows which image was loaded.
        Directory.CreateDirectory("pictures");
        string path = Path.GetFullPath("pictures/picked.png");
        Frame(123, 45, Color.Green).Save(path);
        ConfigureDA form = Show(new ConfigureDA());
        // Runs after one second inside the modal open dialog that buttonOpen starts next. It finds
        // the dialog as the top form, with its editable file-name combo box and Open button. It
        // first opens the current folder, then picks the file by its full path.
        Later(() =>
        {
            Form dialog = Top();
            ComboBox fileName = dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            Button open = dialog.Controls.OfType<Button>().First(b => b.Text == "Open");
            fileName.Text = Directory.GetCurrentDirectory();
            open.PerformClick();
            fileName.Text = path;
            open.PerformClick();
        }, 1000);
        Find<Button>(form, "buttonOpen").PerformClick();

        Assert.Equal(path, Find<TextBox>(form, "boxPath").Text);
        // The picture's background image has the picked image's size.
        Assert.Equal(new Size(123, 45), Find<PictureBox>(form, "pb").BackgroundImage.Size);
    }

    [Fact]
    public void MaskPolygonClosesOnDoubleClickAndAFifthFenceIsRefused()
    {
        ConfigureDA form = Show(new ConfigureDA());
        // A frame is needed for the mask: the unfed form below shows the difference.
        form.UpdateFrame(Frame(320, 240, Color.White));
        Thresholder thresholder = Find<Thresholder>(form, "_thresholder1");

        // With mask drawing on, each mouse up adds a polygon point and a double click closes the
        // polygon.
        Find<CheckBox>(form, "checkBox_drawMask").Checked = true;
        Raise(thresholder, "OnMouseUp", Mouse(10, 10));
        Raise(thresholder, "OnMouseUp", Mouse(100, 10));
        Raise(thresholder, "OnMouseUp", Mouse(100, 100));
        Raise(thresholder, "OnMouseDoubleClick", Mouse(100, 100));
        // One "x,y;" entry per point, the last also followed by ';'.
        Assert.Equal("10,10;100,10;100,100;", thresholder.Polygon);
        // (80,20) lies inside the triangle (10,10), (100,10), (100,100), because there y < x, and
        // the mask is black there; (20,80) lies outside and is slate gray.
        Assert.Equal(Color.Black.ToArgb(), form.GetMask().GetPixel(80, 20).ToArgb());
        Assert.Equal(Color.SlateGray.ToArgb(), form.GetMask().GetPixel(20, 80).ToArgb());

        Find<CheckBox>(form, "checkBox_drawMask").Checked = false;
        // With mask drawing off, the eight clicks make eight fence points, four fences of two
        // points each.
        for (int i = 1; i <= 8; i++)
            Raise(thresholder, "OnMouseUp", Mouse(32 * i, 12 * i));
        // A ninth click would start a fifth fence: the form refuses it with one message box,
        // answered OK, and the list keeps eight points.
        var boxes = Answer(DialogResult.OK);
        Raise(thresholder, "OnMouseUp", Mouse(300, 200));
        Assert.Single(boxes);
        Assert.Equal(8, thresholder.FencesList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Length);

        ConfigureDA unfed = Show(new ConfigureDA());
        Thresholder noFrame = Find<Thresholder>(unfed, "_thresholder1");
        Find<CheckBox>(unfed, "checkBox_drawMask").Checked = true;
        // Without any frame fed, the point is still recorded but the double click leaves the
        // polygon string unchanged.
        Raise(noFrame, "OnMouseUp", Mouse(10, 10));
        Raise(noFrame, "OnMouseDoubleClick", Mouse(10, 10));
        Assert.Equal("10,10;", noFrame.Polygon);
    }
}
