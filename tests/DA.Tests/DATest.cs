/*
 * Base for the UI and plug-in tests. Each test instance moves the process into a fresh temporary
 * folder holding plugins/fdata, so the relative paths used by the code under test land there;
 * Dispose restores the folder and deletes it. Helpers write face snapshots, make solid bitmaps,
 * show forms, find controls, raise protected event methods by reflection and count matching
 * pixels. Later and Answer use WinForms timers that tick inside whatever modal loop the test
 * starts next, to drive or answer dialogs. Parallel runs are off because the working directory is
 * shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs each test in its own working folder holding plugins/fdata, as the host's, and answers the dialogs that it opens.
/// </summary>
public abstract class DATest : IDisposable
{
    /// <summary>
    /// Holds every attribute the details list shows: two emotions with different confidences, two
    /// landmarks, and a bounding box as fractions of the image.
    /// </summary>
    public static readonly string Features = "{ \"Gender\": { \"Value\": \"Female\", \"Confidence\": 97.5 }, \"AgeRange\": { \"Low\": 25, \"High\": 35 }, " +
        "\"Emotions\": [ { \"Type\": \"CALM\", \"Confidence\": 20.5 }, { \"Type\": \"HAPPY\", \"Confidence\": 75.5 } ], " +
        string.Concat(new[] { "Smile", "EyesOpen", "Eyeglasses", "Sunglasses", "MouthOpen", "Beard", "Mustache" }.Select(f => "\"" + f + "\": { \"Value\": false, \"Confidence\": 80.5 }, ")) +
        "\"Landmarks\": [ { \"X\": 0.3, \"Y\": 0.4 }, { \"X\": 0.7, \"Y\": 0.4 } ], \"BoundingBox\": { \"Left\": 0.2, \"Top\": 0.15, \"Width\": 0.6, \"Height\": 0.7 } }";

    readonly string previous = Directory.GetCurrentDirectory();
    /// <summary>
    /// A random name, so that no two test instances share a folder.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), "DA.Tests." + Path.GetRandomFileName());
    /// <summary>
    /// Kept so that Dispose can stop every timer before it can tick into the next test.
    /// </summary>
    readonly List<Timer> timers = new List<Timer>();
    /// <summary>
    /// Set by a failing Later action and rethrown from Dispose.
    /// </summary>
    Exception failure;

    protected DATest()
    {
        Directory.CreateDirectory(Path.Combine(folder, "plugins/fdata"));
        Directory.SetCurrentDirectory(folder);
    }

    public void Dispose()
    {
        timers.ForEach(t => t.Stop());
        // Copied to a list first, since disposing a form removes it from OpenForms.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            form.Dispose();
        // The directory is restored before the delete, because the folder could not be deleted
        // while it is the current directory.
        Directory.SetCurrentDirectory(previous);
        Directory.Delete(folder, true);
        if (failure != null)
            throw failure;
    }

    public static string Member(string name)
    {
        // Recognition JSON: the member's name with a confidence of 99.5 and the face position as
        // fractions.
        return "{ \"Face\": { \"ExternalImageId\": \"" + name + "\", \"Confidence\": 99.5 }, \"Left\": 0.2, \"Top\": 0.15, \"Width\": 0.6, \"Height\": 0.7 }";
    }

    /// <summary>What the face service writes for a detected face: face_id.jpg, and face_id.json when json isn't null.</summary>
    protected static void Snapshot(int id, string json)
    {
        Frame(200, 200, Color.Gray).Save("plugins/fdata/face_" + id + ".jpg", ImageFormat.Jpeg);
        if (json != null)
            File.WriteAllText("plugins/fdata/face_" + id + ".json", json);
    }

    protected static Bitmap Frame(int width, int height, Color color)
    {
        Bitmap frame = new Bitmap(width, height);
        using (Graphics g = Graphics.FromImage(frame))
            g.Clear(color);
        return frame;
    }

    protected static ConfigureDA Show(ConfigureDA form)
    {
        form.Show();
        // Lets the newly shown form handle its pending messages before the test inspects it.
        Application.DoEvents();
        return form;
    }

    protected static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches nested controls; a missing name throws at the [0] index.
        return (T)parent.Controls.Find(name, true)[0];
    }

    protected static Form Top()
    {
        // The newest open form, which is taken to be the one on top.
        return Application.OpenForms[Application.OpenForms.Count - 1];
    }

    /// <summary>Calls a protected event method of a control (OnClick, OnMouseUp ...), as the user's mouse would.</summary>
    protected static void Raise(Control control, string method, EventArgs e)
    {
        // The methods are looked up on Control, where OnClick and the mouse methods are declared;
        // being virtual, an override in the control's own class is the one that runs.
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
    }

    protected static MouseEventArgs Mouse(int x, int y)
    {
        // One left-button click at (x, y).
        return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
    }

    protected static int Count(Image image, Func<Color, bool> match)
    {
        // Copying to a Bitmap allows GetPixel on any Image.
        Bitmap bitmap = new Bitmap(image);
        int count = 0;
        for (int x = 0; x < bitmap.Width; x++)
            for (int y = 0; y < bitmap.Height; y++)
                if (match(bitmap.GetPixel(x, y)))
                    count++;
        return count;
    }

    /// <summary>Runs the action once the modal loop that the test starts next has run for the given time.</summary>
    protected void Later(Action action, int milliseconds = 100)
    {
        // A WinForms timer ticks only while a message loop runs, such as the one of a modal
        // dialog.
        Timer timer = new Timer { Interval = milliseconds };
        timer.Tick += (s, e) =>
        {
            // Stopping first makes the action run once, even if it opens a modal loop of its own.
            timer.Stop();
            try
            {
                action();
            }
            catch (Exception ex)
            {
                failure = ex;
                // Closing the top form ends the modal loop, so the test does not hang after a
                // failure.
                Top().Close();
            }
        };
        timers.Add(timer);
        timer.Start();
    }

    /// <summary>Answers the next message boxes in turn; returns those answered.</summary>
    protected List<Form> Answer(params DialogResult[] results)
    {
        List<Form> answered = new List<Form>();
        Timer timer = new Timer { Interval = 50 };
        // Every 50 ms the top form, if it is not ConfigureDA and has not been answered yet, gets
        // the next result; setting DialogResult closes a modal box. Once every result is used, the
        // timer keeps ticking without effect until Dispose.
        timer.Tick += (s, e) =>
        {
            Form box = Top();
            if (!(box is ConfigureDA) && !answered.Contains(box) && answered.Count < results.Length)
            {
                box.DialogResult = results[answered.Count];
                answered.Add(box);
            }
        };
        timers.Add(timer);
        timer.Start();
        return answered;
    }
}
