// Stand-in for the UI suite's editors, which can't be had here, built on Windows Forms controls:
// EditValue is the control's text, and the Properties that FMain sets take effect on the control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char passwordChar;
        bool readOnly;

        /// <summary>The editor these properties belong to; null for the ribbon's repository items.</summary>
        internal TextBox Owner { get; set; }

        public char PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; if (Owner != null) Owner.PasswordChar = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; if (Owner != null) Owner.ReadOnly = value; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new List<EditorButton>();
        }

        public List<EditorButton> Buttons { get; private set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal CheckBox Owner { get; set; }

        /// <summary>
        /// Reads and writes the owning check box, so an item with no owner throws
        /// NullReferenceException here, unlike the suite's repository item, which keeps its own
        /// caption.
        /// </summary>
        public string Caption
        {
            get { return Owner.Text; }
            set { Owner.Text = value; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>
    /// Empty in this stub, whereas the suite's arguments name the pressed Button.
    /// </summary>
    public class ButtonPressedEventArgs : EventArgs
    {
    }
}

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        public TextEdit() : this(new RepositoryItemTextEdit())
        {
        }

        protected TextEdit(RepositoryItemTextEdit properties)
        {
            properties.Owner = this;
            Properties = properties;
        }

        public RepositoryItemTextEdit Properties { get; private set; }
        public object MenuManager { get; set; }

        /// <summary>
        /// Always a string here, and null reads back as an empty string, whereas the suite's
        /// EditValue returns the object that was set.
        /// </summary>
        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }
    }

    /// <summary>A text box with a "..." button at its right for each of Properties.Buttons.</summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : base(new RepositoryItemButtonEdit())
        {
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        public event ButtonPressedEventHandler ButtonClick;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                Button button = new Button { Text = "...", Dock = DockStyle.Right, Width = 24, Cursor = Cursors.Default };
                button.Click += delegate
                {
                    if (ButtonClick != null)
                        ButtonClick(this, new ButtonPressedEventArgs());
                };
                Controls.Add(button);
            }
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit { Owner = this };
        }

        public RepositoryItemCheckEdit Properties { get; private set; }
        public object MenuManager { get; set; }

        /// <summary>Raised on each change of Checked (Mono's CheckBox raises only CheckedChanged then).</summary>
        public new event EventHandler CheckStateChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (CheckStateChanged != null)
                CheckStateChanged(this, e);
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
