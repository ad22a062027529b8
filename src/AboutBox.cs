/*
 * The About box that INFO opens on a thread of its own: the product name and version of this
 * assembly, and an OK button that closes it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

internal class AboutBox : Form
{
    public AboutBox()
    {
        var assembly = typeof(AboutBox).Assembly;
        var product = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
        var infoLabel = new Label();
        var okButton = new Button();
        infoLabel.Location = new Point(12, 12);
        infoLabel.Size = new Size(220, 40);
        infoLabel.Text = product + "\r\nVersion " + assembly.GetName().Version;
        okButton.Location = new Point(157, 60);
        okButton.Size = new Size(75, 23);
        okButton.Text = "OK";
        okButton.Click += (sender, e) => Close();
        this.ClientSize = new Size(244, 95);
        this.Controls.Add(infoLabel);
        this.Controls.Add(okButton);
        this.AcceptButton = okButton;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "About " + product;
    }
}
