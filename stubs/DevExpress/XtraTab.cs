// Stand-in for the UI suite's tab control, which can't be had here, built on the Windows Forms
// TabControl and TabPage.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public DefaultBoolean ShowCloseButton { get; set; }
    }

    public class XtraTabPageCollection
    {
        readonly TabControl owner;
        readonly TabControl.TabPageCollection pages;

        internal XtraTabPageCollection(TabControl owner)
        {
            this.owner = owner;
            pages = owner.TabPages;
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)pages[index]; }
        }

        /// <summary>Adds a new empty page and returns it.</summary>
        public XtraTabPage Add()
        {
            XtraTabPage page = new XtraTabPage();
            pages.Add(page);
            return page;
        }

        public void AddRange(XtraTabPage[] newPages)
        {
            pages.AddRange(newPages);
        }

        public void Remove(XtraTabPage page)
        {
            // Mono's TabControl keeps a removed selected page's index selected until the page is
            // gone, and a focus change or paint in between reads past its last page. The suite
            // takes the removal of the selected page, so a neighbouring page is selected first.
            int index = pages.IndexOf(page);
            if (owner.SelectedTab == page && pages.Count > 1)
                owner.SelectedIndex = index > 0 ? index - 1 : 1;
            pages.Remove(page);
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public new XtraTabPageCollection TabPages { get; private set; }

        public XtraTabPage SelectedTabPage
        {
            get { return (XtraTabPage)SelectedTab; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public DefaultBoolean MultiLine
        {
            get { return Multiline ? DefaultBoolean.True : DefaultBoolean.False; }
            set { Multiline = value == DefaultBoolean.True; }
        }

        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
