namespace FiscalStatisticManager.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: the images of each step's result and its waiting
    /// mark.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("FiscalStatisticManager.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap checkmark_ok
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("checkmark_ok"); }
        }

        internal static global::System.Drawing.Bitmap checkmark_bad
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("checkmark_bad"); }
        }

        internal static global::System.Drawing.Bitmap load
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("load"); }
        }
    }
}
