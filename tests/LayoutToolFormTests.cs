/*
 * Drives the tool's window as the program joins it: the click handlers raise their flags, and the
 * tests run the timer's tick themselves against the stand-in game in stubs/, started per test.
 * Needs an X display (xvfb-run), xdotool, MONO_IOMAP=all and LD_LIBRARY_PATH=stubs, as the README says.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Each test gets its own temporary folder as the current directory and a new form whose timer is
/// off, so the form's state changes only when a test calls Tick; Dispose removes both again.
/// </summary>
public class LayoutToolFormTests : IDisposable
{
    /// <summary>
    /// Climbs four folders up from the test binaries' base directory to the folder that holds
    /// stubs/LFS.
    /// </summary>
    private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    /// <summary>
    /// The "N" format gives the GUID as 32 hex digits with no hyphens, so repeated or parallel runs
    /// never share a folder.
    /// </summary>
    private readonly string directory = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"));
    private readonly LayoutToolForm form;

    public LayoutToolFormTests()
    {
        Directory.CreateDirectory(directory);
        // Set before the form is built, so relative paths such as the layGroups folder read at the
        // group tests land inside this test's folder.
        Environment.CurrentDirectory = directory;
        form = new LayoutToolForm();
        // With the timer off, no tick can run between a test's steps and its assertions.
        form.refreshTimer.Enabled = false;
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
        // The recursive delete also removes layouts and group folders written during the test.
        Directory.Delete(directory, true);
    }

    private sealed class Game : IDisposable
    {
        private readonly Process process;
        private readonly BlockingCollection<string> lines = new BlockingCollection<string>();

        public Game()
        {
            // Redirecting standard input and output requires UseShellExecute to be false.
            process = Process.Start(new ProcessStartInfo(Path.Combine(Root, "stubs", "LFS")) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // A background thread copies each output line into the collection, so WaitFor can give
            // up after a timeout instead of blocking in ReadLine. Being a background thread, it
            // does not keep the test host alive.
            new Thread(() => { for (string line; (line = process.StandardOutput.ReadLine()) != null;) lines.Add(line); }) { IsBackground = true }.Start();
            // The constructor returns only once the process has printed its empty selection, so it
            // is running before any tick looks for it.
            WaitFor("selection 0:");
        }

        public void Send(string line) => process.StandardInput.WriteLine(line);

        public void WaitFor(string text)
        {
            // TryTake waits up to 5000 ms for each line. Lines that don't match are dropped, so a
            // later WaitFor sees only output printed after the match.
            while (lines.TryTake(out var line, 5000))
            {
                if (line.Contains(text)) return;
            }
            Assert.Fail("the stand-in game never printed " + text);
        }

        public void Dispose()
        {
            // Waiting for the exit makes sure the process is gone before the following ticks check
            // for it.
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// Reads a private instance field by name through reflection. A misspelt name gives a null
    /// FieldInfo and so a NullReferenceException, and T must match the field's type or the cast
    /// throws.
    /// </summary>
    private T Get<T>(string name) => (T)typeof(LayoutToolForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    /// <summary>
    /// Calls the timer's handler directly on the test thread with a null sender, so the tick's work
    /// is done when Tick returns.
    /// </summary>
    private void Tick() => typeof(LayoutToolForm).GetMethod("refreshTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

    private void Click(string button) => Get<Button>(button).PerformClick();

    private static void Xdotool(string arguments)
    {
        // Waits for xdotool to exit, then gives the key event 50 ms to arrive before the next
        // Tick.
        Process.Start("xdotool", arguments).WaitForExit();
        Thread.Sleep(50);
    }

    // Answers the next dialogs, one by one, with OK (a file dialog's file name is set on it
    // beforehand) or Cancel; the timer stops once it has answered them all.
    private static System.Windows.Forms.Timer AnswerDialog(params bool[] answers)
    {
        var answered = 0;
        // A Windows Forms timer fires on the UI thread, and it keeps firing inside the nested
        // message loop of a modal dialog, so it can press that dialog's buttons while the test is
        // blocked in Click.
        var timer = new System.Windows.Forms.Timer { Interval = 300 };
        timer.Tick += (sender, e) =>
        {
            // The main form is shown without ShowDialog, so only a dialog counts as modal here.
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Modal);
            if (dialog == null) return;
            // The counter rises before the click. With answers (true, true), the first dialog gets
            // OK, and the second gets OK and stops the timer. A test that finds Enabled false
            // therefore knows every answer was used.
            if (++answered == answers.Length) timer.Stop();
            ((Button)(answers[answered - 1] ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
        };
        timer.Start();
        return timer;
    }

    [Fact]
    public void BuildsTheWindowWithItsResources()
    {
        Assert.Equal(16, form.Icon.Width);
        Assert.Equal(16, Get<Button>("refreshListButton").Image.Width);
        Assert.True(Get<CheckBox>("intersectingObjectsCheckBox").Visible);
        Assert.False(Get<Button>("saveGroupButton").Visible);
    }

    [Fact]
    public void InfoOpensTheAboutBoxOnAThreadOfItsOwn()
    {
        Func<Form> aboutBox = () => Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.GetType().Name == "AboutBox");
        Click("infoButton");
        // The box opens on another thread, so this polls for up to 100 × 50 ms, five seconds.
        for (var i = 0; i < 100 && aboutBox() == null; i++) Thread.Sleep(50);
        var about = aboutBox();
        Assert.Equal("About Security", about.Text);
        // True here shows that the box's handle belongs to a thread other than the test's.
        Assert.True(about.InvokeRequired);
        // Invoke runs the click on the box's own thread.
        about.Invoke(new Action(() => ((Button)about.AcceptButton).PerformClick()));
        for (var i = 0; i < 100 && aboutBox() != null; i++) Thread.Sleep(50);
        Assert.Null(aboutBox());
    }

    [Fact]
    public void ShowsTheGameControlsOnlyWhileTheGameRuns()
    {
        Tick();
        Assert.False(Get<Button>("chooseLayoutButton").Enabled);
        using (new Game())
        {
            // Many ticks, rather than one, give the form repeated passes to notice the process
            // starting.
            for (var i = 0; i < 64; i++) Tick();
            Assert.True(Get<Button>("saveGroupButton").Visible);
            Assert.True(Get<Button>("chooseLayoutButton").Enabled);
        }
        for (var i = 0; i < 64; i++) Tick();
        Assert.False(Get<Button>("saveGroupButton").Visible);
        Assert.False(Get<Button>("chooseLayoutButton").Enabled);
    }

    [Fact]
    public void WritesTheOptionsIntoTheGame()
    {
        using (var game = new Game())
        {
            Tick();
            // With no box changed, the game still shows all seven options off and 4fun 1800.
            game.WaitFor("options 0 0 0 0 0 0 0 | 4fun 1800");
            Get<CheckBox>("intersectingObjectsCheckBox").Checked = true;
            Get<CheckBox>("increaseObjectLimitCheckBox").Checked = true;
            Get<CheckBox>("handCheckBox").Checked = true;
            Get<TextBox>("funValueTextBox").Text = "42";
            Tick();
            // Intersecting objects, increase object limit and hand turn on the first, third and
            // seventh flags.
            game.WaitFor("options 1 0 1 0 0 0 1 | 4fun 42");
            // A 4fun field that holds no number leaves the game's value as it was.
            Get<TextBox>("funValueTextBox").Text = "x";
            Get<CheckBox>("quickDeleteCheckBox").Checked = true;
            Tick();
            // Quick delete sets the fifth flag, while 4fun keeps 42.
            game.WaitFor("options 1 0 1 0 1 0 1 | 4fun 42");
        }
    }

    [Fact]
    public void HotkeysActOncePerPressAndOnlyOnEnabledButtons()
    {
        using (new Game())
        {
            Tick();
            Xdotool("keydown l");
            Tick();
            Tick();
            Xdotool("keyup l");
            // The key stays down across two ticks. A toggle on each tick would have left the box
            // unchecked, so true means one toggle per press.
            Assert.True(Get<CheckBox>("handCheckBox").Checked);
            Xdotool("key alt+2");
            Tick();
            Assert.Equal(1, Get<int>("copyState"));
            // Alt+1 opens a dialog that gets Cancel. The timer being off afterwards proves that
            // the dialog appeared.
            var answer = AnswerDialog(false);
            Xdotool("key alt+1");
            Tick();
            Assert.False(answer.Enabled);
            Assert.Equal(1, Get<int>("layoutState"));
        }
    }

    private static void WriteLayout(string path, params byte[][] objects)
    {
        // Writes a 12-byte header: six characters, one byte each in UTF-8, then six bytes whose
        // third is the object count. That caps the count here at 255.
        var writer = new BinaryWriter(File.Create(path));
        writer.Write("LFSLYT".ToCharArray());
        writer.Write(new byte[] { 0, 252, (byte)objects.Length, 0, 1, 0 });
        foreach (var data in objects) writer.Write(data);
        writer.Close();
    }

    private static byte[] Object(short x, short y, byte z, byte flags, byte index, byte heading)
    {
        // Builds one 8-byte object: x and y as 16-bit values in the machine's byte order, then z,
        // flags, index and heading.
        return BitConverter.GetBytes(x).Concat(BitConverter.GetBytes(y)).Concat(new[] { z, flags, index, heading }).ToArray();
    }

    [Fact]
    public void MovesTheChosenLayoutByAQuarterTurnIntoANewFile()
    {
        var source = Path.Combine(directory, "track.lyt");
        var target = Path.Combine(directory, "moved.lyt");
        WriteLayout(source, Object(100, 200, 5, 0, 1, 10), Object(110, 200, 5, 2, 3, 20), Object(100, 230, 6, 0, 4, 250));
        var original = File.ReadAllBytes(source);
        using (var game = new Game())
        {
            Tick();
            Get<OpenFileDialog>("openLayoutDialog").FileName = source;
            AnswerDialog(true);
            Click("chooseLayoutButton");
            Tick();
            Assert.Equal("track", Get<string>("layoutName"));
            game.Send("select 100 200 5 0 1 10");
            game.WaitFor("selection 1: 100 200");
            Click("copyOriginalPositionButton");
            Tick();
            game.Send("select 1000 2000 8 0 1 74");
            game.WaitFor("selection 1: 1000 2000");
            Click("copyTargetPositionButton");
            Tick();
            Get<CheckBox>("createNewLayoutCheckBox").Checked = true;
            Get<SaveFileDialog>("saveLayoutDialog").FileName = target;
            AnswerDialog(true);
            Click("moveLayoutButton");
            Tick();
            // With a new layout requested, the source is left byte for byte as it was.
            Assert.Equal(original, File.ReadAllBytes(source));
            // The origin (100, 200, z 5, heading 10) moves to (1000, 2000, z 8, heading 74), a
            // heading change of 64, a quarter of 256. The offset (+10, 0) turns into (0, +10),
            // giving 1000, 2010, z 8 and heading 84. The offset (0, +30) becomes (-30, 0), giving
            // 970, 2000, z 9, and 250 + 64 wraps to 58.
            var moved = original.Take(12).Concat(Object(1000, 2000, 8, 0, 1, 74)).Concat(Object(1000, 2010, 8, 2, 3, 84)).Concat(Object(970, 2000, 9, 0, 4, 58));
            Assert.Equal(moved, File.ReadAllBytes(target));

            // Cancel in the new layout's dialog writes nothing.
            File.Delete(target);
            var answer = AnswerDialog(false);
            Click("moveLayoutButton");
            Tick();
            Assert.False(answer.Enabled);
            Assert.Equal(new[] { source }, Directory.GetFiles(directory, "*.lyt"));
            Assert.Equal(original, File.ReadAllBytes(source));

            // A layout too short for its header is shown in a message, and the timer starts again.
            File.WriteAllBytes(source, new byte[3]);
            // Turned off first, so Enabled being true afterwards shows that the form turned it
            // back on.
            form.refreshTimer.Enabled = false;
            // The first OK answers the open dialog and the second answers the message about the
            // short file.
            answer = AnswerDialog(true, true);
            Click("chooseLayoutButton");
            Tick();
            Assert.False(answer.Enabled);
            Assert.True(form.refreshTimer.Enabled);
        }
    }

    [Fact]
    public void SavesTheGameSelectionAsAGroupAndListsIt()
    {
        using (var game = new Game())
        {
            Tick();
            // Eighteen numbers make three objects of six fields each.
            game.Send("select 1 2 3 4 5 6 -7 8 9 10 11 12 300 -400 0 0 255 128");
            game.WaitFor("selection 3:");
            // The tick reads the selection under the save dialog, as the running timer does.
            form.refreshTimer.Enabled = true;
            AnswerDialog(true);
            Click("saveGroupButton");
            form.refreshTimer.Enabled = false;
            var selection = Object(1, 2, 3, 4, 5, 6).Concat(Object(-7, 8, 9, 10, 11, 12)).Concat(Object(300, -400, 0, 0, 255, 128));
            // The file holds a 16-bit object count, 3, followed by the three 8-byte objects.
            Assert.Equal(new byte[] { 3, 0 }.Concat(selection), File.ReadAllBytes(Path.Combine(directory, "layGroups", "NULL-.lgr")));
            Click("refreshListButton");
            Tick();
            Assert.Equal(new object[] { "NULL-.lgr" }, Get<ListBox>("groupListBox").Items.Cast<object>());
        }
    }

    [Fact]
    public void LoadsTheSelectedGroupIntoTheGameAndDeletesIt()
    {
        var group = Path.Combine(directory, "layGroups", "pair.lgr");
        Directory.CreateDirectory(Path.GetDirectoryName(group));
        File.WriteAllBytes(group, new byte[] { 2, 0 }.Concat(Object(1, 2, 3, 4, 5, 6)).Concat(Object(-7, 8, 9, 10, 11, 200)).ToArray());
        using (var game = new Game())
        {
            Tick();
            var list = Get<ListBox>("groupListBox");
            Assert.Equal(new object[] { "pair.lgr" }, list.Items.Cast<object>());

            // With no group selected in the list, K and Delete Group do nothing.
            Xdotool("key k");
            Click("deleteGroupButton");
            Tick();
            Assert.Equal(0, Get<short>("groupObjectCount"));
            Assert.True(File.Exists(group));

            list.SelectedIndex = 0;
            Xdotool("key k");
            Tick();
            // K sends both objects into the game's selection, with heading 200 kept.
            game.WaitFor("selection 2: 1 2 3 4 5 6, -7 8 9 10 11 200 |");
            Click("deleteGroupButton");
            Tick();
            Assert.False(File.Exists(group));
            Assert.Empty(list.Items);
        }
    }
}
