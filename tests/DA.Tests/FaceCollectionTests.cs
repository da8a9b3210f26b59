/*
 * Checks the face-collection controls of ConfigureDA against face_list.xml: remembering a
 * snapshot's face under a typed name, deleting one member and deleting all members. After each
 * change the test reads the XML element names back and expects the face combo box and the members
 * list to show the same names. Message boxes opened by the buttons are answered in advance through
 * Answer.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DA;
using Xunit;

public class FaceCollectionTests : DATest
{
    static string[] Collection()
    {
        // Element names are the member names; the ids they hold are not compared.
        return XDocument.Load("plugins/fdata/face_list.xml").Root.Elements().Select(e => e.Name.ToString()).ToArray();
    }

    static string[] Listed(ConfigureDA form)
    {
        return Find<ComboBox>(form, "comboBox_faceList").Items.Cast<FaceIds>().Select(f => f.Name).ToArray();
    }

    static string[] KeywordMembers(ConfigureDA form)
    {
        return Find<ListBox>(form, "listBox_members").Items.Cast<string>().ToArray();
    }

    [Fact]
    public void RememberStoresTheSelectedSnapshotsFaceUnderTheTypedName()
    {
        Snapshot(1, Features);
        ConfigureDA form = Show(new ConfigureDA());
        Button remember = Find<Button>(form, "button_remember");
        TextBox name = Find<TextBox>(form, "textBox_memberEdit");
        // Remember stays disabled until a name is typed.
        Assert.False(remember.Enabled);
        name.Text = "alice";
        Assert.True(remember.Enabled);

        Answer(DialogResult.OK);
        remember.PerformClick();
        Assert.Equal(new[] { "alice" }, Collection());
        Assert.Equal(new[] { "alice" }, Listed(form));
        Assert.Equal(new[] { "alice" }, KeywordMembers(form));
        // A successful remember clears the name, which disables the button again.
        Assert.Equal("", name.Text);
        Assert.False(remember.Enabled);
    }

    [Fact]
    public void DeleteMemberRemovesOneFaceAndDeleteAllEmptiesTheCollectionOnlyOnceConfirmed()
    {
        // The collection is written directly; the ids are arbitrary.
        File.WriteAllText("plugins/fdata/face_list.xml", "<faces><alice>id-a</alice><bob>id-b</bob></faces>");
        ConfigureDA form = Show(new ConfigureDA());
        Button delete = Find<Button>(form, "button_deleteMember");
        // Delete is enabled only once a member is picked in the combo box.
        Assert.False(delete.Enabled);
        Find<ComboBox>(form, "comboBox_faceList").SelectedIndex = 0;
        Assert.True(delete.Enabled);

        Answer(DialogResult.OK);
        delete.PerformClick();
        Assert.Equal(new[] { "bob" }, Collection());
        Assert.Equal(new[] { "bob" }, Listed(form));
        Assert.Equal(new[] { "bob" }, KeywordMembers(form));

        Button deleteAll = Find<Button>(form, "button_deleteAllMember");
        // Answering No to the confirmation leaves the collection as it was.
        Answer(DialogResult.No);
        deleteAll.PerformClick();
        Assert.Equal(new[] { "bob" }, Collection());

        // Yes confirms deleting everything, then OK answers the box that follows.
        Answer(DialogResult.Yes, DialogResult.OK);
        deleteAll.PerformClick();
        Assert.Empty(Collection());
        Assert.Empty(Listed(form));
        Assert.Empty(KeywordMembers(form));
    }
}
