/*
 * Holds the layout helper's state and window. Each button click only sets a request flag.
 * refreshTimer is enabled with an 8 ms interval once the form is built. Most of the large long
 * arrays are fixed-size buffers, allocated once in the constructor and never resized. Saving a
 * group is the one action done directly in its click handler: it writes groupObjectCount and then
 * that many entries of savedObjectData to a binary .lgr file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

public partial class LayoutToolForm : Form
{
    private ProcessMemory processMemory;
    private string appDirectory;
    /// <summary>
    /// The constructor sets every one of these states to 1. Saving a group sets groupSaveState back
    /// to 1 once its dialog closes, whatever the user chose.
    /// </summary>
    private int layoutState;
    private int copyState;
    private int moveState;
    private int groupSaveState;
    private string layoutName;
    private int memoryBase;
    private int memoryOffset;
    private short objectCount;
    private short groupObjectCount;
    /// <summary>
    /// The lengths fixed in the constructor are hard limits; an index at or past a buffer's length
    /// throws IndexOutOfRangeException.
    /// </summary>
    public long[] objectBuffer;
    public long[] groupFlags;
    public long[] objectSlots;
    public long[] objectStates;
    public long[] objectTimers;
    public long[] objectGroups;
    public long[] layoutBuffer;
    public long[] targetStates;
    public long[] targetTimers;
    public long[] groupBuffer;
    public long[] savedObjectData;
    private string layoutFileName;
    private char[] layoutHeader;
    private byte layoutVersion;
    private byte layoutRevision;
    private ushort layoutObjectCount;
    private byte layoutLaps;
    private byte layoutFlags;
    private LayoutData layoutData;
    private int objectIndex;
    private short originX;
    private short originY;
    private short originZ;
    private double originHeading;
    private short targetX;
    private short targetY;
    private short targetZ;
    private double targetHeading;
    private short offsetX;
    private short offsetY;
    private short offsetZ;
    private short newX;
    private short newY;
    private short newZ;
    private string sourceLayoutPath;
    private string targetLayoutPath;
    private string newLayoutPath;
    private int processCheckCounter;
    /// <summary>
    /// The click handlers raise these flags and do nothing else, so clicking twice before a flag is
    /// handled has the same effect as clicking once.
    /// </summary>
    private bool copyOriginalPositionRequested;
    private bool copyTargetPositionRequested;
    private bool moveLayoutRequested;
    private bool chooseLayoutRequested;
    private bool saveGroupRequested;
    private bool loadGroupRequested;
    private bool deleteGroupRequested;
    private bool refreshListRequested;
    private IContainer components;
    public System.Windows.Forms.Timer refreshTimer;
    private ToolStripStatusLabel toolStripStatusLabel1;
    private ToolStripStatusLabel toolStripStatusLabel2;
    private Button infoButton;
    private ToolStripStatusLabel toolStripStatusLabel3;
    private CheckBox intersectingObjectsCheckBox;
    private TextBox funValueTextBox;
    private Label objectsLabel;
    private CheckBox copyByMoveCheckBox;
    private Label funLabel;
    private CheckBox notDisappearingCheckBox;
    private CheckBox quickDeleteCheckBox;
    private CheckBox quickClipboardCheckBox;
    private ToolTip toolTip;
    private CheckBox handCheckBox;
    private ListBox groupListBox;
    private Button saveGroupButton;
    private SaveFileDialog saveGroupDialog;
    private Button deleteGroupButton;
    private Button refreshListButton;
    private FolderBrowserDialog groupFolderDialog;
    private Button copyTargetPositionButton;
    private Button copyOriginalPositionButton;
    private Button chooseLayoutButton;
    private GroupBox moveLayoutGroupBox;
    private OpenFileDialog openLayoutDialog;
    private SaveFileDialog saveLayoutDialog;
    private Button moveLayoutButton;
    private CheckBox createNewLayoutCheckBox;
    private CheckBox increaseObjectLimitCheckBox;

    /// <summary>
    /// GetAsyncKeyState reads a key's state whether or not this window has focus, so hotkeys can
    /// work while the game window is in front.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern short GetAsyncKeyState(Keys vKey);

    public LayoutToolForm()
    {
        processMemory = new ProcessMemory();
        // This is the working directory at startup, which is not necessarily the executable's
        // folder; the group save dialog opens in its layGroups subfolder.
        appDirectory = Environment.CurrentDirectory;
        layoutState = 1;
        copyState = 1;
        moveState = 1;
        groupSaveState = 1;
        // The group file name starts from this value, so saving before a layout is chosen suggests
        // "NULL-".
        layoutName = "NULL";
        objectBuffer = new long[3820];
        groupFlags = new long[15000];
        objectSlots = new long[137];
        objectStates = new long[35000];
        objectTimers = new long[33000];
        objectGroups = new long[34];
        layoutBuffer = new long[700000];
        targetStates = new long[320];
        targetTimers = new long[33000];
        groupBuffer = new long[166];
        savedObjectData = new long[160];
        layoutHeader = new char[6];
        layoutData = new LayoutData();
        sourceLayoutPath = "NULL";
        targetLayoutPath = "NULL";
        InitializeComponent();
    }

    /// <summary>
    /// This re-enables refreshTimer, asks for a 1 ms interval in place of the 8 ms set in
    /// InitializeComponent, and leaves refreshTimer_Tick on Tick once.
    /// </summary>
    private void StartRefreshTimer(object sender, EventArgs e)
    {
        refreshTimer.Enabled = true;
        refreshTimer.Interval = 1;
        refreshTimer.Tick -= refreshTimer_Tick;
        refreshTimer.Tick += refreshTimer_Tick;
    }

    /// <summary>
    /// About once a second this looks for the game's process, LFS, opens or closes its memory, and
    /// shows or hides the controls that need it. While the game is open, each tick reads the
    /// hotkeys, writes the options into the game, and handles each raised request flag once. The
    /// game's editor keeps at memoryBase: +2 the selected count (Int16), +4 to +10 the options,
    /// +12 the 4fun value (Int32), and at +memoryOffset the selected objects, 8 bytes each.
    /// </summary>
    private void refreshTimer_Tick(object sender, EventArgs e)
    {
        // Timers tick about 64 times a second, on Windows and under Mono, whatever the interval.
        if (processCheckCounter++ % 64 == 0)
        {
            var processes = Process.GetProcessesByName("LFS");
            if ((processes.Length > 0) != (memoryBase != 0))
            {
                if (processes.Length > 0)
                {
                    processMemory.Open(processes[0]);
                    memoryBase = 0x20000000;
                    memoryOffset = 16;
                    refreshListRequested = true;
                }
                else
                {
                    processMemory.Close();
                    memoryBase = 0;
                }
                foreach (var control in new Control[] { copyByMoveCheckBox, funLabel, notDisappearingCheckBox, quickDeleteCheckBox, quickClipboardCheckBox, handCheckBox, groupListBox, saveGroupButton, deleteGroupButton, refreshListButton, moveLayoutGroupBox, increaseObjectLimitCheckBox })
                {
                    control.Visible = memoryBase != 0;
                }
                chooseLayoutButton.Enabled = memoryBase != 0;
            }
        }
        if (memoryBase == 0)
        {
            return;
        }
        // The low bit is set when the key went down since the last tick, so one press is one action.
        var altDown = GetAsyncKeyState(Keys.Menu) < 0;
        if ((GetAsyncKeyState(Keys.D1) & 1) != 0 && altDown)
        {
            chooseLayoutButton.PerformClick();
        }
        if ((GetAsyncKeyState(Keys.D2) & 1) != 0 && altDown)
        {
            copyOriginalPositionButton.PerformClick();
        }
        if ((GetAsyncKeyState(Keys.D3) & 1) != 0 && altDown)
        {
            copyTargetPositionButton.PerformClick();
        }
        if ((GetAsyncKeyState(Keys.D4) & 1) != 0 && altDown)
        {
            moveLayoutButton.PerformClick();
        }
        if ((GetAsyncKeyState(Keys.K) & 1) != 0)
        {
            loadGroupRequested = true;
        }
        if ((GetAsyncKeyState(Keys.L) & 1) != 0)
        {
            ToggleCheckBox(handCheckBox);
        }
        var options = new[] { intersectingObjectsCheckBox, notDisappearingCheckBox, increaseObjectLimitCheckBox, copyByMoveCheckBox, quickDeleteCheckBox, quickClipboardCheckBox, handCheckBox };
        processMemory.Write(memoryBase + 4, Array.ConvertAll(options, option => (byte)(option.Checked ? 1 : 0)));
        if (int.TryParse(funValueTextBox.Text, out var funValue))
        {
            processMemory.Write(memoryBase + 12, BitConverter.GetBytes(funValue));
        }
        if (chooseLayoutRequested)
        {
            chooseLayoutRequested = false;
            refreshTimer.Enabled = false;
            // A file that can't be read is shown, and the timer starts again.
            try
            {
                if (openLayoutDialog.ShowDialog() == DialogResult.OK)
                {
                    sourceLayoutPath = openLayoutDialog.FileName;
                    layoutFileName = Path.GetFileName(sourceLayoutPath);
                    layoutName = Path.GetFileNameWithoutExtension(sourceLayoutPath);
                    using var reader = new BinaryReader(File.OpenRead(sourceLayoutPath));
                    layoutHeader = reader.ReadChars(6);
                    layoutVersion = reader.ReadByte();
                    layoutRevision = reader.ReadByte();
                    layoutObjectCount = reader.ReadUInt16();
                    layoutLaps = reader.ReadByte();
                    layoutFlags = reader.ReadByte();
                    layoutData.PositionX = new short[layoutObjectCount];
                    layoutData.PositionY = new short[layoutObjectCount];
                    layoutData.PositionZ = new byte[layoutObjectCount];
                    layoutData.Flags = new byte[layoutObjectCount];
                    layoutData.ObjectIndex = new byte[layoutObjectCount];
                    layoutData.Heading = new byte[layoutObjectCount];
                    for (objectIndex = 0; objectIndex < layoutObjectCount; objectIndex++)
                    {
                        layoutData.PositionX[objectIndex] = reader.ReadInt16();
                        layoutData.PositionY[objectIndex] = reader.ReadInt16();
                        layoutData.PositionZ[objectIndex] = reader.ReadByte();
                        layoutData.Flags[objectIndex] = reader.ReadByte();
                        layoutData.ObjectIndex[objectIndex] = reader.ReadByte();
                        layoutData.Heading[objectIndex] = reader.ReadByte();
                    }
                    reader.Close();
                    layoutState = 2;
                    copyOriginalPositionButton.Enabled = true;
                }
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
            {
                MessageBox.Show(exception.Message, Text);
            }
            StartRefreshTimer(this, EventArgs.Empty);
        }
        if (copyOriginalPositionRequested)
        {
            copyOriginalPositionRequested = false;
            var selected = processMemory.Read(memoryBase + memoryOffset, 8);
            originX = BitConverter.ToInt16(selected, 0);
            originY = BitConverter.ToInt16(selected, 2);
            originZ = selected[4];
            originHeading = selected[7];
            copyState = 2;
            copyTargetPositionButton.Enabled = true;
        }
        if (copyTargetPositionRequested)
        {
            copyTargetPositionRequested = false;
            var selected = processMemory.Read(memoryBase + memoryOffset, 8);
            targetX = BitConverter.ToInt16(selected, 0);
            targetY = BitConverter.ToInt16(selected, 2);
            targetZ = selected[4];
            targetHeading = selected[7];
            copyState = 3;
            moveLayoutButton.Enabled = true;
        }
        if (moveLayoutRequested)
        {
            moveLayoutRequested = false;
            targetLayoutPath = sourceLayoutPath;
            if (createNewLayoutCheckBox.Checked)
            {
                refreshTimer.Enabled = false;
                newLayoutPath = saveLayoutDialog.ShowDialog() == DialogResult.OK ? saveLayoutDialog.FileName : "NULL";
                targetLayoutPath = newLayoutPath;
                StartRefreshTimer(this, EventArgs.Empty);
            }
            if (targetLayoutPath != "NULL")
            {
                // The layout turns about the original position by the heading difference (256 units
                // to a full turn), then the original position lands on the target.
                offsetX = (short)(targetX - originX);
                offsetY = (short)(targetY - originY);
                offsetZ = (short)(targetZ - originZ);
                var turn = (int)(targetHeading - originHeading);
                var angle = turn * Math.PI / 128;
                using var writer = new BinaryWriter(File.Create(targetLayoutPath));
                writer.Write(layoutHeader);
                writer.Write(layoutVersion);
                writer.Write(layoutRevision);
                writer.Write(layoutObjectCount);
                writer.Write(layoutLaps);
                writer.Write(layoutFlags);
                for (objectIndex = 0; objectIndex < layoutObjectCount; objectIndex++)
                {
                    var dx = layoutData.PositionX[objectIndex] - originX;
                    var dy = layoutData.PositionY[objectIndex] - originY;
                    newX = (short)(targetX + Math.Round(dx * Math.Cos(angle) - dy * Math.Sin(angle)));
                    newY = (short)(targetY + Math.Round(dx * Math.Sin(angle) + dy * Math.Cos(angle)));
                    newZ = (short)(layoutData.PositionZ[objectIndex] + offsetZ);
                    layoutData.PositionX[objectIndex] = newX;
                    layoutData.PositionY[objectIndex] = newY;
                    layoutData.PositionZ[objectIndex] = (byte)newZ;
                    layoutData.Heading[objectIndex] = (byte)(layoutData.Heading[objectIndex] + turn);
                    writer.Write(newX);
                    writer.Write(newY);
                    writer.Write(layoutData.PositionZ[objectIndex]);
                    writer.Write(layoutData.Flags[objectIndex]);
                    writer.Write(layoutData.ObjectIndex[objectIndex]);
                    writer.Write(layoutData.Heading[objectIndex]);
                }
                writer.Close();
            }
        }
        if (saveGroupRequested && groupSaveState == 1)
        {
            // The save button's handler writes these once its dialog closes with OK.
            saveGroupRequested = false;
            groupObjectCount = BitConverter.ToInt16(processMemory.Read(memoryBase + 2, 2), 0);
            var selection = processMemory.Read(memoryBase + memoryOffset, 8 * groupObjectCount);
            Buffer.BlockCopy(selection, 0, savedObjectData, 0, selection.Length);
            groupSaveState = 2;
        }
        if (deleteGroupRequested)
        {
            deleteGroupRequested = false;
            if (groupListBox.SelectedIndex >= 0)
            {
                File.Delete(appDirectory + "\\layGroups\\" + groupListBox.SelectedItem);
                refreshListRequested = true;
            }
        }
        if (refreshListRequested)
        {
            refreshListRequested = false;
            Directory.CreateDirectory(appDirectory + "\\layGroups");
            groupListBox.Items.Clear();
            foreach (var file in Directory.GetFiles(appDirectory + "\\layGroups", "*.lgr"))
            {
                groupListBox.Items.Add(Path.GetFileName(file));
            }
        }
        if (loadGroupRequested)
        {
            loadGroupRequested = false;
            if (groupListBox.SelectedIndex >= 0)
            {
                // The file is the one the save handler writes: an Int16 count, then count Int64s.
                using var reader = new BinaryReader(File.OpenRead(appDirectory + "\\layGroups\\" + groupListBox.SelectedItem));
                groupObjectCount = reader.ReadInt16();
                for (var i = 0; i < groupObjectCount; i++)
                {
                    savedObjectData[i] = reader.ReadInt64();
                }
                reader.Close();
                var selection = new byte[8 * groupObjectCount];
                Buffer.BlockCopy(savedObjectData, 0, selection, 0, selection.Length);
                processMemory.Write(memoryBase + memoryOffset, selection);
                processMemory.Write(memoryBase + 2, BitConverter.GetBytes(groupObjectCount));
            }
        }
    }

    private void ToggleCheckBox(CheckBox checkBox)
    {
        checkBox.Checked = !checkBox.Checked;
    }

    public static void RunAboutBox()
    {
        Application.Run(new AboutBox());
    }

    private void infoButton_Click(object sender, EventArgs e)
    {
        // The AboutBox gets its own thread and message loop, so the main form stays responsive.
        // The thread is a foreground thread, so it keeps the process running until the box is
        // closed.
        new Thread(RunAboutBox).Start();
    }

    private void groupListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void saveGroupButton_Click(object sender, EventArgs e)
    {
        saveGroupRequested = true;
        saveGroupDialog.InitialDirectory = appDirectory + "\\layGroups";
        saveGroupDialog.FileName = layoutName + "-";
        // Only OK writes a file. Cancel skips the write but still resets groupSaveState.
        if (saveGroupDialog.ShowDialog() == DialogResult.OK)
        {
            var fileName = saveGroupDialog.FileName;
            try
            {
                using var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                using var writer = new BinaryWriter(stream);
                // The file is one Int16 count followed by count Int64 values. For example, a count
                // of 3 gives 2 + 3×8 = 26 bytes. A count above savedObjectData's 160 entries makes
                // the loop throw, and a negative count writes only the header.
                writer.Write(groupObjectCount);
                for (var i = 0; i < groupObjectCount; i++)
                {
                    writer.Write(savedObjectData[i]);
                }
                writer.Close();
                stream.Close();
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
            {
                MessageBox.Show(exception.Message, Text);
            }
        }
        groupSaveState = 1;
    }

    private void deleteGroupButton_Click(object sender, EventArgs e)
    {
        deleteGroupRequested = true;
    }

    private void refreshListButton_Click(object sender, EventArgs e)
    {
        refreshListRequested = true;
    }

    private void chooseLayoutButton_Click(object sender, EventArgs e)
    {
        chooseLayoutRequested = true;
    }

    private void copyOriginalPositionButton_Click(object sender, EventArgs e)
    {
        copyOriginalPositionRequested = true;
    }

    private void copyTargetPositionButton_Click(object sender, EventArgs e)
    {
        copyTargetPositionRequested = true;
    }

    private void LayoutToolForm_Load(object sender, EventArgs e)
    {
    }

    private void moveLayoutButton_Click(object sender, EventArgs e)
    {
        moveLayoutRequested = true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the window. The timer is enabled here at 8 ms, so ticks start once the message loop
    /// runs. Most controls start hidden, and the position and move buttons start disabled.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(LayoutToolForm));
        refreshTimer = new System.Windows.Forms.Timer(components);
        toolStripStatusLabel1 = new ToolStripStatusLabel();
        toolStripStatusLabel2 = new ToolStripStatusLabel();
        infoButton = new Button();
        toolStripStatusLabel3 = new ToolStripStatusLabel();
        intersectingObjectsCheckBox = new CheckBox();
        funValueTextBox = new TextBox();
        objectsLabel = new Label();
        copyByMoveCheckBox = new CheckBox();
        funLabel = new Label();
        notDisappearingCheckBox = new CheckBox();
        quickDeleteCheckBox = new CheckBox();
        quickClipboardCheckBox = new CheckBox();
        toolTip = new ToolTip(components);
        handCheckBox = new CheckBox();
        groupListBox = new ListBox();
        saveGroupButton = new Button();
        saveGroupDialog = new SaveFileDialog();
        deleteGroupButton = new Button();
        refreshListButton = new Button();
        groupFolderDialog = new FolderBrowserDialog();
        copyTargetPositionButton = new Button();
        copyOriginalPositionButton = new Button();
        chooseLayoutButton = new Button();
        moveLayoutGroupBox = new GroupBox();
        openLayoutDialog = new OpenFileDialog();
        saveLayoutDialog = new SaveFileDialog();
        moveLayoutButton = new Button();
        createNewLayoutCheckBox = new CheckBox();
        increaseObjectLimitCheckBox = new CheckBox();
        moveLayoutGroupBox.SuspendLayout();
        this.SuspendLayout();
        refreshTimer.Enabled = true;
        refreshTimer.Interval = 8;
        refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
        toolStripStatusLabel1.Name = "toolStripStatusLabel1";
        toolStripStatusLabel1.Size = new Size(0, 17);
        toolStripStatusLabel2.Name = "toolStripStatusLabel2";
        toolStripStatusLabel2.Size = new Size(0, 17);
        infoButton.Location = new Point(535, 8);
        infoButton.Name = "button1";
        infoButton.Size = new Size(59, 50);
        infoButton.TabIndex = 2;
        infoButton.Text = "INFO";
        infoButton.UseVisualStyleBackColor = true;
        infoButton.Click += new EventHandler(this.infoButton_Click);
        toolStripStatusLabel3.Name = "toolStripStatusLabel3";
        toolStripStatusLabel3.Size = new Size(64, 17);
        toolStripStatusLabel3.Text = "toolStripStatusLabel3";
        intersectingObjectsCheckBox.AutoSize = true;
        intersectingObjectsCheckBox.Location = new Point(125, 181);
        intersectingObjectsCheckBox.Name = "checkBox1";
        intersectingObjectsCheckBox.Size = new Size(119, 17);
        intersectingObjectsCheckBox.TabIndex = 1;
        intersectingObjectsCheckBox.Text = "Intersecting objects";
        intersectingObjectsCheckBox.UseVisualStyleBackColor = true;
        this.Controls.Add(intersectingObjectsCheckBox);
        this.Controls.Add(infoButton);
        funValueTextBox.Location = new Point(132, 216);
        funValueTextBox.Name = "textBox1";
        funValueTextBox.Size = new Size(66, 20);
        funValueTextBox.TabIndex = 3;
        funValueTextBox.Text = "1800";
        funValueTextBox.TextAlign = HorizontalAlignment.Right;
        this.Controls.Add(funValueTextBox);
        this.Controls.Add(copyByMoveCheckBox);
        objectsLabel.AutoSize = true;
        objectsLabel.Location = new Point(137, 2);
        objectsLabel.Name = "label1";
        objectsLabel.Size = new Size(46, 13);
        objectsLabel.TabIndex = 12;
        objectsLabel.Text = "Objects";
        this.Controls.Add(objectsLabel);
        copyByMoveCheckBox.AutoSize = true;
        copyByMoveCheckBox.Location = new Point(125, 160);
        copyByMoveCheckBox.Name = "checkBox2";
        copyByMoveCheckBox.Size = new Size(123, 17);
        copyByMoveCheckBox.TabIndex = 16;
        copyByMoveCheckBox.Text = "Copy Object By Move";
        copyByMoveCheckBox.UseVisualStyleBackColor = true;
        copyByMoveCheckBox.Visible = false;
        funLabel.AutoSize = true;
        funLabel.Location = new Point(93, 223);
        funLabel.Name = "label2";
        funLabel.Size = new Size(34, 13);
        funLabel.TabIndex = 14;
        funLabel.Text = "4fun:";
        funLabel.Visible = false;
        this.Controls.Add(funLabel);
        notDisappearingCheckBox.AutoSize = true;
        notDisappearingCheckBox.Location = new Point(125, 202);
        notDisappearingCheckBox.Name = "checkBox3";
        notDisappearingCheckBox.Size = new Size(161, 17);
        notDisappearingCheckBox.TabIndex = 13;
        notDisappearingCheckBox.Text = "Not Disappearing Objects";
        notDisappearingCheckBox.UseVisualStyleBackColor = true;
        notDisappearingCheckBox.Visible = false;
        this.Controls.Add(notDisappearingCheckBox);
        this.Controls.Add(groupListBox);
        this.Controls.Add(handCheckBox);
        this.Controls.Add(quickClipboardCheckBox);
        this.Controls.Add(quickDeleteCheckBox);
        quickDeleteCheckBox.AutoSize = true;
        quickDeleteCheckBox.Location = new Point(340, 2);
        quickDeleteCheckBox.Name = "checkBox4";
        quickDeleteCheckBox.Size = new Size(93, 17);
        quickDeleteCheckBox.TabIndex = 19;
        quickDeleteCheckBox.Text = "Quick Delete";
        quickDeleteCheckBox.UseVisualStyleBackColor = true;
        quickDeleteCheckBox.Visible = false;
        quickClipboardCheckBox.AutoSize = true;
        quickClipboardCheckBox.Location = new Point(233, 2);
        quickClipboardCheckBox.Name = "checkBox5";
        quickClipboardCheckBox.Size = new Size(102, 17);
        quickClipboardCheckBox.TabIndex = 17;
        quickClipboardCheckBox.Text = "Quick CTRL+C/CTRL+V/CTRL+X";
        toolTip.SetToolTip(quickClipboardCheckBox, "CTRL+C = Y\r\nCTRL+V  = U\r\nCTRL+X = I");
        quickClipboardCheckBox.UseVisualStyleBackColor = true;
        quickClipboardCheckBox.Visible = false;
        handCheckBox.AutoSize = true;
        handCheckBox.Location = new Point(156, 2);
        handCheckBox.Name = "checkBox6";
        handCheckBox.Size = new Size(48, 17);
        handCheckBox.TabIndex = 42;
        handCheckBox.Text = "Hand";
        toolTip.SetToolTip(handCheckBox, "Hotkey: L");
        handCheckBox.UseVisualStyleBackColor = true;
        handCheckBox.Visible = false;
        groupListBox.FormattingEnabled = true;
        groupListBox.Location = new Point(4, 20);
        groupListBox.Name = "listBox1";
        groupListBox.ScrollAlwaysVisible = true;
        groupListBox.Size = new Size(126, 108);
        groupListBox.TabIndex = 40;
        toolTip.SetToolTip(groupListBox, "press K to load selected group");
        groupListBox.Visible = false;
        groupListBox.SelectedIndexChanged += new EventHandler(this.groupListBox_SelectedIndexChanged);
        this.Controls.Add(saveGroupButton);
        saveGroupButton.Location = new Point(429, 8);
        saveGroupButton.Name = "button12";
        saveGroupButton.Size = new Size(100, 50);
        saveGroupButton.TabIndex = 41;
        saveGroupButton.Text = "Save Currently Selectet Group To File";
        saveGroupButton.UseVisualStyleBackColor = true;
        saveGroupButton.Visible = false;
        saveGroupButton.Click += new EventHandler(this.saveGroupButton_Click);
        saveGroupDialog.DefaultExt = "lgr";
        saveGroupDialog.Filter = "LayGroup|*.lgr";
        this.Controls.Add(deleteGroupButton);
        deleteGroupButton.Location = new Point(746, 104);
        deleteGroupButton.Name = "button13";
        deleteGroupButton.Size = new Size(118, 44);
        deleteGroupButton.TabIndex = 43;
        deleteGroupButton.Text = "Delete Group";
        deleteGroupButton.UseVisualStyleBackColor = true;
        deleteGroupButton.Visible = false;
        deleteGroupButton.Click += new EventHandler(this.deleteGroupButton_Click);
        this.Controls.Add(refreshListButton);
        refreshListButton.Image = ImageResources.ConnectingIcon;
        refreshListButton.Location = new Point(133, 2);
        refreshListButton.Name = "button14";
        refreshListButton.Size = new Size(15, 15);
        toolTip.SetToolTip(refreshListButton, "Refresh List");
        refreshListButton.UseVisualStyleBackColor = true;
        refreshListButton.Visible = false;
        refreshListButton.Click += new EventHandler(this.refreshListButton_Click);
        copyTargetPositionButton.Location = new Point(735, 54);
        copyTargetPositionButton.Name = "copytargetpos";
        copyTargetPositionButton.Size = new Size(129, 44);
        copyTargetPositionButton.TabIndex = 13;
        copyTargetPositionButton.Text = "Copy target position";
        toolTip.SetToolTip(copyTargetPositionButton, "Hotkey: ALT+3");
        copyTargetPositionButton.UseVisualStyleBackColor = true;
        copyTargetPositionButton.Enabled = false;
        copyTargetPositionButton.Click += new EventHandler(this.copyTargetPositionButton_Click);
        copyOriginalPositionButton.Location = new Point(745, 2);
        copyOriginalPositionButton.Name = "copyorgpos";
        copyOriginalPositionButton.Size = new Size(139, 48);
        copyOriginalPositionButton.TabIndex = 48;
        copyOriginalPositionButton.Text = "Copy original position";
        toolTip.SetToolTip(copyOriginalPositionButton, "Hotkey: ALT+2");
        copyOriginalPositionButton.UseVisualStyleBackColor = true;
        copyOriginalPositionButton.Enabled = false;
        copyOriginalPositionButton.Click += new EventHandler(this.copyOriginalPositionButton_Click);
        chooseLayoutButton.Enabled = false;
        chooseLayoutButton.Location = new Point(8, 10);
        chooseLayoutButton.Name = "choselay";
        chooseLayoutButton.Size = new Size(123, 74);
        chooseLayoutButton.TabIndex = 49;
        chooseLayoutButton.Text = "Chose Layout";
        toolTip.SetToolTip(chooseLayoutButton, "Hotkey: ALT+1");
        chooseLayoutButton.UseVisualStyleBackColor = true;
        chooseLayoutButton.Click += new EventHandler(this.chooseLayoutButton_Click);
        moveLayoutGroupBox.Controls.Add(createNewLayoutCheckBox);
        moveLayoutGroupBox.Controls.Add(moveLayoutButton);
        moveLayoutGroupBox.Controls.Add(chooseLayoutButton);
        moveLayoutGroupBox.Controls.Add(copyTargetPositionButton);
        moveLayoutGroupBox.Controls.Add(copyOriginalPositionButton);
        moveLayoutGroupBox.Location = new Point(4, 54);
        moveLayoutGroupBox.Name = "groupBox1";
        moveLayoutGroupBox.Size = new Size(389, 97);
        moveLayoutGroupBox.TabIndex = 63;
        moveLayoutGroupBox.TabStop = false;
        moveLayoutGroupBox.Text = "MoveLay";
        moveLayoutGroupBox.Visible = false;
        openLayoutDialog.Filter = "Live For Speed Layout|*.lyt";
        openLayoutDialog.DefaultExt = "lyt";
        saveLayoutDialog.DefaultExt = "lyt";
        saveLayoutDialog.Filter = "Live For Speed Layout|*.lyt";
        moveLayoutButton.Location = new Point(276, 23);
        moveLayoutButton.Name = "rotatelay";
        moveLayoutButton.Size = new Size(106, 40);
        moveLayoutButton.TabIndex = 50;
        moveLayoutButton.Text = "Move Layout";
        toolTip.SetToolTip(moveLayoutButton, "Hotkey ALT+4");
        moveLayoutButton.UseVisualStyleBackColor = true;
        moveLayoutButton.Enabled = false;
        moveLayoutButton.Click += new EventHandler(this.moveLayoutButton_Click);
        createNewLayoutCheckBox.AutoSize = true;
        createNewLayoutCheckBox.Location = new Point(206, 73);
        createNewLayoutCheckBox.Name = "createnewlay";
        createNewLayoutCheckBox.Size = new Size(150, 18);
        createNewLayoutCheckBox.TabIndex = 50;
        createNewLayoutCheckBox.Text = "Create New Layout";
        toolTip.SetToolTip(createNewLayoutCheckBox, "Check it if you dont want overwrite old layout");
        createNewLayoutCheckBox.UseVisualStyleBackColor = true;
        increaseObjectLimitCheckBox.AutoSize = true;
        increaseObjectLimitCheckBox.Location = new Point(35, 253);
        increaseObjectLimitCheckBox.Name = "checkBox7";
        increaseObjectLimitCheckBox.Size = new Size(150, 18);
        increaseObjectLimitCheckBox.TabIndex = 66;
        increaseObjectLimitCheckBox.Text = "Increase object limit";
        increaseObjectLimitCheckBox.UseVisualStyleBackColor = true;
        increaseObjectLimitCheckBox.Visible = false;
        this.AutoScaleDimensions = new SizeF(6.0F, 13.0F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoSize = true;
        this.BackColor = SystemColors.Control;
        this.Controls.Add(increaseObjectLimitCheckBox);
        this.Controls.Add(moveLayoutGroupBox);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = (Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        this.Name = "Form1";
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        SizeGripStyle = SizeGripStyle.Hide;
        this.Text = "aX+";
        this.Load += new EventHandler(this.LayoutToolForm_Load);
        moveLayoutGroupBox.ResumeLayout(false);
        moveLayoutGroupBox.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
