// Stand-in for the UI suite's DevExpress.Utils types, which can't be had here: what FMain's designer sets is kept as set.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    /// <summary>Serialized images of an ImageCollection; the resources hold none here.</summary>
    public class ImageCollectionStreamer
    {
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public ImageCollectionStreamer ImageStream { get; set; }
        public Size ImageSize { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
