/*
 * Tests the plug-in's Main together with its dialog. Configure shows ConfigureDA modally and
 * returns the configuration XML, so each dialog is driven from a Later action inside that modal
 * loop. The first test feeds a frame while the dialog is open, sets mail, a keyword, recognition
 * and a fence, and saves. It then gives the returned XML to a new Main, checks that the dialog
 * shows those settings, and checks that Cancel returns the XML unchanged. The second test checks
 * that ProcessFrame masks frames and draws the mask contour and fences scaled to the frame.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DA;
using Plugins;
using Xunit;

public class MainTests : DATest
{
    [Fact]
    public void ConfigureShowsTheLiveFrameAndSaveHandsTheSettingsOnToTheNextDialog()
    {
        File.WriteAllText("plugins/fdata/face_list.xml", "<faces><alice>id-a</alice></faces>");
        Main main = new Main();
        Bitmap shown = null;
        Later(() =>
        {
            ConfigureDA form = (ConfigureDA)Top();
            // A frame fed while the dialog is open is expected to be shown by it; the red pixel at
            // (10,10) confirms this.
            main.ProcessFrame(Frame(64, 48, Color.Red));
            shown = form.GetProcessedFrame();
            Find<TextBox>(form, "textBox_mailTo").Text = "guard@example.test";
            Find<TextBox>(form, "textBox_smtpHost").Text = "127.0.0.1";
            Find<TextBox>(form, "textBox_smtpPort").Text = "2525";
            Find<ListBox>(form, "listBox_members").SelectedIndex = 0;
            Find<Button>(form, "button_addKeyword").PerformClick();
            Find<CheckBox>(form, "checkBox_recoFace").Checked = true;
            Thresholder thresholder = Find<Thresholder>(form, "_thresholder1");
            // Two clicks with mask drawing off make one two-point fence, so the saved Fences has 2
            // entries; the saved Polygon holds four points though none was clicked.
            Raise(thresholder, "OnMouseUp", Mouse(50, 20));
            Raise(thresholder, "OnMouseUp", Mouse(50, 200));
            Find<Button>(form, "buttonSaveConfiguration").PerformClick();
        });
        XElement config = XElement.Parse(main.Configure());

        Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(10, 10).ToArgb());
        Assert.Equal("guard@example.test;127.0.0.1;2525", (string)config.Element("Actions"));
        Assert.Equal("alice", (string)config.Element("Keywords"));
        Assert.True((bool)config.Element("bRekoFace"));
        Assert.Equal(2, ((string)config.Element("Fences")).Split(';').Count(p => p != ""));
        Assert.Equal(4, ((string)config.Element("Polygon")).Split(';').Count(p => p != ""));

        Main next = new Main();
        next.Configuration = config.ToString();
        string[] seen = null;
        Later(() =>
        {
            ConfigureDA form = (ConfigureDA)Top();
            // The ';' count of FencesList gives the number of fence points: 2.
            seen = new[] { Find<TextBox>(form, "textBox_mailTo").Text, Find<ListBox>(form, "listBox_keywords").Items.Cast<string>().Single(),
                Find<CheckBox>(form, "checkBox_recoFace").Checked.ToString(), Find<Thresholder>(form, "_thresholder1").FencesList.Count(c => c == ';').ToString() };
            Find<TextBox>(form, "textBox_mailTo").Text = "other@example.test";
            Find<Button>(form, "buttonCancel").PerformClick();
        });
        // Cancel discards the mailTo edit and returns the configuration it was given.
        Assert.Equal(config.ToString(), next.Configure());
        Assert.Equal(new[] { "guard@example.test", "alice", "True", "2" }, seen);
    }

    [Fact]
    public void FramesComeBackMaskedWithTheMaskContourAndFences()
    {
        // The Thresholder's size, the drawing area that the frame's coordinates are compared with.
        Size size = Find<Thresholder>(new ConfigureDA(), "_thresholder1").Size;
        Main main = new Main();
        // A square from 0 to 100 in polygon points, and one vertical fence from (750,100) to
        // (750,900); the fence points appear to use a 0 to 1000 scale.
        main.Configuration = new XElement("config", new XElement("Polygon", "0,0;100,0;100,100;0,100;"), new XElement("Fences", "750,100;750,900;")).ToString();
        // The frame is twice the Thresholder's size, so the polygon edge at x = 100 is expected at
        // frame x = 200.
        Bitmap frame = main.ProcessFrame(Frame(size.Width * 2, size.Height * 2, Color.Black));

        Assert.Equal(Color.Black.ToArgb(), frame.GetPixel(100, 100).ToArgb());
        // Far right of the frame, outside the square, the mask paints slate gray.
        Assert.Equal(Color.SlateGray.ToArgb(), frame.GetPixel(frame.Width - 10, 100).ToArgb());
        Color contour = frame.GetPixel(200, 100);
        Assert.True(contour.G > 150 && contour.B > 150 && contour.R < 120, contour.ToString());
        // Fence x on the 0 to 1000 scale: with a width of 400, 750 * 400 / 1000 = 300, doubled to
        // 600 in the frame; the height is the frame's middle row, inside the span from 100 to 900.
        Color fence = frame.GetPixel(2 * (750 * size.Width / 1000), size.Height);
        Assert.True(fence.B > fence.G + 50 && fence.R < 60, fence.ToString());
    }
}
