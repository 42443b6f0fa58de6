namespace CutLog.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>Картинки кнопок карты раскроя из Resources.resx (пустые заготовки)</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CutLog.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap up { get { return (Bitmap)ResourceManager.GetObject("up"); } }
        internal static Bitmap down { get { return (Bitmap)ResourceManager.GetObject("down"); } }
        internal static Bitmap left { get { return (Bitmap)ResourceManager.GetObject("left"); } }
        internal static Bitmap right { get { return (Bitmap)ResourceManager.GetObject("right"); } }
        internal static Bitmap lupa_plus { get { return (Bitmap)ResourceManager.GetObject("lupa_plus"); } }
        internal static Bitmap lupa_minus { get { return (Bitmap)ResourceManager.GetObject("lupa_minus"); } }
    }
}
