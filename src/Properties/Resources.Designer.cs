namespace G60.Properties
{
    using System.Drawing;

    /// <summary>
    /// 强类型资源类：皮肤图片（Resources.resx）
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
                    resourceMan = new global::System.Resources.ResourceManager("G60.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap ConfigFormBtn1 { get { return (Bitmap)ResourceManager.GetObject("ConfigFormBtn1"); } }
        internal static Bitmap ConfigFormBtned1 { get { return (Bitmap)ResourceManager.GetObject("ConfigFormBtned1"); } }
        internal static Bitmap ConfigFormBtning1 { get { return (Bitmap)ResourceManager.GetObject("ConfigFormBtning1"); } }
        internal static Bitmap ConfigFormClose { get { return (Bitmap)ResourceManager.GetObject("ConfigFormClose"); } }
        internal static Bitmap ConfigFormClosed { get { return (Bitmap)ResourceManager.GetObject("ConfigFormClosed"); } }
        internal static Bitmap ConfigFormClosing { get { return (Bitmap)ResourceManager.GetObject("ConfigFormClosing"); } }
        internal static Bitmap LittleBtn { get { return (Bitmap)ResourceManager.GetObject("LittleBtn"); } }
        internal static Bitmap LittleBtned { get { return (Bitmap)ResourceManager.GetObject("LittleBtned"); } }
        internal static Bitmap LittleBtning { get { return (Bitmap)ResourceManager.GetObject("LittleBtning"); } }
        internal static Bitmap TextForm { get { return (Bitmap)ResourceManager.GetObject("TextForm"); } }
    }
}
