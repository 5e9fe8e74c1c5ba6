// Stand-in for the UI suite's ribbon and bar items, which can't be had here. The ribbon is a
// tool strip docked at the top: the application menu drops down its item links, the selected
// page shows each group's item links as buttons, and the page header links sit at the right.
// A click on any of them raises the item's ItemClick.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// Carries no data in this stub, whereas the suite's arguments name the clicked item and link;
    /// here a handler gets the item only as sender.
    /// </summary>
    public class ItemClickEventArgs : System.EventArgs
    {
    }

    public class BarItem
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int ImageIndex { get; set; }
        public int LargeImageIndex { get; set; }
        public Ribbon.RibbonItemStyles RibbonStyle { get; set; }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Raises ItemClick, as a click on any link of the item does.</summary>
        internal void PerformClick()
        {
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs());
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController(IContainer container)
        {
            container.Add(this);
            LookAndFeel = new LookAndFeelSettings();
            PropertiesBar = new BarSettings();
        }

        /// <summary>
        /// These settings are kept as set and never read, so no skin is applied, unlike the suite,
        /// which paints its bars in the named skin.
        /// </summary>
        public LookAndFeelSettings LookAndFeel { get; private set; }
        public BarSettings PropertiesBar { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }

        public class LookAndFeelSettings
        {
            public string SkinName { get; set; }
            public bool UseDefaultLookAndFeel { get; set; }
        }

        public class BarSettings
        {
            public bool AllowLinkLighting { get; set; }
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles { Default, Large, SmallWithText, SmallWithoutText }
    public enum RibbonControlStyle { Default, Office2007, Office2010 }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public class RibbonForm : Form
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>
        /// Windows Forms on .NET centers a CenterScreen form before Load, so a location set in a
        /// Load handler stays; Mono centers it after Load. Centering first keeps .NET's order.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            if (StartPosition == FormStartPosition.CenterScreen)
            {
                CenterToScreen();
                StartPosition = FormStartPosition.Manual;
            }
            base.OnLoad(e);
        }
    }

    public class RibbonPage
    {
        public RibbonPage()
        {
            Groups = new List<RibbonPageGroup>();
        }

        public List<RibbonPageGroup> Groups { get; private set; }
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPageGroup
    {
        public RibbonPageGroup()
        {
            ItemLinks = new List<BarItem>();
        }

        public List<BarItem> ItemLinks { get; private set; }
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class ApplicationMenu : Component, ISupportInitialize
    {
        public ApplicationMenu(IContainer container)
        {
            container.Add(this);
            ItemLinks = new List<BarItem>();
        }

        public List<BarItem> ItemLinks { get; private set; }
        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        public Control BottomPaneControlContainer { get; set; }
        public Control RightPaneControlContainer { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>
    /// Images, LargeImages, RibbonStyle, StatusBar and the quick access toolbar settings are only
    /// stored, so links appear as caption-only buttons without the images the suite's ribbon draws.
    /// </summary>
    public class RibbonControl : ToolStrip, ISupportInitialize
    {
        public RibbonControl()
        {
            Dock = DockStyle.Top;
            GripStyle = ToolStripGripStyle.Hidden;
            ExpandCollapseItem = new BarButtonItem();
            Items = new List<BarItem>();
            Pages = new List<RibbonPage>();
            PageHeaderItemLinks = new List<BarItem>();
            RepositoryItems = new List<RepositoryItem>();
            Toolbar = new RibbonQuickAccessToolbar();
        }

        public ApplicationMenu ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonText { get; set; }
        public BarAndDockingController Controller { get; set; }
        public BarItem ExpandCollapseItem { get; private set; }
        public ImageCollection Images { get; set; }
        public ImageCollection LargeImages { get; set; }
        public new List<BarItem> Items { get; private set; }
        public int MaxItemId { get; set; }
        public List<BarItem> PageHeaderItemLinks { get; private set; }
        public List<RibbonPage> Pages { get; private set; }
        public List<RepositoryItem> RepositoryItems { get; private set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public RibbonPage SelectedPage { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }

        public void BeginInit() { }

        /// <summary>Builds the strip once the designer has set the menu, pages and links.</summary>
        public void EndInit()
        {
            // Runs once: items added after it never appear, and only SelectedPage is shown, with
            // no tabs for other pages, while the suite's ribbon shows every page and follows later
            // changes.
            if (ApplicationButtonDropDownControl != null)
            {
                ToolStripDropDownButton menu = new ToolStripDropDownButton(ApplicationButtonText ?? "File");
                menu.ShowDropDownArrow = false;
                foreach (BarItem item in ApplicationButtonDropDownControl.ItemLinks)
                    menu.DropDownItems.Add(item.Caption, null, delegate { item.PerformClick(); });
                base.Items.Add(menu);
            }
            if (SelectedPage != null)
                foreach (RibbonPageGroup group in SelectedPage.Groups)
                {
                    base.Items.Add(new ToolStripSeparator());
                    foreach (BarItem item in group.ItemLinks)
                        base.Items.Add(Link(item));
                    base.Items.Add(new ToolStripLabel(group.Text) { Enabled = false });
                }
            for (int i = PageHeaderItemLinks.Count - 1; i >= 0; i--)
            {
                ToolStripItem link = Link(PageHeaderItemLinks[i]);
                link.Alignment = ToolStripItemAlignment.Right;
                base.Items.Add(link);
            }
        }

        static ToolStripItem Link(BarItem item)
        {
            return new ToolStripButton(item.Caption, null, delegate { item.PerformClick(); }, item.Name);
        }
    }

    public class RibbonStatusBar : StatusStrip
    {
        public RibbonControl Ribbon { get; set; }
    }
}
